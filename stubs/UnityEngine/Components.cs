// Stand-in for the engine's components, assets and immediate-mode GUI (not the engine): what would
// be shown or played is printed, and the last frame's GUI draws are kept.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public void Play(string animation)
        {
            string path = gameObject.name;
            for (Transform p = transform.parent; p != null; p = p.parent) path = p.gameObject.name + "/" + path;
            Debug.Log("animation " + path + ": " + animation);
        }
    }

    public enum AudioRolloffMode { Logarithmic, Linear }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, minDistance = 1, maxDistance = 500;
        public AudioRolloffMode rolloffMode;
        public void Play() => Debug.Log("sound " + gameObject.name + ": " + (clip ? clip.name : "no clip"));
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class GUIText : Behaviour
    {
        public string text;
        public Vector2 pixelOffset;
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class Collider : Component { }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public static Texture2D whiteTexture => new Texture2D { name = "whiteTexture" };
    }

    public class GUIStyle
    {
        public string name;
    }

    public class GUISkin : Object { }

    public static class GUI
    {
        public static GUISkin skin;
        public static Color color = Color.white;
        // The last frame's buttons and textures: style or texture name, and rect.
        public static readonly List<(string name, Rect rect)> drawn = new List<(string, Rect)>();

        // True when a touch ends this frame inside the rect (touches have their origin at the bottom left).
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add((style?.name, position));
            return Input.touches.Any(t => t.phase == TouchPhase.Ended && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
        }

        public static void DrawTexture(Rect position, Texture image) => drawn.Add((image?.name, position));
    }
}
