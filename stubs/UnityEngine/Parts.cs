// Stand-in for the Unity engine's components and assets that the game's scripts touch (Renderer,
// Material, Shader, Texture, Collider, Collision, Rigidbody, Animator, AudioSource, UI Text and
// Slider): plain holders of values; nothing is drawn, simulated or played, a sound prints one line.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            if (!known.TryGetValue(name, out Shader shader))
                known[name] = shader = new Shader { name = name };
            return shader;
        }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
        public Texture mainTexture;
        public Shader shader;

        public Material(Shader shader) => this.shader = shader;

        public Material(Material source)
        {
            name = source.name + " (Instance)";
            color = source.color;
            mainTexture = source.mainTexture;
            shader = source.shader;
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        bool instanced;

        /// <summary>The first read gives this renderer its own copy of the shared material, as Unity does.</summary>
        public Material material
        {
            get
            {
                if (!instanced)
                    sharedMaterial = new Material(sharedMaterial);
                instanced = true;
                return sharedMaterial;
            }
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collision(GameObject gameObject) => this.gameObject = gameObject;

        public GameObject gameObject { get; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Animator : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Debug.Log("sound: " + gameObject.name + " plays");

        public void Stop() => Debug.Log("sound: " + gameObject.name + " stops");
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
    }
}
