// Stand-in for the sprite-deformer tool's SpritePoint, the vertex an Edge joins.
using System;
using UnityEngine;

namespace Telbevex.SpriteDeformerTools
{
	/// A vertex of a deformed sprite, at its position in sprite space.
	[Serializable]
	public class SpritePoint
	{
		public Vector2 spritePosition;
	}
}
