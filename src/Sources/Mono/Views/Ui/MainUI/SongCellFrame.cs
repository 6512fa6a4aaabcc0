/*
 * Shows a level label taken from the third data item as an integer, then passes the same array to
 * the SongCellView on the child object, which reads items 0 and 1.
 */
using Entitas;
using I2.Loc;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using UnityImageLoader;
using Sources.Mono.Utils;

namespace Sources.Mono.Views.Ui.MainUI
{
    public class SongCellFrame : ListViewCell
    {
        public GameObject cell;
        public Text text;

        public override void FillData(params object[] data)
        {
            if (text != null)
            {
                text.text = string.Format("LV.{0}", (int)data[2]);
            }


            cell.GetComponent<SongCellView>().FillData(data);
        }
    }
}
