/*
 * Sets the particle system's stop action to Callback, so that when it stops its object goes back
 * through RecyclBattleLiziAnim.
 */
using UnityEngine;
using Sources.Mono.Utils;

public class BattleParticleStoppedScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        var main = GetComponent<ParticleSystem>().main;
        main.stopAction = ParticleSystemStopAction.Callback;
    }

    void OnParticleSystemStopped()
    {
        ObjectPoolManager.Instance.RecyclBattleLiziAnim(this.gameObject);
    }
}
