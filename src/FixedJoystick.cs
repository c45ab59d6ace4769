/*
 * Uses the base Joystick behaviour unchanged and declares no members of its own.
 */
using UnityEngine;

public class FixedJoystick : Joystick
{
}
