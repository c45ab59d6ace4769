using UnityEngine;
using UnityEngine.UI;
public class BGMusic : MonoBehaviour
{
    /// <summary>
    /// 音量控制组件
    /// </summary>
    public Slider slider;
    /// <summary>
    /// 音源组件
    /// </summary>
    public AudioSource music; 
    /// <summary>
    /// The slider runs from 0 to 100 and AudioSource.volume from 0 to 1, so 50 becomes 0.5.
    /// </summary>
    private void Update()
    {
        music.volume =slider.value/100;
    }
}
