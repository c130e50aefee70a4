// Stand-in for the Unity engine (UnityEngine): Camera, renderers, Material, textures, Mesh/MeshFilter,
// LineRenderer, GUIText and GUITexture. Nothing is drawn; they keep their state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth, orthographicSize = 5f;
		public bool orthographic;
		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in (Camera[])FindObjectsOfType(typeof(Camera)))
					if (c.enabled && c.gameObject.CompareTag("MainCamera")) return c;
				return null;
			}
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
		public void SetTextureOffset(string prop, Vector2 offset) => offsets[prop] = offset;
		public Vector2 GetTextureOffset(string prop) => offsets.TryGetValue(prop, out Vector2 v) ? v : Vector2.zero;
		public void SetColor(string prop, Color c) => colors[prop] = c;
		public Color GetColor(string prop) => colors.TryGetValue(prop, out Color c) ? c : Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats;
		public Material[] materials { get => mats ??= new[] { new Material() }; set => mats = value; }
		public Material material { get => materials[0]; set => materials = new[] { value }; }
		public Material sharedMaterial { get => material; set => material = value; }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public void SetVertexCount(int count) => Array.Resize(ref positions, count);
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}

	public class Mesh : Object { }
	public class MeshFilter : Component { public Mesh mesh, sharedMesh; }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public TextureFormat format = TextureFormat.RGBA32;
		public Texture2D() { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width; this.height = height; this.format = format;
			pixels = new Color[width * height];
		}
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		public void Apply() { }
	}

	public class RenderTexture : Texture
	{
		public int depth;
		public RenderTexture() { }
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		/// <summary>Screen rect: the object's viewport position and scale plus the pixel inset.</summary>
		public Rect GetScreenRect()
		{
			float w = Screen.width, h = Screen.height;
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * w - s.x * w * 0.5f + pixelInset.x, p.y * h - s.y * h * 0.5f + pixelInset.y, s.x * w + pixelInset.width, s.y * h + pixelInset.height);
		}
		public bool HitTest(Vector3 screenPosition) => enabled && GetScreenRect().Contains(screenPosition);
	}
}
