// Stand-in for Unity's UI, events, pointer handlers and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;

        internal override string Show()
        {
            return "sprite " + (sprite ? sprite.name : "none");
        }
    }

    public class Text : Component
    {
        public string text = "";

        internal override string Show()
        {
            return "text \"" + text + "\"";
        }
    }

    public class Button : Behaviour, IPointerClickHandler
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            // Checks only interactable; Unity's Button also ignores clicks while the component is
            // disabled or its object inactive.
            if (interactable)
            {
                onClick.Invoke();
            }
        }

        internal override string Show()
        {
            return interactable ? "interactable" : "not interactable";
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        internal UnityAction[] persistentCalls = new UnityAction[0];
        [NonSerialized] List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in persistentCalls.Concat(listeners).ToList())
            {
                call();
            }
        }
    }
}

namespace UnityEditor.Events
{
    public static class UnityEventTools
    {
        public static void AddPersistentListener(UnityEvent unityEvent, UnityAction call)
        {
            unityEvent.persistentCalls = unityEvent.persistentCalls.Append(call).ToArray();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Vector2 pressPosition;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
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
        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.scene };
        }

        public static void LoadScene(string sceneName)
        {
            Host.pendingScene = sceneName;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            // Loads like LoadScene and returns nothing; Unity's version returns an AsyncOperation.
            LoadScene(sceneName);
        }
    }
}
