// Stand-in for the widget library's drawn widgets: UIBasicSprite (type, fill), UISprite (atlas and
// sprite name), UIAtlas, UITexture (texture and uv rectangle) and UILabel (text). They keep what they
// are given; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled }
    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }

    [SerializeField] protected Type mType = Type.Simple;
    [SerializeField] protected FillDirection mFillDirection = FillDirection.Radial360;
    [SerializeField] protected float mFillAmount = 1.0f;
    [SerializeField] protected bool mInvert = false;

    public virtual Type type { get { return mType; } set { if (mType != value) { mType = value; MarkAsChanged(); } } }
    public FillDirection fillDirection { get { return mFillDirection; } set { if (mFillDirection != value) { mFillDirection = value; MarkAsChanged(); } } }
    public float fillAmount
    {
        get { return mFillAmount; }
        set { float val = Mathf.Clamp01(value); if (mFillAmount != val) { mFillAmount = val; MarkAsChanged(); } }
    }
    public bool invert { get { return mInvert; } set { if (mInvert != value) { mInvert = value; MarkAsChanged(); } } }
}

public class UISpriteData
{
    public string name = "Sprite";
    public int x, y, width, height;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        return spriteList.Find(s => s.name == name);
    }
}

public class UISprite : UIBasicSprite
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;

    public UIAtlas atlas { get { return mAtlas; } set { if (mAtlas != value) { mAtlas = value; MarkAsChanged(); } } }
    public string spriteName
    {
        get { return mSpriteName; }
        set { if (mSpriteName != value) { mSpriteName = value; MarkAsChanged(); } }
    }
    public UISpriteData GetAtlasSprite() { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; }

    // Sizes the widget to its sprite in the atlas.
    public override void MakePixelPerfect()
    {
        UISpriteData sp = GetAtlasSprite();
        // NGUI's own UISprite also adds the sprite's padding here, rounds an odd width or height
        // up to even, and sizes sliced sprites that have no border; this stub takes the bare
        // sprite width and height and only for Simple or Filled.
        if (sp != null && (type == Type.Simple || type == Type.Filled)) SetDimensions(sp.width, sp.height);
    }
}

public class UITexture : UIBasicSprite
{
    [SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);
    [SerializeField] Texture mTexture;
    [SerializeField] Material mMat;

    public Texture mainTexture { get { return mTexture != null ? mTexture : (mMat != null ? mMat.mainTexture : null); } set { if (mTexture != value) { mTexture = value; MarkAsChanged(); } } }
    public Material material { get { return mMat; } set { if (mMat != value) { mMat = value; MarkAsChanged(); } } }
    public Rect uvRect { get { return mRect; } set { if (mRect != value) { mRect = value; MarkAsChanged(); } } }

    // Sizes the widget to the part of its texture that the uv rectangle shows.
    public override void MakePixelPerfect()
    {
        Texture tex = mainTexture;
        if (tex != null) SetDimensions(Mathf.RoundToInt(tex.width * mRect.width), Mathf.RoundToInt(tex.height * mRect.height));
    }
}

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent }

    [SerializeField] string mText = "";
    [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
    [SerializeField] Color mEffectColor = Color.black;
    [SerializeField] bool mTranslated = true;
    [SerializeField] bool mApplyGradient = false;
    [SerializeField] Color mGradientTop = Color.white;
    [SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);

    // Text set here goes through the language table (Localization) unless Translated is off.
    public string text
    {
        get { return mText; }
        set { SetText(mTranslated ? Localization.Get(value ?? "") : value); }
    }
    public bool Translated { get { return mTranslated; } set { mTranslated = value; } }
    public void SetTextWithoutLanguageTranslate(string value) { SetText(value); }

    void SetText(string value)
    {
        string v = value ?? "";
        if (mText == v) return;
        mText = v;
        MarkAsChanged();
    }

    public bool applyGradient { get { return mApplyGradient; } set { mApplyGradient = value; MarkAsChanged(); } }
    public Color gradientTop { get { return mGradientTop; } set { mGradientTop = value; MarkAsChanged(); } }
    public Color gradientBottom { get { return mGradientBottom; } set { mGradientBottom = value; MarkAsChanged(); } }
    public Overflow overflowMethod { get { return mOverflow; } set { if (mOverflow != value) { mOverflow = value; MarkAsChanged(); } } }
    public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; MarkAsChanged(); } }
}
