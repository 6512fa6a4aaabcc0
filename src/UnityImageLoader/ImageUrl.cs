/*
 * Unity component that attaches an image url string to its GameObject.
 */
using UnityEngine;

namespace UnityImageLoader
{
	public class ImageUrl : MonoBehaviour
	{
		public string url;
	}
}
