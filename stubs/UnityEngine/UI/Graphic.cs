// Stand-in for UnityEngine.UI's graphics: Graphic, MaskableGraphic, Text, Image, RawImage.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>A drawn UI element: its state (color, material, raycast target) is kept; nothing is drawn.</summary>
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        static Material sDefaultMaterial;
        Color mColor = Color.white;
        Material mMaterial;
        bool mRaycastTarget = true;

        static Material DefaultMaterial
        {
            get { return sDefaultMaterial ?? (sDefaultMaterial = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" }); }
        }
        public virtual Color color { get { return mColor; } set { mColor = value; } }
        public virtual bool raycastTarget { get { return mRaycastTarget; } set { mRaycastTarget = value; } }
        /// <summary>The material set on it, or the default UI material when none is.</summary>
        public virtual Material material { get { return mMaterial ?? DefaultMaterial; } set { mMaterial = value; } }
        public virtual Material materialForRendering { get { return material; } }
        public virtual Texture mainTexture { get { return null; } }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        string mText = "";
        public virtual string text { get { return mText; } set { mText = value ?? ""; } }
    }

    public class Image : MaskableGraphic
    {
        float mFillAmount = 1f;
        public Sprite sprite { get; set; }
        /// <summary>How much of the image is shown, kept between 0 and 1.</summary>
        public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }
}
