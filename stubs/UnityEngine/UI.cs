// A plain stand-in for the Unity engine's UI (the engine is not rebuilt): the UI components that
// the game's scripts read and write, with no drawing.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call) => calls.Add(call);

            /// <summary>Calls each listener; an exception goes to the player log, as the engine logs it.</summary>
            public void Invoke()
            {
                foreach (Action call in calls.ToArray())
                {
                    try
                    {
                        call();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }

            internal ButtonClickedEvent Copy(Func<Action, Action> remap)
            {
                ButtonClickedEvent copy = new ButtonClickedEvent();
                foreach (Action call in calls)
                    copy.calls.Add(remap(call));
                return copy;
            }
        }
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
        public int characterLimit;
    }

    public class GridLayoutGroup : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>At the end of the frame, destroys what DontDestroyOnLoad does not keep and builds the scene.</summary>
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        /// <summary>Whether the pointer is over a UI element; fed by the host.</summary>
        public bool pointerOverUI;

        public bool IsPointerOverGameObject() => pointerOverUI;
        public bool IsPointerOverGameObject(int pointerId) => pointerOverUI;
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}
