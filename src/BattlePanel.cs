/*
 * Serializable settings for spectrum analysis and pillar visuals, each with Reset to restore
 * default values. A helper instantiates a prefab a given number of times along a line, around a
 * full circle or around a half circle.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public struct SpectrumSettings
{
    /// <summary>
    /// Reset picks the BlackmanHarris window and the Hz2048 sample rate.
    /// </summary>
    public FFTWindow FffWindowType;
    public SampleRates sampleRate;
	public void Reset()
	{
		 FffWindowType = FFTWindow.BlackmanHarris;
         sampleRate = SampleRates.Hz2048;
	}
}

[System.Serializable]
public struct PillarSettings
{
	public PillarTypes type;
	public Shapes shape;
    public float radius;
    public float amount;
    public float sensitivity;
    public float speed;
	public RectTransform rect;
	public void Reset()
	{
		shape = Shapes.Circle;
		type  = PillarTypes.Box;
		amount = 64;
        sensitivity = 40;
		speed = 5;
		radius = 20;
	}
}

public static class MathB
{
	/// <summary>
	/// Each instance is parented to t, and the list holds the instances in creation order.
	/// </summary>
	public static System.Collections.Generic.List<GameObject> ShapesOfGameObjects( GameObject pf, float radius, int amount, Shapes shape, Transform t )
	{
		System.Collections.Generic.List<GameObject> balls = new System.Collections.Generic.List<GameObject>(amount);	
		if(shape == Shapes.Line)
		{
			for(int i = 0; i < amount; i++)
			{
				// The step is 2*radius/amount, offset by 5. Example: radius 20 and amount 4 give x
				// = -15, -5, 5, 15, set through anchoredPosition, so the prefab needs a
				// RectTransform.
				float x = (-radius + ((i * radius / amount) * 2)) + 5; 
				Vector3 localPos = new Vector3( x, 0, 0);
				GameObject go = GameObject.Instantiate(pf) as GameObject;
				go.transform.SetParent(t);
				go.GetComponent<RectTransform>().anchoredPosition = localPos;
				balls.Add(go);
			}
		}
		else
		{
			// A circle spreads the angles over 2π; any other shape spreads them over π, which
			// gives a half circle. Example: a circle with amount 4 uses 0°, 90°, 180° and 270°.
			float multiplier = shape == Shapes.Circle ? 2 : 1;
			for(int i = 0; i < amount; i++)
			{
				float rad = (i * Mathf.PI * multiplier) / amount ;
				Vector3 pos =  new Vector3( Mathf.Cos(rad), 0, Mathf.Sin(rad))  * radius;
				Quaternion rot = Quaternion.LookRotation(pos - Vector3.zero);
				// Each instance sits in the XZ plane, facing outward from the origin. SetParent
				// keeps its world pose by default.
				GameObject go = GameObject.Instantiate(pf, pos, rot) as GameObject;
				go.transform.SetParent(t);
				balls.Add(go);
			}
		}
		return balls;
	}		
}
