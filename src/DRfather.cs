/*
 * Enemy pause flag: Suspend sets it, NoSuspend clears it, and AI polls it every frame.
 */
using UnityEngine;

public class DRfather : MonoBehaviour
{
    public bool suspend;
    public void Suspend()
    {
        suspend = true;
    }
    public void NoSuspend()
    {
        suspend = false;
    }


}
