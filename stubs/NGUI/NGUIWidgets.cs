// Stand-in for NGUI (Unity's UI package): the widgets (labels, sprites, textures), panels, fonts,
// atlases, the root and anchors. Nothing is drawn: each widget keeps its text, sprite, colour,
// alpha, depth and size, as the views set and read them.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Anything with an alpha: widgets and panels.</summary>
public abstract class UIRect : MonoBehaviour
{
    /// <summary>What one side of a rectangle is anchored to.</summary>
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public void Set(Transform target, float relative, float absolute)
        {
            this.target = target;
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint();
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();

    public abstract float alpha { get; set; }

    /// <summary>The nearest rectangle on an object above this one.</summary>
    public UIRect parent
    {
        get
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                UIRect r = t.GetComponent<UIRect>();
                if (r != null) return r;
            }
            return null;
        }
    }

    /// <summary>Anchors all four sides to the target with the given offsets.</summary>
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        Transform t = go != null ? go.transform : null;
        leftAnchor.Set(t, 0f, left);
        rightAnchor.Set(t, 1f, right);
        bottomAnchor.Set(t, 0f, bottom);
        topAnchor.Set(t, 1f, top);
    }

    public void SetAnchor(Transform t)
    {
        leftAnchor.Set(t, 0f, 0);
        rightAnchor.Set(t, 1f, 0);
        bottomAnchor.Set(t, 0f, 0);
        topAnchor.Set(t, 1f, 0);
    }
}

/// <summary>A rectangle drawn by a panel, with colour, depth and size.</summary>
public class UIWidget : UIRect
{
    public bool autoResizeBoxCollider;
    protected Color mColor = Color.white;
    protected int mDepth;
    protected int mWidth = 100;
    protected int mHeight = 100;

    public Color color { get { return mColor; } set { mColor = value; MarkAsChanged(); } }
    public override float alpha { get { return mColor.a; } set { mColor.a = value; MarkAsChanged(); } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public virtual int width { get { return mWidth; } set { mWidth = value; } }
    public virtual int height { get { return mHeight; } set { mHeight = value; } }

    public virtual Texture mainTexture { get { return null; } set { } }

    public virtual void MarkAsChanged() { }

    /// <summary>Sets the size to the drawn content's own size.</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
    }

    /// <summary>Places the widget's centre at (x, y) with the given size.</summary>
    public void SetRect(float x, float y, float width, float height)
    {
        this.width = Mathf.RoundToInt(width);
        this.height = Mathf.RoundToInt(height);
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(x + width * 0.5f, y + height * 0.5f, pos.z);
    }
}

/// <summary>A sprite or texture, drawn simple, sliced, tiled or filled.</summary>
public abstract class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
    public enum Flip { Nothing, Horizontally, Vertically, Both }

    protected float mFillAmount = 1f;

    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

/// <summary>A sprite from an atlas, by name.</summary>
public class UISprite : UIBasicSprite
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UISpriteData sp = mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
        if (sp == null) return;
        width = sp.width;
        height = sp.height;
    }
}

/// <summary>A widget that shows a whole texture.</summary>
public class UITexture : UIBasicSprite
{
    Texture mTexture;
    public Material material;
    public Shader shader;

    public override Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mTexture == null) return;
        width = mTexture.width;
        height = mTexture.height;
    }
}

/// <summary>A text widget.</summary>
public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }
    public enum Effect { None, Shadow, Outline, Outline8 }
    public enum Modifier { None, ToUppercase, ToLowercase, Custom }

    [SerializeField] string mText = "";
    public int fontSize = 16;
    public UIFont bitmapFont;
    public Font trueTypeFont;
    public Overflow overflowMethod = Overflow.ShrinkContent;
    public bool applyGradient;
    public Color gradientBottom = Color.white;
    public int spacingX;

    public string text { get { return mText; } set { mText = value ?? ""; } }

    /// <summary>Fits text into the label's width and the given height, a glyph taking fontSize square;
    /// breaks the lines and gives false (with what fits) when some is cut.</summary>
    public bool Wrap(string text, out string final, int height)
    {
        int perLine = Mathf.Max(1, width / Mathf.Max(1, fontSize + spacingX));
        int lines = Mathf.Max(1, height / Mathf.Max(1, fontSize));
        var sb = new System.Text.StringBuilder();
        int line = 0, col = 0;
        foreach (char c in text ?? "")
        {
            if (c == '\n' || col == perLine)
            {
                if (++line == lines) { final = sb.ToString(); return false; }
                col = 0;
                sb.Append('\n');
                if (c == '\n') continue;
            }
            sb.Append(c);
            col++;
        }
        final = sb.ToString();
        return true;
    }

    /// <summary>The link under a point: with no glyph layout here, the first [url=…] of the text.</summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        int i = mText.IndexOf("[url=");
        if (i < 0) return null;
        int e = mText.IndexOf(']', i);
        return e < 0 ? null : mText.Substring(i + 5, e - i - 5);
    }
}

/// <summary>Draws the widgets under it, in depth order, within its clip region.</summary>
public class UIPanel : UIRect
{
    public enum RenderQueue { Automatic, StartAt, Explicit }

    float mAlpha = 1f;
    public int depth;
    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;
    public Vector2 clipOffset;
    public Vector4 baseClipRegion;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

    /// <summary>The clip region (centre x, y, width, height) moved by the clip offset.</summary>
    public Vector4 finalClipRegion { get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); } }

    public void Refresh() { }
}

/// <summary>One batch of a panel's geometry.</summary>
public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}

/// <summary>A bitmap font.</summary>
public class UIFont : MonoBehaviour
{
}

/// <summary>The glyph data behind a bitmap font (named only by the Lua bridge).</summary>
public class BMFont
{
}

/// <summary>A symbol (emoticon) of a bitmap font (named only by the Lua bridge).</summary>
public class BMSymbol
{
}

/// <summary>Where a sprite sits in its atlas.</summary>
public class UISpriteData
{
    public string name;
    public int x, y, width, height;
}

/// <summary>A texture holding many named sprites.</summary>
public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string name)
    {
        foreach (UISpriteData sp in spriteList) if (sp.name == name) return sp;
        return null;
    }
}

/// <summary>The top of a UI hierarchy: how it scales to the screen.</summary>
public class UIRoot : MonoBehaviour
{
    public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }
    public enum Constraint { Fit, Fill, FitWidth, FitHeight }

    public Scaling scalingStyle = Scaling.Flexible;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public bool fitWidth;
    public bool fitHeight = true;
    public bool adjustByDPI;
    public bool shrinkPortraitUI;
}

/// <summary>Keeps an object at a point of the screen, offset by a fraction of it.</summary>
public class UIAnchor : MonoBehaviour
{
    public Vector2 relativeOffset = Vector2.zero;
}

/// <summary>Text layout settings.</summary>
public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }
    public enum SymbolStyle { None, Normal, Colored }
}
