/// <summary>
/// Options for how the joystick is placed and moves on screen.
/// </summary>
public enum JoystickType
{
    Fixed, Floating, Dynamic
}
public enum AxisOptions { Both, Horizontal, Vertical }
