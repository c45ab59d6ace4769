/*
 * Only declares fields; with no methods it has no behaviour.
 */
using UnityEngine;

public class Sun : MonoBehaviour
{
    private float i;
    public float time = 5;
    private bool isW;
}
