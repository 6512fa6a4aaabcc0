using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityImageLoader.Cache;

namespace UnityImageLoader
{
	/// <summary>
	/// Loads an image by url, from the disc cache when it is there and otherwise by web request,
	/// and puts it on the caller's RawImage (texture) or Image (overrideSprite).
	/// </summary>
	public class ImageLoader : MonoBehaviour
	{
		public static ImageLoader GetInstance()
		{
			// The loader lives on a hidden object, made again if the engine has destroyed it.
			if (ImageLoader.instance == null)
			{
				ImageLoader.instance = new GameObject("ImageLoader").AddComponent<ImageLoader>();
			}
			return ImageLoader.instance;
		}

		private void Awake()
		{
			string path = Path.Combine(Application.persistentDataPath, "ImageCache") + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(path);
			this.discCache = new LRUDiscCache(path);
		}

		public void Display(RawImage image, string url, params DisplayOption[] options)
		{
			this.Display(image, url, options, delegate(Texture2D texture)
			{
				image.texture = texture;
			});
		}

		public void Display(Image image, string url, params DisplayOption[] options)
		{
			this.Display(image, url, options, delegate(Texture2D texture)
			{
				image.overrideSprite = Sprite.Create(texture, new Rect(0f, 0f, (float)texture.width, (float)texture.height), new Vector2(0.5f, 0.5f));
			});
		}

		private void Display(Graphic image, string url, DisplayOption[] options, Action<Texture2D> show)
		{
			DisplayOption option = (options.Length > 0) ? options[0] : null;
			// The url is kept on the image, so a load that finishes after the image was given
			// another url is dropped.
			ImageUrl imageUrl = image.GetComponent<ImageUrl>();
			if (imageUrl == null)
			{
				imageUrl = image.gameObject.AddComponent<ImageUrl>();
			}
			imageUrl.url = url;
			if (option != null)
			{
				ImageLoader.ShowResource(option.loadingImagePath, show);
			}
			base.StartCoroutine(this.Load(imageUrl, url, option, show));
		}

		private IEnumerator Load(ImageUrl imageUrl, string url, DisplayOption option, Action<Texture2D> show)
		{
			byte[] data = this.discCache.Get(url);
			if (data == null)
			{
				using (UnityWebRequest request = UnityWebRequest.Get(url))
				{
					yield return request.SendWebRequest();
					if (!request.isNetworkError && !request.isHttpError)
					{
						data = request.downloadHandler.data;
						this.discCache.Set(url, data);
					}
				}
			}
			if (imageUrl == null || imageUrl.url != url)
			{
				yield break;
			}
			Texture2D texture = new Texture2D(2, 2);
			if (data != null && texture.LoadImage(data))
			{
				show(texture);
			}
			else if (option != null)
			{
				ImageLoader.ShowResource(option.loadErrorImagePath, show);
			}
		}

		private static void ShowResource(string path, Action<Texture2D> show)
		{
			Texture2D texture = (path != null) ? Resources.Load<Texture2D>(path) : null;
			if (texture != null)
			{
				show(texture);
			}
		}

		private static ImageLoader instance;

		private AbstractDiscCache discCache;
	}
}
