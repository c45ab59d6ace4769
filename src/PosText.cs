/*
 * Shows the player's position every frame with its coordinates cast to int, which truncates toward
 * zero, so -3.7 shows as -3.
 */
using UnityEngine;
using UnityEngine.UI;

public class PosText : MonoBehaviour
{
    public Transform player;
    Text text;
    private void Start()
    {
        text = GetComponent<Text>();
    }
    void Update()
    {
        text.text = "坐标:("+ (int)player.position.x + "," + (int)player.position.y + ")";
    }
}
