/*
 * Loads sceneName synchronously when clicked. The listener is added only if a Button is present,
 * and OnClick is public so other callers can use it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OpenGame : MonoBehaviour
{
    public string sceneName;
    Button button;
    private void Start()
    {
        if (GetComponent<Button>())
        {
            GetComponent<Button>().onClick.AddListener(OnClick);
        }
    }
    public void OnClick()
    {
        SceneManager.LoadScene(sceneName);
    }  
}
