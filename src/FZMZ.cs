/*
 * Turns the weapon holder toward an enemy inside its trigger. OnTriggerStay2D keeps the enemy with
 * the highest sibling index under 敌人父对象. Update turns that index into the target point y, or one
 * unit to the right when none is held. FixedUpdate rotates about z toward y and clears the choice.
 * Attack switches isAttack on the first child's ranged weapon, or on its melee weapon when no
 * ranged one is there.
 */
using UnityEngine;

public class FZMZ : MonoBehaviour
{
    private int thisEnemy=-1;
    public Vector3 y;
    private void OnTriggerStay2D(Collider2D collision)
    {
        // Sibling indexes change when enemies are destroyed, so the target is picked again after
        // each physics step; Update clears one past the end.
        if (collision.CompareTag("敌人") && collision.transform.GetSiblingIndex() > thisEnemy)
        {
            thisEnemy= collision.transform.GetSiblingIndex();
        }
        
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving clears the choice only when the leaving object has the same sibling index.
        if (collision.transform.GetSiblingIndex()==thisEnemy)
        {
            thisEnemy = -1;
        }
    }
    private void Update()
    {
        if (thisEnemy >= GameObject.Find("敌人父对象").transform.childCount) thisEnemy = -1;
        if (thisEnemy < 0)//待机
        {
            y = new Vector3(transform.position.x + 1, transform.position.y, 0);
        }
        else//索敌
        {
            y = GameObject.Find("敌人父对象").transform.GetChild(thisEnemy).position;
        }
    }
    private void FixedUpdate()
    {
       
        Vector2 direction = y - transform.position;//敌人坐标-自己坐标
        // Atan2 of the offset gives degrees: an offset of (1,1) gives 45°, and the idle target
        // (1,0) gives 0°.
        var angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;//转角
        transform.localEulerAngles = new Vector3(0f, 0f, angle);//局部欧拉角
        thisEnemy = -1;

        

    }
    public void Attack(bool isok)
    {
        if(transform.GetChild(0).GetComponent<常规远程武器>())
        {
            if (isok)
            {
                transform.GetChild(0).GetComponent<常规远程武器>().isAttack = true;

            }
            else
            {
                transform.GetChild(0).GetComponent<常规远程武器>().isAttack = false;

            }
        }
        else
        {
            if (isok)
            {
                transform.GetChild(0).GetComponent<常规近战武器>().isAttack = true;

            }
            else
            {
                transform.GetChild(0).GetComponent<常规近战武器>().isAttack = false;

            }
        }


    }
}
