/*
 * Image carousel that steps through sprites with the left and right buttons, starting at index 0
 * and stopping at either end instead of wrapping.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Kryptongold : MonoBehaviour
{
    public Button leftButton;
    public Button rightButton;
    public Image image;
    int num;
    public List<Sprite> sprites;

    void Start()
    {
        // An empty sprites list makes this index throw.
        image.sprite = sprites[num];
        leftButton.onClick.AddListener(left);
        rightButton.onClick.AddListener(right);
    }

    void left()
    {
        if (num != 0)
        {
            num--;
            image.sprite = sprites[num];
        }
    }

    void right()
    {
        if (num != sprites.Count - 1)
        {
            num++;
            image.sprite = sprites[num];
        }
    }
}
