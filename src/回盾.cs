using UnityEngine;

/// <summary>
/// Gives back one shield point each time more than time seconds pass, until Df reaches MaxDf.
/// </summary>
public class 回盾 : MonoBehaviour
{
    public float time;
    private 属性 Sdf;
    private float i = 0;
    // Start is called before the first frame update
    void Start()
    {
        Sdf = GetComponent<属性>();
    }

    // Update is called once per frame
    void Update()
    {
        if(i>time&&Sdf.Df<Sdf.MaxDf)
        {
            Sdf.Df++;
            i = 0;
        }
        // The timer keeps going while the shield is full, so the first point after damage can come
        // straight away.
        i+=Time.deltaTime;
    }
}
