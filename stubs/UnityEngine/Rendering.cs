// Stand-in for the Unity engine (UnityEngine): Camera, renderers, Material, textures, Mesh/MeshFilter,
// LineRenderer, GUIText and GUITexture. Nothing is drawn; they keep their state.

namespace UnityEngine
{
	public enum TextureFormat { RGBA32 = 4, ARGB32 = 5 }

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;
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
		/// <summary>Nothing is drawn and nothing reads an offset back, so none is kept.</summary>
		public void SetTextureOffset(string prop, Vector2 offset) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats;
		public Material[] materials { get => mats ??= new[] { new Material() }; set => mats = value; }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class LineRenderer : Renderer { }

	public class Mesh : Object { }
	public class MeshFilter : Component { public Mesh mesh; }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width; this.height = height;
		}
		/// <summary>Nothing is drawn and nothing reads a pixel back, so none is kept.</summary>
		public void SetPixel(int x, int y, Color c) { }
		public void Apply() { }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture() { }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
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
