/*
 * Show spawns a child copy of the game prefab whose Text shows the damage, so 12 is shown as
 * "-12".
 */
using UnityEngine;
using UnityEngine.UI;

public class hurtCanves : MonoBehaviour
{
    public GameObject game;
    void Show(int hp)
    {
        GameObject hurt=Instantiate(game, transform);
        hurt.transform.SetParent(transform);
        hurt.GetComponent<Text>().text = "-"+hp.ToString();
    }
}
