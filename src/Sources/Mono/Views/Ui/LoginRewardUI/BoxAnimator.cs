/*
 * Destroys the assigned effect object on request; subclasses can override RemoveEffect.
 */
using UnityEngine;

namespace Sources.Mono.Views.Ui.LoginRewardUI
{
    public class BoxAnimator : MonoBehaviour
    {
        public GameObject baoEffect;
        
        public virtual void RemoveEffect()
        {
            Destroy(baoEffect);
        }
    }
}
