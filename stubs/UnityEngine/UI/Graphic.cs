// Stand-in for the Unity engine (UnityEngine.UI Graphic, MaskableGraphic, Image, RawImage, Text; uGUI):
// plain components that keep what is set on them; no mesh is built and nothing is drawn.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : EventSystems.UIBehaviour
    {
        static Material s_defaultMaterial;
        public static Material defaultGraphicMaterial => s_defaultMaterial ??= new Material((Shader)null) { name = "Default UI Material" };

        protected Material m_Material;
        public virtual Color color { get; set; } = Color.white;
        public virtual bool raycastTarget { get; set; } = true;
        public virtual Material defaultMaterial => defaultGraphicMaterial;
        public virtual Material material
        {
            get => m_Material != null ? m_Material : defaultMaterial;
            set => m_Material = value;
        }
        public virtual Material materialForRendering => material;
        public RectTransform rectTransform => transform as RectTransform;

        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }

        float m_FillAmount = 1f;
        public Sprite sprite { get; set; }
        public Type type { get; set; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }

        // Sizes the rect to the sprite's own pixel size.
        public override void SetNativeSize()
        {
            if (sprite == null || rectTransform == null) return;
            var rt = rectTransform;
            rt.anchorMax = rt.anchorMin;
            // The raw sprite pixel size is used; Unity divides it by the image's pixelsPerUnit,
            // which depends on the sprite and the canvas.
            rt.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Text : MaskableGraphic
    {
        string m_Text = "";
        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
        public Font font { get; set; }
    }
}
