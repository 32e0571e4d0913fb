// Stand-in for UnityEngine.EventSystems (Unity engine): the current EventSystem and whether the pointer is over a UI graphic.
using System.Linq;
using UnityEngine.UI;
using UnityStandIn;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnValidate() { }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        public bool sendNavigationEvents = true;
        public int pixelDragThreshold = 10;
        public GameObject firstSelectedGameObject;
        public GameObject currentSelectedGameObject { get; private set; }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (current == null) current = this;
        }

        protected override void OnDisable()
        {
            if (current == this) current = FindObjectsOfType<EventSystem>().FirstOrDefault(e => e != this && e.isActiveAndEnabled);
            base.OnDisable();
        }

        GameObject pressed;

        /// <summary>
        /// The input module's part: a press (left button or a finger going down) goes to the
        /// topmost graphic under the pointer as PointerDown; the release sends PointerUp, and
        /// PointerClick when it ends on the object that was pressed.
        /// </summary>
        protected virtual void Update()
        {
            if (current != this) return;
            Touch[] touches = Input.touches;
            bool down = Input.GetMouseButtonDown(0) || touches.Any(t => t.phase == TouchPhase.Began);
            bool up = Input.GetMouseButtonUp(0) || touches.Any(t => t.phase == TouchPhase.Ended);
            // One press is tracked, at the first touch's position; Unity's input module handles
            // each touch apart.
            Vector2 point = touches.Length > 0 ? touches[0].position : (Vector2)Input.mousePosition;
            // Drag, enter and exit handlers are never called here, unlike in Unity.
            if (down)
            {
                GameObject hit = RaycastTop(point);
                PointerEventData data = new PointerEventData(this) { position = point, pressPosition = point, pointerPress = hit };
                pressed = Handler<IPointerDownHandler>(hit, h => h.OnPointerDown(data)) ?? Handler<IPointerClickHandler>(hit, null);
            }
            if (up && pressed != null)
            {
                GameObject target = pressed;
                pressed = null;
                PointerEventData data = new PointerEventData(this) { position = point, pointerPress = target, clickCount = 1 };
                Handler<IPointerUpHandler>(target, h => h.OnPointerUp(data));
                GameObject releasedOn = RaycastTop(point);
                if (releasedOn != null && releasedOn.transform.IsChildOf(target.transform)) Handler<IPointerClickHandler>(target, h => h.OnPointerClick(data));
            }
        }

        /// <summary>The graphic drawn last under the point: highest canvas order, then latest in the hierarchy.</summary>
        static GameObject RaycastTop(Vector2 point)
        {
            Graphic top = FindObjectsOfType<Graphic>()
                .Where(g => g.IsRaycastHit(point))
                .OrderBy(g => g.canvas.rootCanvas.sortingOrder)
                .ThenBy(g => g.canvas.sortingOrder)
                .ThenBy(g => HierarchyOrder(g.transform))
                .LastOrDefault();
            return top == null ? null : top.gameObject;
        }

        static string HierarchyOrder(Transform t)
        {
            string path = "";
            for (; t != null; t = t.parent) path = t.GetSiblingIndex().ToString("D4") + "/" + path;
            return path;
        }

        /// <summary>Calls the first handler of that kind from the object up its parents; returns the object that took it.</summary>
        static GameObject Handler<T>(GameObject from, System.Action<T> call) where T : class, IEventSystemHandler
        {
            for (Transform t = from == null ? null : from.transform; t != null; t = t.parent)
            {
                T handler = t.GetComponents<MonoBehaviour>().OfType<T>().FirstOrDefault(h => ((MonoBehaviour)(object)h).isActiveAndEnabled);
                if (handler == null) continue;
                call?.Invoke(handler);
                return t.gameObject;
            }
            return null;
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            // Only stores it; Unity also sends deselect and select events to the old and new
            // objects.
            currentSelectedGameObject = selected;
        }

        public bool IsPointerOverGameObject()
        {
            return IsPointerOverGameObject(-1);
        }

        /// <summary>True when the mouse, or the finger with this id, is on an active graphic that takes raycasts.</summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            Vector2 point = Input.mousePosition;
            if (pointerId >= 0)
            {
                Touch[] touches = Input.touches;
                if (!touches.Any(t => t.fingerId == pointerId)) return false;
                point = touches.First(t => t.fingerId == pointerId).position;
            }
            return FindObjectsOfType<Graphic>().Any(g => g.IsRaycastHit(point));
        }
    }

    public class BaseEventData
    {
        /// <summary>
        /// The event system is dropped, so selectedObject is a plain value; in Unity it goes
        /// through the system's selection.
        /// </summary>
        public BaseEventData(EventSystem eventSystem)
        {
        }

        public GameObject selectedObject { get; set; }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public int pointerId { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerEnter { get; set; }
        public int clickCount { get; set; }
        public InputButton button { get; set; }

        public enum InputButton
        {
            Left,
            Right,
            Middle
        }
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
