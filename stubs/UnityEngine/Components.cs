// Stand-in for the engine's built-in components and assets: renderers, sprites, textures, audio, animator,
// particles, the orthographic camera, box colliders, the UI components and the Android bridge types.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Texture : Object { }

    public enum TextureFormat { RGB24, RGBA32, ARGB32 }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { }
        /// <summary>
        /// ReadPixels, SetPixel and Apply do nothing in this stub, so a texture never holds pixels,
        /// unlike Unity, which copies them from the screen or stores them.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        public void SetPixel(int x, int y, Color color) { }
        public void Apply() { }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// In this stub isPlaying stays true until Stop, even for a clip that does not loop, while
        /// Unity clears it when such a clip ends; nothing is heard, and only the name is recorded.
        /// </summary>
        public void Play()
        {
            isPlaying = clip != null;
            if (clip != null) Host.Played.Add(clip.name);
        }

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            if (clip != null) Host.Played.Add(clip.name);
        }
    }

    public class Animator : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main => Host.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float UnitsPerPixel => 2 * orthographicSize / Screen.height;

        /// <summary>
        /// This stub maps points for an orthographic camera with no rotation; Unity also accounts
        /// for the camera's rotation and for a perspective projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        internal virtual Vector2 Size => Vector2.one;

        Vector2[] Corners()
        {
            Vector2 h = Size * 0.5f;
            return new[] { new Vector2(-h.x, -h.y), new Vector2(h.x, -h.y), new Vector2(h.x, h.y), new Vector2(-h.x, h.y) }
                .Select(p => (Vector2)transform.TransformPoint(p + offset)).ToArray();
        }

        static float Area(Vector2[] p)
        {
            float a = 0;
            for (int i = 0; i < p.Length; i++) a += p[i].x * p[(i + 1) % p.Length].y - p[(i + 1) % p.Length].x * p[i].y;
            return Math.Abs(a) / 2;
        }

        static bool Separated(Vector2[] a, Vector2[] b)
        {
            for (int i = 0; i < a.Length; i++)
            {
                Vector2 e = a[(i + 1) % a.Length] - a[i];
                var axis = new Vector2(-e.y, e.x);
                float amin = a.Min(p => p.x * axis.x + p.y * axis.y), amax = a.Max(p => p.x * axis.x + p.y * axis.y);
                float bmin = b.Min(p => p.x * axis.x + p.y * axis.y), bmax = b.Max(p => p.x * axis.x + p.y * axis.y);
                if (amax < bmin || bmax < amin) return true;
            }
            return false;
        }

        internal bool Overlaps(Collider2D other)
        {
            Vector2[] a = Corners(), b = other.Corners();
            return Area(a) > 1e-9f && Area(b) > 1e-9f && !Separated(a, b) && !Separated(b, a);
        }

        internal bool Contains(Vector2 point)
        {
            var a = Corners();
            return Area(a) > 1e-9f && !Separated(a, new[] { point });
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 Size => size;
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { throw new NotSupportedException("Android Java objects exist only on an Android player."); }
        protected AndroidJavaObject() { }
        public T Call<T>(string methodName, params object[] args) => default;
        public void Call(string methodName, params object[] args) { }
        public T Get<T>(string fieldName) => default;
        public T GetStatic<T>(string fieldName) => default;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { throw new NotSupportedException("Android Java classes exist only on an Android player."); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class CanvasScaler : Behaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public ScaleMode uiScaleMode { get; set; }
        public Vector2 referenceResolution { get; set; }
    }

    public class GraphicRaycaster : Behaviour { }
}
