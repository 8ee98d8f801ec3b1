/*
 * Finds the point nearest a given point, either on the infinite line or on the segment through two
 * points, by projecting onto their direction; a zero-length line returns lineStart.
 */
using UnityEngine;

namespace Telbevex.GeometryMath
{
    public class Line3d
    {
        /// <summary>
        /// Расчитывает ближайшую точку на линии от заданной точки
        /// </summary>
        /// <param name="point">заданная точка</param>
        /// <param name="lineStart">первая точка линии</param>
        /// <param name="lineEnd">вторая точка линии</param>
        /// <returns></returns>
        public static Vector3 closestPointInLine(Vector3 point, Vector3 lineStart, Vector3 lineEnd)
        {
            Vector3 dir = lineEnd - lineStart;
            float lengthSqr = dir.sqrMagnitude;
            if (lengthSqr == 0f)
                return lineStart;
            // t is the projection measured in multiples of dir: from (0,0,0) to (2,0,0) with point
            // (3,1,0), t = 6/4 = 1.5, giving (3,0,0).
            float t = Vector3.Dot(point - lineStart, dir) / lengthSqr;
            return lineStart + dir * t;
        }

        /// <summary>
        /// Расчитывает ближайшую точку на отрезке от заданной точки
        /// </summary>
        /// <param name="point">заданная точка</param>
        /// <param name="lineStart">первая точка отрезка</param>
        /// <param name="lineEnd">вторая точка отрезка</param>
        /// <returns></returns>
        public static Vector3 closestPointInSegment(Vector3 point, Vector3 lineStart, Vector3 lineEnd)
        {
            Vector3 dir = lineEnd - lineStart;
            float lengthSqr = dir.sqrMagnitude;
            if (lengthSqr == 0f)
                return lineStart;
            float t = Vector3.Dot(point - lineStart, dir) / lengthSqr;
        
            // Clamping t to the 0–1 range keeps the result on the segment; the same example gives
            // (2,0,0).
            return lineStart + dir * Mathf.Clamp01(t);
        }
    }
}
