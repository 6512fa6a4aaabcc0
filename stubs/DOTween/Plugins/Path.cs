// Stand-in for DOTween's path plugin (DG.Tweening.Plugins.Core.PathCore.Path): the position along
// a path of waypoints at a fraction of its time, each segment taking an equal share.
using UnityEngine;

namespace DG.Tweening.Plugins.Core.PathCore
{
    public class Path
    {
        readonly PathType _type;
        readonly Vector3[] _points;

        internal Path(PathType type, Vector3[] points)
        {
            _type = type;
            _points = points;
        }

        /// <summary>
        /// Linear: straight lines through the waypoints. CubicBezier: the points come in threes,
        /// the segment's end and then its two control points, the first near the segment's start.
        /// </summary>
        internal Vector3 Evaluate(Vector3 start, float fraction)
        {
            var size = _type == PathType.CubicBezier ? 3 : 1;
            var segments = _points.Length / size;
            if (segments == 0)
            {
                return start;
            }
            var index = Mathf.Min((int)(fraction * segments), segments - 1);
            var t = fraction * segments - index;
            var from = index == 0 ? start : _points[index * size - size];
            var to = _points[index * size];
            if (_type != PathType.CubicBezier)
            {
                return from + (to - from) * t;
            }
            var c1 = _points[index * size + 1];
            var c2 = _points[index * size + 2];
            var u = 1f - t;
            return from * (u * u * u) + c1 * (3f * u * u * t) + c2 * (3f * u * t * t) + to * (t * t * t);
        }
    }
}
