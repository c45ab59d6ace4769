/*
 * Fires a projectile when isAttack is set, the timer i has passed the 武器 CD and man has at least
 * 消耗能量 Mp. Each shot takes that Mp and resets i. It spawns ZD at ZDFSD with this weapon's
 * rotation, pushes it along ZDFSD.right and parents it under 子弹父对象.
 */
using UnityEngine;

public class 常规远程武器 : MonoBehaviour
{
    public bool isFS;
    public float Speed = 5;
    public Transform ZDFSD;
    public GameObject ZD;
    public bool isAttack;
    public 属性 man;
    AudioSource audioSource;
    Vector3 MousePos;
    武器 wq;
    float i;
    Vector3 m;
    // Start is called before the first frame update
    void Start()
    {
        wq = GetComponent<武器>();

        audioSource = this.gameObject.AddComponent<AudioSource>();
        audioSource.playOnAwake = false;

        m=this.transform.parent.GetComponent<FZMZ>().y;
    }

    // Update is called once per frame
    void Update()
    {
        // i starts at 0, so the first shot waits out one CD. With 10 Mp and a cost of 4, two shots
        // fire and 2 Mp remains.
        if (i > wq.CD && man.Mp>=wq.消耗能量 &&isAttack)
        {
            if (GetComponent<武器>().audioClip != null)
            {
                audioSource.clip = GetComponent<武器>().audioClip;
                audioSource.Play();
            }
            i = 0;
            man.Mp -= wq.消耗能量;
            GameObject ds = Instantiate(ZD, ZDFSD.position, transform.rotation);
            // The impulse changes the bullet's velocity by Speed divided by its Rigidbody2D mass.
            ds.GetComponent<Rigidbody2D>().AddForce(ZDFSD.right * Speed, ForceMode2D.Impulse);
            ds.transform.SetParent(GameObject.Find("子弹父对象").transform);
        }
        i += Time.deltaTime;
    }
}
