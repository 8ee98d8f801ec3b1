// The sprite deformer's editing tools: the nearest point on an edge between two sprite points.
using Telbevex.SpriteDeformerTools;
using UnityEngine;
using Xunit;

public class SpriteDeformerToolsTests
{
	[Fact]
	public void ClosestPointOnAnEdgeStaysOnItAndIsTheEndWhenBothEndsMeet()
	{
		var a = new SpritePoint { spritePosition = new Vector2(1, 1) };
		var b = new SpritePoint { spritePosition = new Vector2(3, 1) };
		Assert.Equal(new Vector2(2, 1), new Edge(a, b).GetClosest(new Vector2(2, 5)));
		Assert.Equal(new Vector2(3, 1), new Edge(a, b).GetClosest(new Vector2(7, 0)));
		b.spritePosition = a.spritePosition;
		Assert.Equal(new Vector2(1, 1), new Edge(a, b).GetClosest(new Vector2(2, 5)));
	}
}
