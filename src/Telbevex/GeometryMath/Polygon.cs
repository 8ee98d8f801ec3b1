/*
 * Tests whether a point lies inside a polygon by casting a horizontal ray and toggling on each
 * edge crossing (even-odd rule); an empty array returns false.
 */
using UnityEngine;

namespace Telbevex.GeometryMath
{
    public class Polygon
    {
        /// <summary>
        /// Расчитывает находится ли точка внутри полигона
        /// </summary>
        /// <param name="polyPoints">точки полигона работает только для простого полигона</param>
        /// <param name="point">точка находится ли она в полигоне</param>
        /// <returns></returns>
        public static bool isBelong(Vector2[] polyPoints, Vector2 point)
        {
            int n = polyPoints.Length;
            int i, j;
            bool c = false;

            for (i = 0, j = n - 1; i < n; j = i++)
            {
                // The half-open y test counts a shared vertex only once and skips horizontal
                // edges, so the division below never divides by zero.
                if (((polyPoints[i].y <= point.y) && (point.y < polyPoints[j].y)) ||
                    ((polyPoints[j].y <= point.y) && (point.y < polyPoints[i].y)))
                {
                    // Toggles when the edge crosses the point's y to the left of the point: for
                    // the square (0,0),(2,0),(2,2),(0,2) and point (1,1), only the x=0 edge
                    // toggles, giving true.
                    if (point.x > (polyPoints[j].x - polyPoints[i].x) * (point.y - polyPoints[i].y) /
                        (polyPoints[j].y - polyPoints[i].y) + polyPoints[i].x)
                    {
                        c = !c;
                    }
                }
            }

            return c;
        }
    }
}
