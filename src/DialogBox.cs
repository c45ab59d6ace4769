/*
 * Shared dialogue panel: setShow fills the portrait and the text, and OnClick sets isNext for the
 * Plot whose id matches, which clears it after advancing.
 */
using UnityEngine;
using UnityEngine.UI;
public class DialogBox : MonoBehaviour
{
    public Image image;
    public Text Content;
    [HideInInspector]
    public bool isNext;
    [HideInInspector]
    public int id;

    public void OnClick()
    {
        isNext = true;
    }

    public void setShow(Sprite sprite, string str)
    {
        Content.text = str;
        image.sprite = sprite;
    }
}
