// Stand-in for the Unity engine's (UnityEngine) camera, sprites, sound and application calls: no
// renderer, sound device or browser here. Sprites and clips are blank placeholders with a name.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The camera of the active object tagged MainCamera.</summary>
        public static Camera main =>
            Engine.Objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null)?.GetComponent<Camera>();
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>Silent: there is no sound device.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
    }

    public static class Application
    {
        /// <summary>No browser here: the address is written to the console.</summary>
        public static void OpenURL(string url) => System.Console.WriteLine("OpenURL " + url);
    }
}
