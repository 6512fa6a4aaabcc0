/*
 * Fits the particle systems under this object into a UI canvas. On Start it sets every child
 * particle renderer, including inactive ones, to a sorting order above the panel's canvas. It also
 * shrinks their scale on screens narrower than the design aspect. ScaleData keeps each system's
 * starting scale so that the shrink is applied to it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Sources.Mono.Utils {
    class ScaleData
    {
        public Transform transform;
        public Vector3 beginScale = Vector3.one;
    }

    public class UIParticleAdaptor : MonoBehaviour
    {
        List<ScaleData> scaleDatas;
        public int addSortingOrder = 1;
        public GameObject panel;

        void Start()
        {
            // Without a panel, or with no Canvas on it, addSortingOrder alone becomes the absolute
            // sorting order.
            int sortingOrder = addSortingOrder;

            if (panel != null)
            {
                Canvas c = panel.GetComponent<Canvas>();
                if (c != null)
                {
                    sortingOrder = c.sortingOrder + addSortingOrder;
                }
            }

            scaleDatas = new List<ScaleData>();
            ParticleSystem[] pss = transform.GetComponentsInChildren<ParticleSystem>(true);
            foreach (ParticleSystem ps in pss)
            {
                scaleDatas.Add(new ScaleData()
                {
                    transform = ps.transform,
                    beginScale = ps.transform.localScale
                });

                // 修改粒子渲染需要的ORDER
                Renderer r = ps.GetComponent<Renderer>();
                r.sortingOrder = sortingOrder;
            }

            float designScreenRatio = DesignResolution.Width / DesignResolution.Height;
            float currentScreenRatio = (float)Screen.width / (float)Screen.height;

            foreach (ScaleData d in scaleDatas)
            {
                if (d.transform != null)
                {
                    // Scale follows the ratio of aspects. For example, a 9:19.5 screen against a
                    // 9:16 design gives 0.4615 / 0.5625 ≈ 0.82 of the starting scale. Screens as
                    // wide as the design or wider keep the starting scale.
                    if (currentScreenRatio < designScreenRatio)
                    {
                        float rate = currentScreenRatio / designScreenRatio;
                        d.transform.localScale = d.beginScale * rate;
                    }
                    else
                    {
                        d.transform.localScale = d.beginScale;
                    }
                }
            }
        }
    }
}
