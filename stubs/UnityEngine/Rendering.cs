// Stand-in for the Unity engine: renderers, materials, textures with real pixels, sprites, cameras, canvases, animators.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Renderers, materials, textures and sprites here only hold the values they are given and
	/// nothing is drawn; pixels are kept in a managed Color array, and sorting layers, canvases and
	/// animators are plain stored fields.
	/// </summary>
	public class Renderer : Component
	{
		internal Material sharedMaterial;
		[NotCopied] internal bool ownsMaterial;
		internal bool enabledFlag = true;
		internal int layerId;
		internal int order;

		/// <summary>Per renderer: the first read makes this renderer its own copy, as the engine does.</summary>
		public Material material
		{
			get
			{
				if ((object)sharedMaterial == null) sharedMaterial = new Material();
				else if (!ownsMaterial) sharedMaterial = new Material(sharedMaterial);
				ownsMaterial = true;
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				ownsMaterial = false;
			}
		}

		public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }
		public int sortingLayerID { get { return layerId; } set { layerId = value; } }
		public int sortingOrder { get { return order; } set { order = value; } }

		internal override void OnCloned() { ownsMaterial = false; }

		/// <summary>
		/// Ids here are handed out as 1, 2, 3… in the order names are first seen, with "Default" as
		/// 0, unlike Unity, where a name's id comes from the project's sorting layer list.
		/// </summary>
		internal static int LayerId(string layerName)
		{
			if (string.IsNullOrEmpty(layerName) || layerName == "Default") return 0;
			int i = layerNames.IndexOf(layerName);
			if (i < 0) { layerNames.Add(layerName); i = layerNames.Count - 1; }
			return i + 1;
		}

		static List<string> layerNames = new List<string>();
	}

	public class SpriteRenderer : Renderer
	{
		internal Sprite spriteValue;
		internal Color colorValue = Color.white;

		public Sprite sprite { get { return spriteValue; } set { spriteValue = value; } }
		public Color color { get { return colorValue; } set { colorValue = value; } }
		public string sortingLayerName { set { layerId = LayerId(value); } }
	}

	public class LineRenderer : Renderer
	{
		internal Vector3[] positions = new Vector3[0];

		public void SetVertexCount(int count)
		{
			Array.Resize(ref positions, Math.Max(0, count));
		}

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		internal Color colorValue = Color.white;
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();
		internal Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material() { name = "Default-Material"; }

		internal Material(Material source)
		{
			name = source.name + " (Instance)";
			colorValue = source.colorValue;
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
		}

		/// <summary>The "_Color" property.</summary>
		public Color color { get { return colorValue; } set { colorValue = value; } }

		public void SetColor(string propertyName, Color value)
		{
			if (propertyName == "_Color") colorValue = value;
			else colors[propertyName] = value;
		}

		public void SetTexture(string propertyName, Texture value) { textures[propertyName] = value; }
	}

	public class Texture : Object
	{
		internal int w;
		internal int h;
		internal FilterMode filter = FilterMode.Bilinear;
		internal TextureWrapMode wrap = TextureWrapMode.Clamp;

		public int width { get { return w; } }
		public int height { get { return h; } }
		public FilterMode filterMode { get { return filter; } set { filter = value; } }
		public TextureWrapMode wrapMode { get { return wrap; } set { wrap = value; } }
	}

	/// <summary>Real pixels, row by row from the bottom-left; a new texture starts clear (0,0,0,0).</summary>
	public class Texture2D : Texture
	{
		internal Color[] pixels;

		/// <summary>
		/// textureFormat and mipChain are ignored in this stub, and every pixel is a full Color,
		/// unlike Unity, which stores the texture in the requested format and builds mipmaps when
		/// asked.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			w = width;
			h = height;
			pixels = new Color[width * height];
		}

		public Color GetPixel(int x, int y)
		{
			x = Mathf.Clamp(x, 0, w - 1);
			y = Mathf.Clamp(y, 0, h - 1);
			return pixels[y * w + x];
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > w || y + blockHeight > h)
			{
				throw new ArgumentException("Texture rectangle is out of bounds");
			}
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
			{
				Array.Copy(pixels, (y + j) * w + x, block, j * blockWidth, blockWidth);
			}
			return block;
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= w || y >= h) return;
			pixels[y * w + x] = color;
		}

		public void SetPixels(Color[] colors)
		{
			if (colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
			Array.Copy(colors, pixels, pixels.Length);
		}

		/// <summary>Nothing is uploaded anywhere.</summary>
		public void Apply() { }
	}

	/// <summary>A region of a texture; pivot is kept in pixels of the rect, as the engine reports it.</summary>
	public class Sprite : Object
	{
		internal Texture2D textureValue;
		internal Rect rectValue;
		internal Vector2 pivotValue;
		internal float ppu;
		internal Vector4 borderValue;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, new Vector4(0f, 0f, 0f, 0f));
		}

		/// <summary>pivot is normalised to the rect (0..1).</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
		{
			// extrude and meshType are ignored in this stub, unlike Unity, which uses them to
			// build the sprite's mesh.
			Sprite s = new Sprite();
			s.textureValue = texture;
			s.rectValue = rect;
			s.pivotValue = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
			s.ppu = pixelsPerUnit;
			s.borderValue = border;
			s.name = (object)texture != null ? texture.name : "";
			return s;
		}

		public Texture2D texture { get { return textureValue; } }
		public Rect rect { get { return rectValue; } }
		public Vector2 pivot { get { return pivotValue; } }
		public float pixelsPerUnit { get { return ppu; } }
		public Vector4 border { get { return borderValue; } }
	}

	public enum TextureFormat { ARGB32 = 5 }
	public enum FilterMode { Bilinear = 1 }
	public enum TextureWrapMode { Clamp = 1 }
	public enum SpriteMeshType { Tight = 1 }

	/// <summary>Orthographic: a screen pixel maps to the world through orthographicSize, aspect and the viewport rect.
	/// Camera.main is the active camera tagged "MainCamera", else the first active camera.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float depth = -1f;
		internal Rect viewport = new Rect(0f, 0f, 1f, 1f);

		internal override void OnAttached() { Engine.cameras.Add(this); }

		/// <summary>
		/// With no active camera tagged "MainCamera", this stub falls back to the first active
		/// camera, unlike Unity, which then returns null.
		/// </summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in Engine.cameras)
				{
					if (c.destroyed || !c.isActiveAndEnabled) continue;
					if (c.gameObjectRef.tag == "MainCamera") return c;
					if ((object)first == null) first = c;
				}
				return first;
			}
		}

		public Rect rect { get { return viewport; } set { viewport = value; } }

		public int pixelHeight { get { return Math.Max(1, (int)Math.Round(Screen.heightValue * viewport.height)); } }
		internal int pixelWidth { get { return Math.Max(1, (int)Math.Round(Screen.widthValue * viewport.width)); } }

		public float aspect { get { return pixelWidth / (float)pixelHeight; } }

		internal bool PixelRectContains(Vector3 p)
		{
			float x0 = viewport.x * Screen.widthValue, y0 = viewport.y * Screen.heightValue;
			return p.x >= x0 && p.x <= x0 + pixelWidth && p.y >= y0 && p.y <= y0 + pixelHeight;
		}

		/// <summary>A ray from the camera plane at that pixel, along the camera's forward.</summary>
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float u = (pos.x - viewport.x * Screen.widthValue) / pixelWidth;
			float v = (pos.y - viewport.y * Screen.heightValue) / pixelHeight;
			float lx = (u - 0.5f) * 2f * orthographicSize * aspect;
			float ly = (v - 0.5f) * 2f * orthographicSize;
			Quaternion r = transform.rotation;
			Vector3 origin = transform.position + Quaternion.Rotate(r, new Vector3(lx, ly, 0f));
			return new Ray(origin, Quaternion.Rotate(r, Vector3.forward));
		}
	}

	public class Canvas : Behaviour
	{
		internal int layerId;
		internal int order;

		public int sortingLayerID { get { return layerId; } set { layerId = value; } }
		public int sortingOrder { get { return order; } set { order = value; } }
	}

	public class CanvasGroup : Behaviour
	{
		internal bool blocks = true;
		internal bool interactive = true;

		public bool blocksRaycasts { get { return blocks; } set { blocks = value; } }
		public bool interactable { get { return interactive; } set { interactive = value; } }
	}

	/// <summary>Remembers the state it was told to play.</summary>
	public class Animator : Behaviour
	{
		internal string stateName;
		internal int stateLayer;
		internal float stateTime;

		public void Play(string stateName, int layer, float normalizedTime)
		{
			this.stateName = stateName;
			stateLayer = layer;
			stateTime = normalizedTime;
		}
	}
}
