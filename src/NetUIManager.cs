/*
 * Switches between the create-room and join-room panels. Each click steps the map size by 50 and
 * the slider fill by 0.25, then shows the new size in text.
 */
using UnityEngine;
using UnityEngine.UI;

public class NetUIManager : MonoBehaviour
{
    public GameObject CreatRoomUI;
    public GameObject JoionRoomUI;

    public Image MapSizeSlider;
    private int MapSize = 100;

    
    public void SliderClider(bool isAdd)
    {
        if (isAdd)
        {
            MapSizeSlider.fillAmount += 0.25f;
            MapSize += 50;
        }
        else
        {
            MapSizeSlider.fillAmount -= 0.25f;
            MapSize -= 50;
        }
        // The text is the second child of the image's parent; for example, 100 becomes 150 after
        // one add.
        MapSizeSlider.transform.parent.GetChild(1).GetComponent<Text>().text = MapSize.ToString();
    }
    public void ShowCreateUI()
    {
        JoionRoomUI.SetActive(false);
        CreatRoomUI.SetActive(true);
    }
    public void ShowJoionUI()
    {
        CreatRoomUI.SetActive(false);
        JoionRoomUI.SetActive(true);
    }
}
