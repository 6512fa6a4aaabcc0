/*
 * Deactivates its own GameObject at wake-up on low-end devices, leaving it active elsewhere.
 */
using UnityEngine;
using Sources.Mono.Utils;

namespace Sources.Mono
{
    public class QualityAdaptator : MonoBehaviour {
        void Awake()
        {
            if (!DeviceUtils.IsLowEndMachine())
            {
                return;
            }
            gameObject.SetActive(false);
        }
    }
}
