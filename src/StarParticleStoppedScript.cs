/*
 * Returns a finished star particle effect to the pool. Start makes the particle system raise the
 * stop callback, and that callback hands the parent object to the pool manager.
 */
using UnityEngine;

public class StarParticleStoppedScript : MonoBehaviour
{
    void Start()
    {
        var main = GetComponent<ParticleSystem>().main;
        main.stopAction = ParticleSystemStopAction.Callback;
    }
    
    private void OnParticleSystemStopped()
    {
        // The parent object is recycled, not the particle system's own object.
        Sources.Mono.Utils.ObjectPoolManager.Instance.RecyclBattleStarAnim(transform.parent.gameObject);
    }
}
