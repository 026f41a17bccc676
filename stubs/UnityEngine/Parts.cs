// Stand-in for the Unity engine: the components and assets the game uses. Nothing is drawn or heard: sprites and clips are blank placeholders with a name, and a sound that plays is written out.
using System;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("[sound] " + clip?.name);
    }

    /// <summary>
    /// An axis-aligned box of this size, centred on the object's position.
    /// </summary>
    public class Collider2D : Component
    {
        public Vector3 size = new Vector3(1, 1);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component { }
}
