// A stand-in for the Unity engine, not the engine: animator, sprites, camera, sound, resources, UI image,
// TextMeshPro text and quitting keep what the scripts set, for the host to show.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>
        /// Triggers stay set until the host clears them, whereas Unity resets one once a transition
        /// consumes it.
        /// </summary>
        public HashSet<string> triggers = new HashSet<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        internal override Component copy()
        {
            Animator copy = (Animator)base.copy();
            copy.bools = new Dictionary<string, bool>(bools);
            copy.triggers = new HashSet<string>(triggers);
            return copy;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public List<string> played = new List<string>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip.name);
        }
    }

    public static class Resources
    {
        // Finds Resources/path.* beside the build.
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources");
            // Unity returns the loaded asset; this stub returns an empty object named by path when
            // any such file exists.
            return Directory.Exists(folder) && Directory.EnumerateFiles(folder, path + ".*").Any() ? new T { name = path } : null;
        }
    }

    public static class Application
    {
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public UnityEngine.Color color = UnityEngine.Color.white;
    }
}
