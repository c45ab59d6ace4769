/*
 * Swings the weapon this script is on when isAttack is set and the timer i has passed the 武器 CD. A
 * swing snaps forward by MaxAngles, then turns back at Speed degrees per second until the total
 * turned passes MaxAngles minus MinAngles. It then copies the parent's rotation. During a swing
 * the attack sprite may be shown, and trigger contacts damage enemies and trees.
 */
using UnityEngine;

public class 常规近战武器 : MonoBehaviour
{
    bool isStart;
    public float Speed = 5f;
    float DiffAngles;
    [Header("角度设置")]
    public float MaxAngles = 60;
    public float MinAngles = -10;
    Sprite MySpr;
    public float Yrotate;
    GameObject father;
    float i;
    AudioSource audioSource;
    public bool isAttack;

    private void Start()
    {
        father = this.transform.parent.gameObject;
        DiffAngles = MaxAngles - MinAngles;
        // Starting i at CD lets the first swing begin a frame later, since the check needs i
        // strictly above CD.
        i = this.GetComponent<武器>().CD;
        audioSource=this.gameObject.AddComponent<AudioSource>();
        audioSource.playOnAwake = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isAttack && isStart==false&&i>GetComponent<武器>().CD)
        {
            isStart = true;
            i = 0f;
            this.transform.Rotate(new Vector3(0, 0, MaxAngles));
            if (GetComponent<武器>().audioClip!=null)
            {
                audioSource.clip=GetComponent<武器>().audioClip;
                audioSource.Play();
            }
        }
        // With MaxAngles 60 and MinAngles -10, DiffAngles is 70. After the +60 snap the blade
        // turns back 70 degrees and ends 10 degrees past its rest. At Speed 5 that takes 14
        // seconds of frame time.
        if (Yrotate > DiffAngles)
        {
            isStart = false;
            if (GetComponent<武器>().hasAttackAnimation) {
                GetComponent<SpriteRenderer>().sprite = MySpr;
            }
            Yrotate = 0;
            this.transform.rotation = father.transform.rotation;
        }
        if (isStart)
        {
            // The sprite shown before the attack sprite is kept in MySpr, so the end-of-swing step
            // can restore it.
            if (GetComponent<SpriteRenderer>().sprite != GetComponent<武器>().AttackAnimation)
                MySpr=GetComponent<SpriteRenderer>().sprite;
            if (GetComponent<武器>().hasAttackAnimation) {
                GetComponent<SpriteRenderer>().sprite = GetComponent<武器>().AttackAnimation;
            }
            this.transform.Rotate(0,0,-Time.deltaTime * Speed);
            Yrotate += Time.deltaTime * Speed;
        }
        i += Time.deltaTime;
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (isStart)
        {
            if (collision.CompareTag("敌人"))
            {
                collision.GetComponent<Attack>().Hp -= GetComponent<武器>().武器伤害;
                // OnTriggerStay2D runs on each physics step of contact, so damage repeats while
                // the swing overlaps. Each hit also resets i, which pushes the next swing back.
                i = 0;
            }
            if (collision.CompareTag("树木")) {
                // Trees take the weapon damage less their Df: damage 10 against Df 3 removes 7 Hp.
                collision.GetComponent<Tree>().Hp -= (GetComponent<武器>().武器伤害-collision.GetComponent<Tree>().Df);
                i = 0;
            }
        }
    }
}
