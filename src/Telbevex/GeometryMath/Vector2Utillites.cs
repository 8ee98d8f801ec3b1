/*
 * Returns the angle from one vector to another, measured clockwise, in the range 0 to under 360.
 */
using UnityEngine;

namespace Telbevex.GeometryMath
{
    public static class Vector2Utillites
    {
        /// <summary>
        /// Calculates the angle between two vectors from and to
        /// </summary>
        /// <param name="from">vector from</param>
        /// <param name="to">vector to</param>
        /// <returns>the angle between from and to vectors</returns>
        public static float AngleFromTo(Vector2 from, Vector2 to)
        {
            float angle = Vector2.Angle(from, to);
            // A cross z above 0 means to is counter-clockwise of from; (1,0) to (0,1) gives 90,
            // which becomes 270.
            if (Vector3.Cross(from, to).z > 0)
            {
                angle = 360 - angle;
            }

            return angle;
        }
    }
}
