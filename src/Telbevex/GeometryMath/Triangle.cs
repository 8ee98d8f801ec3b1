/*
 * 2D triangle helpers: point-in-triangle tests built on signed side checks, signed area, and
 * barycentric coordinates.
 */
using UnityEngine;

namespace Telbevex.GeometryMath
{
    public struct Triangle
    {
        /// <summary>
        /// The sign shows which side of the line a→b point t lies on. With a=(0,0), b=(1,0) and
        /// t=(0,-1), Q is 1, so a positive value means the right-hand side, and zero means on the
        /// line.
        /// </summary>
        private static float Q(Vector2 a, Vector2 b, Vector2 t)
        {
            // |Xt Yt 1| - определитель по правилу треугольника для склейки векторов
            // |Xa Ya 1|
            // |Xb Yb 1|
            // Q = Xt * (Yb - Ya) + Yt * (Xa - Xb) + Ya * Xb - Xa * Yb;
            return t.x * (b.y - a.y) + t.y * (a.x - b.x) + a.y * b.x - a.x * b.y;
        }

        /// <summary>
        /// Works only for vertices in clockwise order; points on an edge count as inside.
        /// </summary>
        public static bool isBelongOriantByClock(Vector2 f1, Vector2 f2, Vector2 f3, Vector2 f)
        {
            return Q(f1, f2, f) >= 0 && Q(f2, f3, f) >= 0 && Q(f3, f1, f) >= 0;
        }

        /// <summary>
        /// Accepts either winding. A zero counts with the non-negative group, so for a
        /// counter-clockwise triangle a point exactly on an edge tests outside.
        /// </summary>
        public static bool isBelong(Vector2 f1, Vector2 f2, Vector2 f3, Vector2 f)
        {
            float f1q = Q(f1, f2, f);
            float f2q = Q(f2, f3, f);
            float f3q = Q(f3, f1, f);

            return (f1q >= 0 && f2q >= 0 && f3q >= 0) ||
                (f1q < 0 && f2q < 0 && f3q < 0);
        }

        /// <summary>
        /// Calc area for trinagle (2D)
        /// </summary>
        /// <param name="p1">Point #1</param>
        /// <param name="p2">Point #2</param>
        /// <param name="p3">Point #3</param>
        /// <returns>Area of triangle</returns>
        public static float area(Vector2 p1, Vector2 p2, Vector2 p3)
        {
            // The area is signed: (1,0),(0,1),(0,0) is counter-clockwise and gives +0.5, while
            // reversing the order gives -0.5.
            Vector2 v1 = p1 - p3;
            Vector2 v2 = p2 - p3;

            float cross = v1.x * v2.y - v1.y * v2.x;
            return cross / 2f;
        }

        public static Vector3 getBarycentric(Vector2 v1, Vector2 v2, Vector2 v3, Vector2 p)
        {
            Vector3 result = new Vector3();
            // Weights for v1, v2 and v3 with p = x·v1 + y·v2 + z·v3, so p equal to v3 gives
            // (0,0,1); a degenerate triangle divides by zero.
            result.x = 
                ((v2.y - v3.y) * (p.x - v3.x) + (v3.x - v2.x) * (p.y - v3.y)) /
                ((v2.y - v3.y) * (v1.x - v3.x) + (v3.x - v2.x) * (v1.y - v3.y));
            result.y =
                ((v3.y - v1.y) * (p.x - v3.x) + (v1.x - v3.x) * (p.y - v3.y)) /
                ((v3.y - v1.y) * (v2.x - v3.x) + (v1.x - v3.x) * (v2.y - v3.y));
            result.z = 1f - result.x - result.y;

            return result;
        }
    }
}
