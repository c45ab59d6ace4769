/*
 * Gives an enemy health, contact damage and a drop. While it touches an object tagged 人物, a hit
 * lands once the timer i passes cd. Update advances that timer, clears the attack animation after
 * 0.3 s, reports Hp changes to the first child, and on death drops loot, adds one to the player's
 * Dice and destroys itself.
 */
using UnityEngine;

public class Attack : MonoBehaviour
{
    [Header("基础设置")]
    public int Hp = 1;
    public int JGzT = 90;
    [Header("爆装备设置")]
    public GameObject NLS;
    //单次技能冷却
    public float cd;
    public int att = 2;

    private 属性 man;
    public UnityEngine.UI.Text SHXS;
    private int byxl;
    private float i;
    private AI aI;
    private Bwq bwq;
    private void OnCollisionStay2D(Collision2D collision)
    {

        if (collision.gameObject.CompareTag("人物") && i > cd)//粘贴需满足一定的时间
        {
            i = 0;
            if (aI.hasAnim)
            {
                gameObject.GetComponent<Animator>().SetBool("IsAttack", true);
            }
            // Defence absorbs the hit first. att 2 against Df 1 takes 1 Hp and leaves Df 0;
            // against Df 3 only Df drops, to 1; when the two are equal, Df is emptied and Hp is
            // spared.
            if(man.Df < att)
            {
                man.Hp -= att - man.Df;
                man.Df = 0;
            }
            else
            {
                man.Df -= att ;
            }
        }

    }
    private void Start()
    {
        byxl = Hp;
        bwq = GetComponent<Bwq>();
        man = GameObject.Find("人物_0").GetComponent<属性>();
        aI = GetComponent<AI>();
    }

    private void Update()
    {
        i += Time.deltaTime;
        if (Hp <= 0)
        {
            B();
            man.Dice++;
            Destroy(this.gameObject);
        }
        if (i >= 0.3f && aI.hasAnim)
        {
            gameObject.GetComponent<Animator>().SetBool("IsAttack", false);
        }
        // byxl is the Hp last shown, so the child's Show receives the damage taken since then.
        if (Hp != byxl)
        {
            transform.GetChild(0).gameObject.SendMessage("Show",byxl-Hp);
            byxl = Hp;
        }
    }
    private void B()//爆物品
    {
        // Range(0,100) yields 0–99, so 70 of the 100 values drop the item.
        if (Random.Range(0, 100) < 70)//70几率爆内力石
        {
            GameObject B = Instantiate(NLS, transform.position, transform.rotation);//掉落装备
            B.GetComponent<LvRock>().bag = GameObject.Find("GameManner").GetComponent<GameManager>().bag;
        }

    }

}
