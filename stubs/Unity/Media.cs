// Stand-in for Unity's audio, animation, particles, renderers, materials, textures, gizmos, the
// WWW download and the NavMeshAgent. They record what they are told and print nothing. Written
// for the game's scripts, not Unity's code.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>The clip last played once over this source, until it is stopped.</summary>
        public AudioClip oneShot { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop()
        {
            isPlaying = false;
            oneShot = null;
        }

        public void PlayOneShot(AudioClip audio)
        {
            oneShot = audio;
            isPlaying = true;
        }
    }

    public class Animator : Behaviour
    {
        public string state { get; private set; }
        public void Play(string stateName) => state = stateName;
    }

    public class ParticleSystem : Component
    {
        public float rate { get; private set; }
        public EmissionModule emission => new EmissionModule(this);

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public float rateOverTime { get => system.rate; set => system.rate = value; }
        }
    }

    public class Renderer : Component
    {
        Material own;
        public Material material { get => own ??= new Material(null); set => own = value; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions { get; private set; } = new Vector3[0];
        public float width { get; private set; }
        public bool useWorldSpace { get; set; }

        public void SetVertexCount(int count) => positions = new Vector3[count];
        public void SetWidth(float start, float end) => width = start;
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class Shader : Object
    {
        /// <summary>The shaders the stand-in holds, none until the host adds their names.</summary>
        public static readonly System.Collections.Generic.HashSet<string> Known = new System.Collections.Generic.HashSet<string>();

        public static Shader Find(string name) => Known.Contains(name) ? new Shader { name = name } : null;
    }

    public class Material : Object
    {
        public Material(Shader shader) { }
        public Color color { get; set; } = Color.white;
    }

    public class Texture2D : Object
    {
        byte[] bytes;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }
        public int height { get; private set; }

        /// <summary>Keeps the image bytes; a PNG's size is read from its header.</summary>
        public bool LoadImage(byte[] data)
        {
            bytes = data;
            if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }

        public byte[] EncodeToPNG() => bytes ?? new byte[0];
        public byte[] EncodeToJPG() => EncodeToPNG();
    }

    public class Sprite : Object
    {
        /// <summary>A made sprite is named by its size.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = $"{texture.width}x{texture.height}" };
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    /// <summary>Reads a URL from the folder that stands in for the internet: &lt;folder&gt;/&lt;host&gt;/&lt;path&gt;.
    /// A coroutine that yields it goes on in the next frame.</summary>
    public class WWW
    {
        readonly byte[] bytes;

        public WWW(string url)
        {
            string folder = StandIn.Engine.InternetFolder;
            var uri = new Uri(url);
            string path = Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/');
            string file = folder == null ? null : Path.Combine(folder, uri.Host, path.Length == 0 || path.EndsWith("/") ? path + "index.html" : path);
            if (folder == null) error = "Cannot resolve destination host";
            else if (!File.Exists(file)) error = "404 Not Found";
            else bytes = File.ReadAllBytes(file);
        }

        public string error { get; }
        public string text => bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes);

        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(8, 8);
                LoadImageIntoTexture(t);
                return t;
            }
        }

        public void LoadImageIntoTexture(Texture2D texture)
        {
            if (bytes != null) texture.LoadImage(bytes);
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight to its destination at its speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed { get; set; } = 3.5f;
        public Vector3 destination { get; private set; }
        bool moving;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            moving = true;
            return true;
        }

        void Update()
        {
            if (moving) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>The game names this namespace; what it uses of the network is WWW.</summary>
    public static class NetworkNamespace { }
}
