/*
 * Disappear destroys the cell's GameObject at once; overrides can animate before removing it.
 */
using DG.Tweening;
using UnityEngine;

namespace Sources.Mono.Views.Ui.UnlockSongsUI
{
    /// <summary>
    /// cell 动画的基类, 基类不做任何动画.
    /// </summary>
    public class CellAnimator : MonoBehaviour
    {
        public virtual void Disappear()
        {
            Destroy(gameObject);
        }

    }
}
