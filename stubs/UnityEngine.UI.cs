// Stand-in for the Unity engine's UI label, pointer events and scene loading.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>What the engine's event system hands to a pointer handler.</summary>
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Records which scene was asked for; no scene files are loaded.</summary>
    public static class SceneManager
    {
        public static string requested;

        public static void LoadScene(string sceneName)
        {
            requested = sceneName;
            Debug.Log("Loading scene " + sceneName);
        }
    }
}
