/*
 * Holds an edge between two sprite points for the deformer tool, finds the nearest point on it,
 * and checks whether a point is one of its ends.
 */
using System;
using UnityEngine;

namespace Telbevex.SpriteDeformerTools
{
    [Serializable]
    public class Edge
    {
        public SpritePoint point1;
        public SpritePoint point2;

        public Edge(SpritePoint p1, SpritePoint p2)
        {
            this.point1 = p1;
            this.point2 = p2;
        }

        /// <summary>
        /// Расчитывает ближайшую точку на грани
        /// </summary>
        /// <param name="point">заданная точка</param>
        /// <returns></returns>
        public Vector2 GetClosest(Vector2 point)
        {
            Vector2 dir = point2.spritePosition - point1.spritePosition;
            float d = dir.x * dir.x + dir.y * dir.y;
            if (d == 0f)
                return point1.spritePosition;
            // This is the same clamped projection as Line3d.closestPointInSegment, done in 2D on
            // spritePosition: t below 0 or above 1 snaps to point1 or point2.
            float t = Mathf.Clamp01(((point.x - point1.spritePosition.x) * dir.x +
                                     (point.y - point1.spritePosition.y) * dir.y) / d);

            return point1.spritePosition + t * dir;
        }

        /// <summary>
        /// Содержит ли грань заданную точку
        /// </summary>
        /// <param name="p">точка поиска</param>
        /// <returns></returns>
        public bool ContainsPoint(SpritePoint p)
        {
            // True only when p equals one of the two endpoints under ==.
            return p == point1 || p == point2;
        }
    }
}
