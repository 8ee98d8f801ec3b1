/*
 * Stores an edge as two integer point indices in a [Serializable] class instead of SpritePoint
 * references.
 */
using System;

namespace Telbevex.SpriteDeformerTools
{
    [Serializable]
    public class EdgeSerialization
    {
        public int point1Index;
        public int point2index;

        public EdgeSerialization(int p1, int p2)
        {
            this.point1Index = p1;
            this.point2index = p2;
        }
    }
}
