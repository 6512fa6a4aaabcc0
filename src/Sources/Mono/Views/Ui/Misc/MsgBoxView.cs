/*
 * Renders a message box from the UI entity's msgBox component: an optional title, the content, and
 * up to two buttons, each shown only when its label is non-empty. Each button handler runs its
 * action when one is set and then flags the entity destroyed.
 */
using UnityEngine;
using Entitas;
using Sources.Mono.Widgets;
using UnityEngine.UI;

namespace Sources.Mono.Views.Ui.Misc
{
    public class MsgBoxView : UnityGameView
    {
        public TapText txtTitle;
        public TapText txtContent;
        public GameObject btn1, btn2;
        public TapText txt1, txt2;

        /// <summary>
        /// Logs and returns when the entity is not a UiEntity or carries no msgBox.
        /// </summary>
        public override void RefreshView(Contexts contexts, IEntity entity)
        {
            var comp = (entity as UiEntity)?.msgBox;
            if (comp == null)
            {
                Debug.Log("MsgBoxView, no MsgBoxComponent founded");
                return;
            }
            
            {   // Title
                var enable = !string.IsNullOrEmpty(comp.TxtTitle);
                txtTitle.gameObject.SetActive(enable);
                if(enable)
                    txtTitle.str = comp.TxtTitle;
            }
            
            // Content
            txtContent.str = comp.TxtContent;
            
            {   // Btn
                var e1 = !string.IsNullOrEmpty(comp.Txt1);
                var e2 = !string.IsNullOrEmpty(comp.Txt2);
                btn1.SetActive(e1);
                btn2.SetActive(e2);
                if(e1)
                    txt1.str = comp.Txt1;
                if(e2)
                    txt2.str = comp.Txt2;
                
                // The visible buttons are counted to choose a layout. A single button is centered
                // at x=0, and two are placed at x=-167 and x=167. With no buttons, the positions
                // are left as they are.
                int num = 0;
                if (e1)
                    ++num;
                if (e2)
                    ++num;
                switch (num)
                {
                    case 1:
                    {
                        // With num == 1 exactly one of e1 and e2 is true, so btn is always set
                        // here.
                        var btn = e1 ? btn1 : e2 ? btn2 : null;
                        if (btn != null)
                        {
                            var v = btn.transform.localPosition;
                            btn.transform.localPosition = new Vector3(0, v.y, v.z); 
                        }
                    }
                        break;
                    
                    case 2:
                    {
                        var v1 = btn1.transform.localPosition;
                        var v2 = btn2.transform.localPosition;
                        btn1.transform.localPosition = new Vector3(-167, v1.y, v1.z);
                        btn2.transform.localPosition = new Vector3(167, v2.y, v2.z);
                    }
                        break;
                }
            }
        }

        /// <summary>
        /// Invokes Action1 when the component and action exist, then flags the entity destroyed
        /// either way. OnBtn2 does the same with Action2.
        /// </summary>
        public void OnBtn1()
        {
            SoundPlayer.Instance.ButtonClick();
            var comp = (_entity as UiEntity)?.msgBox;
            if (comp != null)
                comp.Action1?.Invoke();
            ((UiEntity)_entity).isDestroyed = true;
        }

        public void OnBtn2()
        {
            SoundPlayer.Instance.ButtonClick();
            var comp = (_entity as UiEntity)?.msgBox;
            if (comp != null)
                comp.Action2?.Invoke();
            ((UiEntity)_entity).isDestroyed = true;
        }
        
    }
}
