// Stand-in for the Unity engine (UnityEngine.Canvas, CanvasGroup, CanvasRenderer, RectTransformUtility):
// plain components that keep their values; RectTransformUtility is plain rect math (no canvas camera is
// rendered: with no camera, screen and world coordinates are the same, as on an overlay canvas).
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }

        // Nothing is drawn; bringing canvases up to date means running their layouts.
        public static void ForceUpdateCanvases()
        {
            foreach (var c in FindObjectsOfType<Canvas>())
                if (c.transform is RectTransform rt && (c.transform.parent == null || c.transform.parent.GetComponentInParent<Canvas>() == null))
                    UI.LayoutRebuilder.ForceRebuildLayoutImmediate(rt);
        }
    }

    public class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;
        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public class CanvasRenderer : Component
    {
        Color m_Color = Color.white;
        Material m_Material;
        Texture m_Texture;
        Mesh m_Mesh;

        public void SetColor(Color color) => m_Color = color;
        public void SetMaterial(Material material, Texture texture) { m_Material = material; m_Texture = texture; }
        public void SetMesh(Mesh mesh) => m_Mesh = mesh;
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
            => cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);

        // The screen point carried onto the rect's plane (the rect is taken as facing the camera).
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            float z = rect.position.z;
            if (cam == null) worldPoint = new Vector3(screenPoint.x, screenPoint.y, z);
            else
            {
                Vector3 w = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
                worldPoint = new Vector3(w.x, w.y, z);
            }
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) => RectangleContainsScreenPoint(rect, screenPoint, null);
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var world)) return false;
            Vector3 local = rect.InverseTransformPoint(world);
            return rect.rect.Contains(new Vector2(local.x, local.y));
        }
    }
}
