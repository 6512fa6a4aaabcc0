/*
 * Resamples a texture to a new size by bilinear sampling, keeping the source format without
 * mipmaps. The source must be readable, or the pixel reads fail.
 */
using UnityEngine;

namespace Sources.Mono.Utils
{
    public class TextureUtils
    {
        /// <summary>
        /// 纹理缩放.
        /// </summary>
        /// <returns>The scaled texture.</returns>
        /// <param name="source">Source.</param>
        /// <param name="witdh">Witdh.</param>
        /// <param name="height">Height.</param>
        public static Texture2D ScaleTexture(Texture2D source, int witdh, int height)
        {
            Texture2D result = new Texture2D(witdh, height, source.format, false);
            for (int i = 0; i < result.height; ++i)
            {
                for (int j = 0; j < result.width; ++j)
                {
                    // Uses normalized coordinates: for a width of 4, u takes the values 0, 0.25,
                    // 0.5 and 0.75.
                    Color newColor = source.GetPixelBilinear((float)j / (float)result.width, (float)i / (float)result.height);
                    result.SetPixel(j, i, newColor);
                }

            }

            result.Apply();

            return result;
        }
    }
}
