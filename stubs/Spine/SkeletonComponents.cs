// Stand-in for spine-unity's skeleton components (Spine.Unity.SkeletonRenderer,
// SkeletonAnimation, SkeletonGraphic): they draw nothing and run their animation state each frame.
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonRenderer : MonoBehaviour
    {
        readonly Skeleton _skeleton = new Skeleton();

        public Skeleton Skeleton
        {
            get { return _skeleton; }
        }

        public Skeleton skeleton
        {
            get { return _skeleton; }
        }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        readonly AnimationState _state = new AnimationState();

        public AnimationState AnimationState
        {
            get { return _state; }
        }

        /// <summary>
        /// Unlike spine-unity, which advances the state by Time.deltaTime and applies it to the
        /// skeleton, this only runs the stub state's per-frame Update.
        /// </summary>
        void Update()
        {
            _state.Update();
        }
    }

    public class SkeletonGraphic : MaskableGraphic
    {
        readonly Skeleton _skeleton = new Skeleton();
        readonly AnimationState _state = new AnimationState();

        public Skeleton Skeleton
        {
            get { return _skeleton; }
        }

        public AnimationState AnimationState
        {
            get { return _state; }
        }

        void Update()
        {
            _state.Update();
        }
    }
}
