/*
 * Each frame this places the object at GPSobg's x and y, with z fixed at -10.
 */
using UnityEngine;

public class GPS : MonoBehaviour
{
    public Transform GPSobg;
    private void Update()
    {
        transform.position = new Vector3(GPSobg.position.x, GPSobg.position.y, -10f);
    }
}
