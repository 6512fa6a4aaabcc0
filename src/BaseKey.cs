/*
 * Abstract base for key objects that react to touch down, move and up.
 */
using UnityEngine;

public abstract class BaseKey : MonoBehaviour
{
    public abstract bool OnTouchDown(Touch touch);
    public abstract void OnTouchMove(Touch touch);
    public abstract void OnTouchUp(Touch touch);
}
