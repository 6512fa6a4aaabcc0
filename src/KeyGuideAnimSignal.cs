/*
 * Signal with one bool, answered by playing the lane guide sweep.
 */
using DG.Tweening;
using deVoid.Utils;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class KeyGuideAnimSignal : ASignal<bool>
{
    
}
