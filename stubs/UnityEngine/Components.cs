// Stands in for the engine: the built-in components and the UI, event and scene types that the
// scripts use. Not the engine itself.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A blank placeholder sprite that carries its size.
    /// </summary>
    public class Sprite : Object
    {
        public Vector2 size;
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public int sortingOrder;

        public Bounds bounds
        {
            get { return new Bounds { center = transform.position, size = sprite.size }; }
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color;
    }

    public class LayoutElement : Behaviour
    {
        public float preferredWidth;
        public float preferredHeight;
        public float flexibleWidth;
        public float flexibleHeight;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [System.Serializable]
    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            listeners.ForEach(call => call());
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Unloads every object of the scene before the host builds the next one.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject gameObject in GameObject.scene.ToArray())
            {
                Object.Destroy(gameObject);
            }
        }
    }
}
