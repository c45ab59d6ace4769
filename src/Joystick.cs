/*
 * Turns pointer presses and drags on a UI element into a two-axis input, read through Horizontal
 * and Vertical. OnPointerDown and OnDrag measure the pointer's offset from the background's
 * position in units of its half size. They zero one axis if AxisOptions asks, clamp the input
 * through HandleInput and place the handle at that offset. OnPointerUp zeroes the input and
 * recentres the handle.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public enum JoystickType
{
    Fixed, Floating, Dynamic
}
public enum AxisOptions { Both, Horizontal, Vertical }

/// <summary>
/// On-screen stick: the input is the pointer's offset from the background's centre in radii.
/// </summary>
public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float Horizontal { get { return input.x; } }
    public float Vertical { get { return input.y; } }

    public float DeadZone = 0;
    public AxisOptions AxisOptions = AxisOptions.Both;
    [SerializeField] protected RectTransform background;
    [SerializeField] private RectTransform handle;
    private RectTransform baseRect;
    private Vector2 input = Vector2.zero;

    protected virtual void Start()
    {
        baseRect = GetComponent<RectTransform>();
        handle.anchoredPosition = Vector2.zero;
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Example: a 200 by 200 background gives a radius of (100, 100), and a pointer 150 units
        // right of its position gives an input of (1.5, 0).
        Vector2 radius = background.sizeDelta / 2;
        input = (eventData.position - (Vector2)background.position) / radius;
        if (AxisOptions == AxisOptions.Horizontal)
            input.y = 0;
        else if (AxisOptions == AxisOptions.Vertical)
            input.x = 0;
        // Magnitude and direction are taken after the axis is zeroed, so a locked axis counts
        // toward neither the dead zone nor the clamp.
        HandleInput(input.magnitude, input.normalized, radius, null);
        // The handle follows the clamped input, so it stays within the background's half size and
        // sits at centre inside the dead zone. In the example above, (1.5, 0) is cut to (1, 0) and
        // the handle lands at (100, 0).
        handle.anchoredPosition = input * radius;
    }

    /// <summary>
    /// Below the dead zone the input is zero; past 1 it is cut back to length 1.
    /// </summary>
    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude < DeadZone)
            input = Vector2.zero;
        else if (magnitude > 1)
            input = normalised;
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        // Horizontal and Vertical read 0 from release until the next press.
        input = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }

    /// <summary>
    /// Gives the screen point's offset from this element's position, with no scaling for the canvas
    /// or pivot.
    /// </summary>
    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPosition)
    {
        return screenPosition - (Vector2)baseRect.position;
    }
}
