// Stand-in for the Unity engine's built-in components and assets that the game uses. They keep
// the state the scripts set; nothing is drawn or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public bool applyRootMotion;

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            object value;
            return parameters.TryGetValue(name, out value) && (bool)value;
        }

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }

        public int GetInteger(string name)
        {
            object value;
            return parameters.TryGetValue(name, out value) ? (int)value : 0;
        }
    }

    public class Animation : Behaviour
    {
        internal string playing;

        /// <summary>
        /// Plays the clip, which here prints the object's name and the clip's.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            Debug.Log("Animation: " + name + " " + animation);
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
    }

    public class Camera : Behaviour
    {
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class SkinnedMeshRenderer : Component
    {
        internal readonly Dictionary<int, float> blendShapes = new Dictionary<int, float>();

        public bool enabled { get; set; } = true;

        public void SetBlendShapeWeight(int index, float value)
        {
            blendShapes[index] = value;
        }
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        float fill = 1;

        /// <summary>
        /// Kept within 0..1, as Unity clamps it.
        /// </summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Button : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>
        /// The load happens at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Host.LoadScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.activeScene };
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        /// <summary>
        /// Plays the timeline, which here prints its name.
        /// </summary>
        public void Play()
        {
            Debug.Log("Timeline: " + name);
        }
    }
}

// Episode2_Manager imports this namespace and uses nothing from it.
namespace UnityEngine.AI
{
}
