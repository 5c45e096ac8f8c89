// Stand-in for the Unity engine (not Unity) and TextMeshPro: the UI, Audio, AI and SceneManagement parts
// that the game's scripts call, written from those calls.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1;

        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        /// <summary>
        /// A plain field: Unity's Slider clamps value to its min and max, 0 to 1 by default, and
        /// fires onValueChanged. Neither happens here.
        /// </summary>
        public float value;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer
    {
        public readonly Dictionary<string, float> exposedParameters = new Dictionary<string, float>();

        public bool GetFloat(string name, out float value) => exposedParameters.TryGetValue(name, out value);

        public bool SetFloat(string name, float value)
        {
            if (!exposedParameters.ContainsKey(name))
            {
                return false;
            }
            exposedParameters[name] = value;
            return true;
        }
    }
}

namespace UnityEngine.AI
{
    // No navmesh: each frame the agent walks its object straight toward the destination.
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (destination == null)
            {
                return;
            }
            var way = destination.Value - transform.position;
            var step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? destination.Value : transform.position + way * (step / way.magnitude);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation { scene = sceneBuildIndex };
            StandIn.loading.Add(operation);
            return operation;
        }
    }
}
