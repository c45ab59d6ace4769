using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A Joystick whose joystickType picks the Fixed, Floating or Dynamic behaviour.
/// </summary>
public class VariableJoystick : Joystick
{
    public float MoveThreshold = 1;
    public JoystickType joystickType = JoystickType.Fixed;

    protected override void Start()
    {
        base.Start();
        background.gameObject.SetActive(joystickType == JoystickType.Fixed);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (joystickType != JoystickType.Fixed)
        {
            background.anchoredPosition = ScreenPointToAnchoredPosition(eventData.position);
            background.gameObject.SetActive(true);
        }
        base.OnPointerDown(eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (joystickType != JoystickType.Fixed)
            background.gameObject.SetActive(false);
        base.OnPointerUp(eventData);
    }

    protected override void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (joystickType == JoystickType.Dynamic && magnitude > MoveThreshold)
            background.anchoredPosition += normalised * (magnitude - MoveThreshold) * radius;
        base.HandleInput(magnitude, normalised, radius, cam);
    }
}
