// Stand-in for Unity's rendering side: Camera (an orthographic projection onto the Screen),
// renderers, sprites, textures, fonts, materials and shaders, particle systems, Animator, TextMesh,
// TextGenerator and SortingGroup. Nothing is drawn; what the code reads back is kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        [SerializeField] float m_OrthographicSize = 5;

        /// <summary>The enabled camera tagged "MainCamera"; a placeholder one if the scene has none.</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.s_Objects)
                {
                    if (!go.m_Destroyed && go.activeInHierarchy && go.CompareTag("MainCamera"))
                    {
                        var camera = go.GetComponent<Camera>();
                        if (camera != null && camera.enabled)
                            return camera;
                    }
                }
                // Unity returns null when no camera qualifies; this creates a scene object named
                // "Main Camera" and tags it instead.
                var placeholder = Engine.SceneObject("Main Camera");
                placeholder.tag = "MainCamera";
                return placeholder.GetComponent<Camera>();
            }
        }

        public float orthographicSize
        {
            get { return m_OrthographicSize; }
            set { m_OrthographicSize = value; }
        }

        Vector2 HalfSize
        {
            get { return new Vector2(m_OrthographicSize * Screen.width / Screen.height, m_OrthographicSize); }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            var half = HalfSize;
            return new Vector3(local.x / (2 * half.x) + 0.5f, local.y / (2 * half.y) + 0.5f, local.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var viewport = WorldToViewportPoint(position);
            return new Vector3(viewport.x * Screen.width, viewport.y * Screen.height, viewport.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var half = HalfSize;
            var local = new Vector3((position.x / Screen.width - 0.5f) * 2 * half.x, (position.y / Screen.height - 0.5f) * 2 * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            // The ray starts on the camera's own plane (local z of 0), not on the near clip plane
            // as in Unity's orthographic cameras.
            return new Ray(ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0)), transform.forward);
        }
    }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] int m_SortingOrder;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }

        /// <summary>
        /// The block is ignored and nothing is stored, where Unity applies its values to this
        /// renderer.
        /// </summary>
        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
        }
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    public sealed class SpriteMask : Renderer
    {
    }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] Vector2 m_Size = Vector2.one;

        public Vector2 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }
    }

    public sealed class Sprite : Object
    {
        Rect m_Rect;

        public Rect rect
        {
            get { return m_Rect; }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // Only the rect is kept; the texture and the pivot are dropped, where Unity's sprite
            // keeps both.
            return new Sprite { m_Rect = rect };
        }
    }

    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;

        public virtual int width
        {
            get { return m_Width; }
        }

        public virtual int height
        {
            get { return m_Height; }
        }
    }

    public enum TextureFormat
    {
        RGBA32 = 4
    }

    public sealed class Texture2D : Texture
    {
        readonly TextureFormat m_Format = TextureFormat.RGBA32;
        Color[] m_Pixels = new Color[0];

        Texture2D()
        {
        }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            // mipChain is ignored, and no mipmap levels are made.
            Resize(width, height);
            m_Format = textureFormat;
        }

        internal void Resize(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = new Color[width * height];
        }

        public TextureFormat format
        {
            get { return m_Format; }
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
                m_Pixels[y * m_Width + x] = color;
        }

        /// <summary>Bilinear sample at normalized (u, v), edges clamped.</summary>
        public Color GetPixelBilinear(float u, float v)
        {
            if (m_Pixels.Length == 0)
                return new Color(0, 0, 0, 0);
            // Coordinates outside 0 to 1 are always clamped here, where Unity follows the
            // texture's wrap mode and can repeat them instead.
            var x = Mathf.Max(0, Mathf.Min(u * m_Width - 0.5f, m_Width - 1));
            var y = Mathf.Max(0, Mathf.Min(v * m_Height - 0.5f, m_Height - 1));
            int x0 = (int)x, y0 = (int)y;
            int x1 = Math.Min(x0 + 1, m_Width - 1), y1 = Math.Min(y0 + 1, m_Height - 1);
            float fx = x - x0, fy = y - y0;
            return Mix(Mix(Pixel(x0, y0), Pixel(x1, y0), fx), Mix(Pixel(x0, y1), Pixel(x1, y1), fx), fy);
        }

        Color Pixel(int x, int y)
        {
            return m_Pixels[y * m_Width + x];
        }

        static Color Mix(Color a, Color b, float t)
        {
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        // Pixels are kept where they are set; there is no GPU copy to update.
        public void Apply()
        {
        }
    }

    /// <summary>
    /// Images are not decoded: a PNG or JPEG gives the texture its size (pixels stay clear);
    /// other data is refused.
    /// </summary>
    public static class ImageConversion
    {
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            if (data.Length > 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                tex.Resize(BigEndian(data, 16, 4), BigEndian(data, 20, 4));
                return true;
            }
            if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
                return false;
            // JPEG: walk the segments to the frame header (SOF), which holds height and width.
            var i = 2;
            while (i + 9 < data.Length && data[i] == 0xFF)
            {
                var marker = data[i + 1];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    tex.Resize(BigEndian(data, i + 7, 2), BigEndian(data, i + 5, 2));
                    return true;
                }
                i += 2 + BigEndian(data, i + 2, 2);
            }
            return false;
        }

        static int BigEndian(byte[] data, int offset, int count)
        {
            var value = 0;
            for (var i = 0; i < count; i++)
                value = value << 8 | data[offset + i];
            return value;
        }
    }

    public sealed class Font : Object
    {
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();

        public static Shader Find(string name)
        {
            // Any name gives a new Shader, and never null as Unity gives for a name it cannot
            // find. Each call returns a different object.
            return new Shader { name = name };
        }

        public static int PropertyToID(string name)
        {
            int id;
            if (!s_Ids.TryGetValue(name, out id))
            {
                id = s_Ids.Count + 1;
                s_Ids[name] = id;
            }
            return id;
        }
    }

    // Shader values only matter to a renderer, so they are not kept.
    public class Material : Object
    {
        public Material(Shader shader)
        {
        }

        public void SetFloat(int nameID, float value)
        {
        }
    }

    public sealed class MaterialPropertyBlock
    {
        /// <summary>
        /// The value is dropped, where Unity keeps it in the block for the renderer it is set on.
        /// </summary>
        public void SetFloat(int nameID, float value)
        {
        }
    }

    public enum ParticleSystemStopAction
    {
        None,
        Disable,
        Destroy,
        Callback
    }

    /// <summary>
    /// Plays when enabled; a system that does not loop stops after Unity's default duration of
    /// 5 seconds. Stopping with the Callback stop action sends OnParticleSystemStopped.
    /// </summary>
    public sealed class ParticleSystem : Component
    {
        const float Duration = 5;
        [SerializeField] bool m_Loop = true;
        [SerializeField] ParticleSystemStopAction m_StopAction;
        [NonSerialized] bool m_Playing;
        [NonSerialized] float m_PlayTime;

        public struct MainModule
        {
            readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system)
            {
                m_System = system;
            }

            public bool loop
            {
                get { return m_System.m_Loop; }
                set { m_System.m_Loop = value; }
            }

            public ParticleSystemStopAction stopAction
            {
                get { return m_System.m_StopAction; }
                set { m_System.m_StopAction = value; }
            }
        }

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public void Play()
        {
            m_Playing = true;
            m_PlayTime = 0;
        }

        public void Stop()
        {
            if (!m_Playing)
                return;
            m_Playing = false;
            // Only the Callback action does anything. With Disable or Destroy the object stays as
            // it is, where Unity would deactivate or destroy it. The message is sent at once, not
            // after the last particle dies.
            if (m_StopAction == ParticleSystemStopAction.Callback)
                Engine.SendMessage(gameObject, "OnParticleSystemStopped", null, false, false, false);
        }

        void OnEnable()
        {
            Play();
        }

        void OnDisable()
        {
            m_Playing = false;
        }

        void Update()
        {
            if (!m_Playing || m_Loop)
                return;
            m_PlayTime += Time.deltaTime;
            if (m_PlayTime >= Duration)
                Stop();
        }
    }

    /// <summary>An event of an animation clip: the function called on the object at that time.</summary>
    [Serializable]
    public sealed class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    /// <summary>
    /// There are no animation clips: the state is only recorded. The events of the playing clip
    /// (set on a prefab) fire by the time since it started, counted from enabling or Play.
    /// </summary>
    public sealed class Animator : Behaviour
    {
        [SerializeField] float m_Speed = 1;
        [SerializeField] AnimationEvent[] m_Events = new AnimationEvent[0];
        [NonSerialized] float m_Time;

        public float speed
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        public void Play(string stateName)
        {
            m_Time = 0;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            // The state name, the layer and normalizedTime are ignored; the time restarts at 0,
            // where Unity would start the state at normalizedTime.
            m_Time = 0;
        }

        void OnEnable()
        {
            m_Time = 0;
        }

        void Update()
        {
            var before = m_Time;
            m_Time += Time.deltaTime * m_Speed;
            foreach (var animationEvent in m_Events)
            {
                if (animationEvent.time > before && animationEvent.time <= m_Time)
                    Engine.SendMessage(gameObject, animationEvent.functionName, null, false, false, false);
            }
        }

        /// <summary>A stable hash (FNV-1a) of the name, the same on every run.</summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                var hash = (int)2166136261;
                foreach (var c in name)
                    hash = (hash ^ c) * 16777619;
                return hash;
            }
        }
    }

    public sealed class TextMesh : Component
    {
        [SerializeField] string m_Text = "";

        public string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }

    public struct TextGenerationSettings
    {
        public Vector2 generationExtents;
    }

    /// <summary>There are no font metrics, so every character counts as visible.</summary>
    public sealed class TextGenerator
    {
        int m_Visible;

        public bool Populate(string str, TextGenerationSettings settings)
        {
            // The settings are ignored, so text that overflows generationExtents still counts as
            // visible.
            m_Visible = str.Length;
            return true;
        }

        public int characterCountVisible
        {
            get { return m_Visible; }
        }
    }
}

namespace UnityEngine.Rendering
{
    public sealed class SortingGroup : Behaviour
    {
        [SerializeField] int m_SortingOrder;

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }
    }
}
