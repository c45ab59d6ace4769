/*
 * Floating damage text: it rises at speed units per second, fades and shrinks, and is destroyed
 * once more than dleTime seconds have passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class hurtText : MonoBehaviour
{
    [Header("滚动条设置")]
    public float dleTime=1;
    public float timer=1.5f;
    float time;
    public float speed=1.5f;
    Color color;
    void Start()
    {
        color = GetComponent<Text>().color;
    }

    void Update()
    {
        GetComponent<Text>().color = color;
        Scroll();
        if (time > dleTime)
        {
            Destroy(gameObject);
        }
    }

    private void Scroll()
    {
        transform.Translate(Vector3.up * speed * Time.deltaTime);
        time += Time.deltaTime;
        // The font shrinks by one point per frame, so the total shrink depends on the frame rate.
        GetComponent<Text>().fontSize--;
        // Alpha falls evenly, reaching 0 after dleTime seconds.
        color.a -= Time.deltaTime / dleTime;
    }
}
