/*
 * Plays the audio clip through a dedicated AudioSource when this object's Button is clicked.
 */
using UnityEngine;

public class ButtonPlayMusic : MonoBehaviour
{
    //音频组件
    public AudioClip audio;
    //音源组件
    AudioSource audioSource;
    private void Start()
    {
       
        // Without a clip, no AudioSource or listener is added, so the button stays silent.
        if (audio!=null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
            audioSource.playOnAwake = false;
            
            GetComponent<UnityEngine.UI.Button>().onClick.AddListener(Onclick);
        }
    }
    private void Onclick()
    {
        audioSource.clip = audio;
        audioSource.Play();
    }
}
