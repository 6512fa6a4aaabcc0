/*
 * Forwards OnAnimationFinished calls to the assigned UnityEvent; a null callback is skipped.
 */
using UnityEngine;
using UnityEngine.Events;

public class CrownAnimationEventDelegate : MonoBehaviour
{
    public UnityEvent callback;

    public void OnAnimationFinished()
    {
        callback?.Invoke();
    }
}
