/*
 * Holds an effect object that can be hidden by calling StopEffect, which subclasses may override.
 */
using UnityEngine;

namespace Sources.Mono.Views.Ui.BattleUI
{
    public class BattleJieduanAnimator : MonoBehaviour
    {
        public GameObject effect;
        
        public virtual void StopEffect()
        {
            effect.SetActive(false);
        }
    }
}
