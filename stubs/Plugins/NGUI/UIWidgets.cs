// Stand-in for NGUI's drawing classes (NGUI 3.x): UIRect with its anchors, UIWidget, UILabel, UISprite,
// UITexture, UIAtlas and UIPanel. Nothing is drawn here: they keep their values. A label reports its text
// when the text changes (PlayerLoop.Report), which is how the host shows what the game displays.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;
		public AnchorPoint() { }
		public AnchorPoint(float relative) { this.relative = relative; }
	}

	public AnchorPoint leftAnchor = new AnchorPoint(0f);
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint(0f);
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	public abstract float alpha { get; set; }

	/// <summary>
	/// The nearest UIRect above this one. With none above (the widget's container is prefab data, which does
	/// not exist here), a blank container widget is made on demand between this one and the object above, so
	/// that showing or hiding the container leaves the widget's siblings as they are.
	/// </summary>
	public UIRect parent
	{
		get
		{
			for (Transform t = transform.parent; t != null; t = t.parent)
			{
				UIRect r = t.GetComponent<UIRect>();
				if (r != null) return r;
			}
			if (transform.parent == null) return null;
			GameObject container = new GameObject(name + "Container");
			container.transform.parent = transform.parent;
			transform.parent = container.transform;
			return container.AddComponent<UIWidget>();
		}
	}
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public int depth;
	public virtual Texture mainTexture { get; set; }
	public virtual Material material { get; set; }

	public override float alpha { get { return color.a; } set { color.a = value; } }

	/// <summary>The drawn area around the object's origin (left, bottom, right, top), the widget centred.</summary>
	public Vector4 drawingDimensions { get { return new Vector4(-width / 2f, -height / 2f, width / 2f, height / 2f); } }

	public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	string mText = "";
	public Font trueTypeFont;
	public int fontSize = 16;
	public Overflow overflowMethod;

	public string text
	{
		get { return mText; }
		set
		{
			if (value == null) value = "";
			if (value == mText) return;
			mText = value;
			PlayerLoop.Report("label " + PlayerLoop.PathOf(transform) + ": " + value.Replace("\n", "\\n"));
		}
	}

	public void UpdateNGUIText() { }
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = "";
}

public class UITexture : UIWidget
{
	/// <summary>The texture's own size.</summary>
	public override void MakePixelPerfect()
	{
		if (mainTexture == null) return;
		width = mainTexture.width;
		height = mainTexture.height;
	}
}

public class UIAtlas : MonoBehaviour
{
	Material mMaterial;
	public Material spriteMaterial
	{
		get { if (mMaterial == null) mMaterial = new Material((Shader)null); return mMaterial; }
		set { mMaterial = value; }
	}
}

public class UIPanel : UIRect
{
	float mAlpha = 1f;
	public int depth;
	public Vector4 baseClipRegion;

	public override float alpha { get { return mAlpha; } set { mAlpha = value; } }
}
