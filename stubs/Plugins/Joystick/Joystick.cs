// Stand-in for Joystick Pack's Joystick (Fenerax Studios): an on-screen stick read from UnityEngine.Input each frame.
using UnityEngine;

/// <summary>
/// A virtual stick on a screen-space canvas. A press (a touch that begins, or the left mouse
/// button going down) inside this object's rectangle grabs it; while the pointer is held the
/// input is (pointer - press point) / (half the rectangle's size), clamped to length 1; when it
/// is released the input is zero. Nothing is drawn.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class Joystick : MonoBehaviour
{
    const int NoFinger = -1;

    Vector2 input = Vector2.zero;
    Vector2 pressPoint;
    bool heldByMouse;
    int heldFingerId = NoFinger;

    public float Horizontal
    {
        get { return input.x; }
    }

    public float Vertical
    {
        get { return input.y; }
    }

    public Vector2 Direction
    {
        get { return new Vector2(Horizontal, Vertical); }
    }

    RectTransform Rect
    {
        get { return transform as RectTransform ?? (RectTransform)gameObject.AddComponent(typeof(RectTransform)); }
    }

    void Update()
    {
        if (heldFingerId != NoFinger)
        {
            FollowFinger();
            return;
        }
        if (heldByMouse)
        {
            FollowMouse();
            return;
        }
        TryGrab();
    }

    void OnDisable()
    {
        Release();
    }

    void TryGrab()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.phase != TouchPhase.Began || !Contains(touch.position)) continue;
            heldFingerId = touch.fingerId;
            Press(touch.position);
            return;
        }
        // A touch also presses the simulated mouse; only a real mouse press (no finger down) grabs here.
        if (Input.touchCount == 0 && Input.GetMouseButtonDown(0))
        {
            Vector2 mouse = Input.mousePosition;
            if (!Contains(mouse)) return;
            heldByMouse = true;
            Press(mouse);
        }
    }

    void FollowFinger()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.fingerId != heldFingerId) continue;
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                Release();
                return;
            }
            Drag(touch.position);
            return;
        }
        Release();
    }

    void FollowMouse()
    {
        if (!Input.GetMouseButton(0))
        {
            Release();
            return;
        }
        Drag(Input.mousePosition);
    }

    bool Contains(Vector2 screenPoint)
    {
        return RectTransformUtility.RectangleContainsScreenPoint(Rect, screenPoint);
    }

    void Press(Vector2 screenPoint)
    {
        pressPoint = screenPoint;
        input = Vector2.zero;
    }

    void Drag(Vector2 screenPoint)
    {
        Vector2 radius = Rect.rect.size / 2f;
        Vector2 offset = screenPoint - pressPoint;
        Vector2 value = new Vector2(radius.x > 0f ? offset.x / radius.x : 0f, radius.y > 0f ? offset.y / radius.y : 0f);
        input = value.magnitude > 1f ? value.normalized : value;
    }

    void Release()
    {
        heldByMouse = false;
        heldFingerId = NoFinger;
        input = Vector2.zero;
    }
}
