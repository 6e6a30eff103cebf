// Stand-in for the Unity engine (UnityEngine.Camera): an orthographic camera's plain screen/world math from
// its position, orthographicSize, viewport rect and the screen (or target texture) size; nothing renders.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The first enabled camera on an active object stands for the one tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>())
                    if (c.isActiveAndEnabled) return c;
                return null;
            }
        }

        public float orthographicSize { get; set; } = 5f;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture { get; set; }
        public RenderTexture activeTexture => targetTexture;

        float targetWidth => targetTexture != null ? targetTexture.width : Screen.width;
        float targetHeight => targetTexture != null ? targetTexture.height : Screen.height;
        Rect pixelRect => new Rect(rect.x * targetWidth, rect.y * targetHeight, rect.width * targetWidth, rect.height * targetHeight);

        float m_Aspect = -1f;
        public float aspect
        {
            get
            {
                if (m_Aspect > 0f) return m_Aspect;
                var p = pixelRect;
                return p.height > 0f ? p.width / p.height : 1f;
            }
            set => m_Aspect = value;
        }

        /// <summary>
        /// This stub ignores the camera's rotation and adds position.z straight to the camera's
        /// world z, unlike Unity, which maps through the camera's full transform and projection.
        /// WorldToScreenPoint below does the same in reverse.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var p = pixelRect;
            float vx = p.width > 0f ? (position.x - p.x) / p.width : 0.5f;
            float vy = p.height > 0f ? (position.y - p.y) / p.height : 0.5f;
            Vector3 c = transform.position;
            return new Vector3(c.x + (vx - 0.5f) * 2f * orthographicSize * aspect,
                               c.y + (vy - 0.5f) * 2f * orthographicSize,
                               c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = pixelRect;
            Vector3 c = transform.position;
            float vx = orthographicSize > 0f ? (position.x - c.x) / (2f * orthographicSize * aspect) + 0.5f : 0.5f;
            float vy = orthographicSize > 0f ? (position.y - c.y) / (2f * orthographicSize) + 0.5f : 0.5f;
            return new Vector3(p.x + vx * p.width, p.y + vy * p.height, position.z - c.z);
        }
    }
}
