// Stand-in for Unity's built-in components: 2D physics with no gravity and no collision
// detection (the host reports contacts), camera, canvas, renderers, audio, textures and sprites,
// UnityEngine.UI.Text and UnityEngine.Events.UnityEvent.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float mass = 1;
        private Vector2 force;

        public void AddForce(Vector2 f, ForceMode2D mode = ForceMode2D.Force)
        {
            force += f;
        }

        internal void Step(float dt)
        {
            velocity += force / mass * dt;
            force = Vector2.zero;
            transform.position += (Vector3)(velocity * dt);
            transform.localEulerAngles += new Vector3(0, 0, angularVelocity * dt);
        }
    }

    public class Collider2D : Behaviour { }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
    }

    /// <summary>The other side of a contact that the host reports.</summary>
    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Collider2D collider => gameObject.GetComponent<Collider2D>();
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first object tagged MainCamera that has a Camera, without checking that the
        /// camera is enabled, which Unity's Camera.main requires.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>One world unit a pixel, the screen's centre at the camera's position.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return new Vector3(p.x - Screen.width / 2f + transform.position.x, p.y - Screen.height / 2f + transform.position.y, p.z);
        }
    }

    public class Canvas : Behaviour { }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
    }

    public class LineRenderer : Behaviour
    {
        private Vector3[] positions = new Vector3[0];

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;

        /// <summary>
        /// isPlaying stays true once set, and nothing is heard; in Unity it turns false when the
        /// clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public enum TextureFormat { RGB24 }

    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture2D : Object
    {
        public readonly int width, height;
        public TextureWrapMode wrapMode;
        private readonly byte[] rgb;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = Math.Max(width, 1);
            this.height = Math.Max(height, 1);
            rgb = new byte[this.width * this.height * 3];
        }

        /// <summary>Nothing is rendered here: the screen is blank (black).</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            Array.Clear(rgb);
        }

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new MemoryStream();
            WriteInt(header, width);
            WriteInt(header, height);
            header.Write(new byte[] { 8, 2, 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            var data = new MemoryStream();
            using (var z = new ZLibStream(data, CompressionLevel.Optimal, true))
                for (int row = 0; row < height; row++)
                {
                    z.WriteByte(0);
                    z.Write(rgb, row * width * 3, width * 3);
                }
            Chunk(png, "IDAT", data.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void WriteInt(Stream s, int v)
        {
            s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] body = type.Select(ch => (byte)ch).Concat(data).ToArray();
            WriteInt(png, data.Length);
            png.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            WriteInt(png, (int)~crc);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        /// <summary>
        /// The pivot is dropped here, while Unity keeps it as the sprite's pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList()) call();
        }
    }
}
