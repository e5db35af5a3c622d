// Stand-in for the Unity engine: UI components, scene management, the event system and events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0f, 0f, 0f, 1f);
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        /// <summary>
        /// In this stub this looks up the Image on the same object; Unity's returns the button's
        /// target graphic cast to Image, which may sit on another object.
        /// </summary>
        public Image image => GetComponent<Image>();
    }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        // The scene changes at the end of the frame.
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;

        public static AsyncOperation LoadSceneAsync(string sceneName) => Host.loading = new AsyncOperation { scene = sceneName };

        public static Scene GetActiveScene() => new Scene();
    }

    public struct Scene
    {
        public GameObject[] GetRootGameObjects() => Host.roots.Where(t => !t.destroyed).Select(t => t.gameObject).ToArray();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        public GameObject currentSelectedGameObject { get; internal set; }
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    // Its listeners stand for the calls wired in the inspector: Instantiate copies them with the object.
    [Serializable]
    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToList()) call();
        }
    }
}
