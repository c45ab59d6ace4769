/*
 * Chases the player when it enters a rectangle around this enemy, unless the shared enemy pause
 * flag is set. The player and the flag are looked up by object name on every frame, and the
 * Rigidbody2D fetched in Start does the moving.
 */
using UnityEngine;


public class AI : MonoBehaviour
{
    [Header("基础设置")]
    public float RunSpeed;
    public bool hasAnim;
    [Header("视野设置")]
    public float eyeLeft = 5;
    public float eyeRight = 5 ;
    public float eyeUp = 5 ;
    public float eyeDown = 5;
    [Header("是否暂停")]
    public bool issuspend;
    private Vector2 playerPos;
    private Vector2 MoveMent;
    private Rigidbody2D rg;
    private Vector2 MyPos;
    // Start is called before the first frame update
    void Start()
    {
        rg = gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        playerPos = GameObject.Find("人物_0").transform.position;
        MyPos = transform.position;
        issuspend= GameObject.Find("敌人父对象").GetComponent<DRfather>().suspend;
        // The bounds are strict. At (0,0) with all four ranges 5, a player at (4,-3) is chased but
        // one at (5,0) is not. MoveTowards moves at most RunSpeed·deltaTime per frame and never
        // past the player.
        if (!issuspend && playerPos.x > MyPos.x - eyeLeft && playerPos.x < MyPos.x + eyeRight && playerPos.y > MyPos.y - eyeDown && playerPos.y < MyPos.y + eyeUp)
        {
            //移动
            rg.MovePosition(Vector2.MoveTowards(MyPos, playerPos, RunSpeed * Time.deltaTime));
            //偏移摄像
            if(MyPos.x > playerPos.x)//人物在左侧
            {
                gameObject.GetComponent<SpriteRenderer>().flipX = true;//摄像翻转
            }
            else//人物右侧
            {
                gameObject.GetComponent<SpriteRenderer>().flipX = false;//摄像翻转
            }
        }
    }
}
