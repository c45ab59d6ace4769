/*
 * Loads scenes through an intermediate "Loding" scene that shows a progress bar. OnBtnClick saves
 * PlayerPrefs, keeps the target name in the static field next so it outlives the scene change, and
 * opens Loding. There, Start begins loading next with activation held back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Goloding : MonoBehaviour
{
    [Header("UI")]
    public Image image;
    public Text text;
    private static string next;
    private AsyncOperation Async;
    private float tempPro;
    void Start()
    {
        tempPro = 0;
        //获取当前场景名称
        if (SceneManager.GetActiveScene().name == "Loding")
        {
            Async = SceneManager.LoadSceneAsync(next);
            Async.allowSceneActivation = false;
        }
    }
    public void OnBtnClick(string Next)
    {
        PlayerPrefs.Save();

        next = Next;
        //加载过渡界面
        SceneManager.LoadSceneAsync("Loding");
    }
    void Update()
    {
        if (image && text)
        {
            tempPro = Mathf.Lerp(tempPro, Async.progress, Time.deltaTime);
            // A held load reports progress only up to 0.9, so dividing by 0.9 rescales it to
            // 0–100%: a value of 0.45 shows as 50%.
            text.text = (int)(tempPro / 9 * 10 * 100) + "%";
            image.fillAmount = tempPro / 9 * 10;
            // Reaching 99% ends the wait and lets the loaded scene activate.
            if ((int)(tempPro / 9 * 10*100) == 99)
            {
                tempPro = 0.9f;
                text.text = (int)(tempPro / 9 * 10 * 100) + "%";
                image.fillAmount = tempPro / 9 * 10 * 100;
                Async.allowSceneActivation = true;

            }
        }
    }
}
