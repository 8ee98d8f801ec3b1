// Stand-in for UnityEngine.GL immediate drawing, the render targets it draws into (RenderTexture.active,
// a camera's target texture, the screen) and Texture2D.ReadPixels: quads are rasterised into the target's
// pixels with their vertex colour (no shaders), so what is drawn can be read back and measured.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GL
	{
		public const int QUADS = 7;

		static readonly Stack<bool> s_matrices = new Stack<bool>();
		static readonly List<Vector3> s_vertices = new List<Vector3>();
		static readonly List<UnityEngine.Color> s_colors = new List<UnityEngine.Color>();
		static UnityEngine.Color s_color = UnityEngine.Color.white;
		static int s_mode = -1;
		static bool s_ortho;

		public static void PushMatrix() { s_matrices.Push(s_ortho); }
		public static void PopMatrix() { s_ortho = s_matrices.Count > 0 ? s_matrices.Pop() : false; }
		/// Vertices are then given in 0..1 of the target: (0,0) bottom-left, (1,1) top-right.
		public static void LoadOrtho() { s_ortho = true; }

		public static void Begin(int mode)
		{
			s_mode = mode;
			s_vertices.Clear();
			s_colors.Clear();
		}
		public static void Color(UnityEngine.Color c) { s_color = c; }
		public static void TexCoord2(float x, float y) { }
		public static void Vertex3(float x, float y, float z) { s_vertices.Add(new Vector3(x, y, z)); s_colors.Add(s_color); }

		public static void End()
		{
			if (s_mode == QUADS && s_ortho)
			{
				var target = RenderTarget.Current;
				for (int i = 0; i + 3 < s_vertices.Count; i += 4)
				{
					target.FillTriangle(s_vertices[i], s_vertices[i + 1], s_vertices[i + 2], s_colors[i]);
					target.FillTriangle(s_vertices[i], s_vertices[i + 2], s_vertices[i + 3], s_colors[i]);
				}
			}
			s_mode = -1;
			s_vertices.Clear();
			s_colors.Clear();
		}

		public static void Clear(bool clearDepth, bool clearColor, UnityEngine.Color backgroundColor, float depth = 1f)
		{
			if (clearColor) RenderTarget.Current.Fill(backgroundColor);
		}
	}

	/// The pixels of a render texture or of the screen.
	internal sealed class RenderTarget
	{
		internal readonly int width, height;
		internal readonly Color[] pixels;
		internal RenderTarget(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }

		static RenderTarget s_screen;
		static RenderTarget ScreenTarget
		{
			get
			{
				if (s_screen == null || s_screen.width != Engine.ScreenWidth || s_screen.height != Engine.ScreenHeight)
					s_screen = new RenderTarget(Engine.ScreenWidth, Engine.ScreenHeight);
				return s_screen;
			}
		}
		/// Where drawing goes and reading comes from: RenderTexture.active, else the screen.
		internal static RenderTarget Current { get { return RenderTexture.active != null ? RenderTexture.active.Target : ScreenTarget; } }

		internal void Fill(Color c) { for (int i = 0; i < pixels.Length; i++) pixels[i] = c; }

		/// Sets every pixel whose centre lies in the triangle (corners in 0..1 of the target).
		internal void FillTriangle(Vector3 a, Vector3 b, Vector3 c, Color color)
		{
			Vector2 p0 = new Vector2(a.x * width, a.y * height), p1 = new Vector2(b.x * width, b.y * height), p2 = new Vector2(c.x * width, c.y * height);
			float area = Cross(p0, p1, p2);
			if (Math.Abs(area) < 1e-9f) return;
			int x0 = Math.Max(0, (int)Math.Floor(Math.Min(p0.x, Math.Min(p1.x, p2.x))));
			int x1 = Math.Min(width - 1, (int)Math.Ceiling(Math.Max(p0.x, Math.Max(p1.x, p2.x))));
			int y0 = Math.Max(0, (int)Math.Floor(Math.Min(p0.y, Math.Min(p1.y, p2.y))));
			int y1 = Math.Min(height - 1, (int)Math.Ceiling(Math.Max(p0.y, Math.Max(p1.y, p2.y))));
			float sign = Math.Sign(area);
			for (int y = y0; y <= y1; y++)
				for (int x = x0; x <= x1; x++)
				{
					var p = new Vector2(x + 0.5f, y + 0.5f);
					if (sign * Cross(p0, p1, p) >= 0f && sign * Cross(p1, p2, p) >= 0f && sign * Cross(p2, p0, p) >= 0f)
						pixels[y * width + x] = color;
				}
		}
		static float Cross(Vector2 a, Vector2 b, Vector2 p) { return (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x); }
	}

	public partial class RenderTexture
	{
		RenderTarget m_target;
		internal RenderTarget Target
		{
			get
			{
				if (m_target == null || m_target.width != width || m_target.height != height) m_target = new RenderTarget(width, height);
				return m_target;
			}
		}
	}

	public partial class Texture2D
	{
		/// Copies the source rectangle of the active render target (or the screen) into the texture at (destX, destY).
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
		{
			var target = RenderTarget.Current;
			int sx = (int)Math.Round(source.x), sy = (int)Math.Round(source.y);
			int w = (int)Math.Round(source.width), h = (int)Math.Round(source.height);
			for (int j = 0; j < h; j++)
				for (int i = 0; i < w; i++)
				{
					int x = sx + i, y = sy + j;
					if (x < 0 || y < 0 || x >= target.width || y >= target.height) continue;
					SetPixel(destX + i, destY + j, target.pixels[y * target.width + x]);
				}
		}
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { }
		public void Compress(bool highQuality) { }
	}

	public partial class Material
	{
		/// Shaders here have one pass.
		public int passCount { get { return 1; } }
	}

	public static partial class Engine
	{
		/// Runs a camera's OnPostRender with its target texture active, as while that camera renders.
		internal static void PostRender(Behaviour b)
		{
			var cam = b.GetComponent<Camera>();
			var before = RenderTexture.active;
			if (cam.targetTexture != null) RenderTexture.active = cam.targetTexture;
			try { Call(b, "OnPostRender"); }
			finally { RenderTexture.active = before; }
		}
	}
}

namespace UnityEngine.Rendering
{
	public enum CompareFunction { Disabled = 0, Never = 1, Less = 2, Equal = 3, LessEqual = 4, Greater = 5, NotEqual = 6, GreaterEqual = 7, Always = 8 }
}
