/*
 * Sends a Refresh message to game on click, such as the shop's restock in ProductManager.
 */
using UnityEngine;

public class ReBuy : MonoBehaviour
{
    public GameObject game;
    private void Start()
    {
        gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(SendRe);
    }
    void SendRe()
    {
        game.SendMessage("Refresh");
    }
}
