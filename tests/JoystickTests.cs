/*
 * Tests the three joystick kinds in a scene holding only the stick, built by Stick, with pointer
 * events sent through Do.
 */
using UnityEngine;
using Xunit;

public class JoystickTests : Play
{
    static T Stick<T>() where T : Joystick, new()
    {
        T stick = null;
        Engine.Scenes["Stick"] = () => stick = Scenes.Stick<T>(null);
        Engine.LoadNow("Stick");
        Engine.Frame();
        return stick;
    }

    static Vector2 Background => Find("Joystick/Background").GetComponent<RectTransform>().anchoredPosition;

    [Fact]
    public void InputHasADeadZoneIsCutAtOneAndKeepsOneAxis()
    {
        FixedJoystick stick = Stick<FixedJoystick>();
        stick.DeadZone = 0.5f;
        // The numbers fit a stick centred at x 150 with a radius of 100: 190 gives 0.4, inside the
        // 0.5 dead zone, 220 gives 0.7, and 350 is cut to 1.
        Do("down Joystick 190 150");
        Assert.Equal(0, stick.Horizontal);
        Do("drag Joystick 220 150");
        Assert.Equal(0.7f, stick.Horizontal, 3);
        Do("drag Joystick 350 150");
        Assert.Equal(1, stick.Horizontal, 3);
        stick.AxisOptions = AxisOptions.Vertical;
        Do("drag Joystick 250 250");
        Assert.Equal(0, stick.Horizontal);
        Assert.Equal(1, stick.Vertical, 3);
        Do("up Joystick 250 250");
        Assert.Equal(0, stick.Vertical);
    }

    [Fact]
    public void DynamicDragsItsBackgroundPastTheThreshold()
    {
        DynamicJoystick stick = Stick<DynamicJoystick>();
        // Dragging 120 units, 20 past the 100 radius, pulls the background 20 along.
        Do("down Joystick 150 150", "drag Joystick 270 150");
        Assert.Equal(20, Background.x, 3);
        Assert.Equal(1, stick.Horizontal, 3);
    }

    [Fact]
    public void FloatingShowsItsBackgroundOnlyWhilePressed()
    {
        Stick<FloatingJoystick>();
        Assert.Null(Find("Joystick/Background"));
        Do("down Joystick 180 120");
        Assert.Equal(30, Background.x, 3);
        Assert.Equal(-30, Background.y, 3);
        Do("up Joystick 180 120");
        Assert.Null(Find("Joystick/Background"));
    }
}
