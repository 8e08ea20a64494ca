// Stand-in for Unity's UI (UnityEngine.UI), scene management, event system and TextMesh Pro:
// plain components that hold what the scripts set; nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }
    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }
    public class Image : Graphic
    {
        public Sprite sprite;
    }
    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // As in Unity, the scene changes at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        static EventSystem currentSystem;
        public static EventSystem current
        {
            get => currentSystem ??= new EventSystem();
            set => currentSystem = value;
        }
        public GameObject currentSelectedGameObject;
    }
}

namespace TMPro
{
    public class TMP_InputField : Behaviour
    {
        public string text = "";
        public bool isFocused { get; private set; }
        public void Select() { isFocused = true; }
    }
}
