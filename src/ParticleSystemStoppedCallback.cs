using UnityEngine;
using UnityEngine.Events;

public class ParticleSystemStoppedCallback : MonoBehaviour
{
    public UnityEvent callback;

    // Start is called before the first frame update
    void Start()
    {
        var main = GetComponent<ParticleSystem>().main;
        // The Callback stop action makes Unity send OnParticleSystemStopped once the system stops.
        main.stopAction = ParticleSystemStopAction.Callback;
    }

    public void OnParticleSystemStopped()
    {
        callback?.Invoke();
    }
}
