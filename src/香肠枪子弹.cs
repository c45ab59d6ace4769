/*
 * Bullet that destroys itself on hitting 地面, 树木 or 敌人 objects. Enemies lose XH's damage, and trees
 * lose the absolute difference between that damage and their Df.
 */
using Unity.Mathematics;
using UnityEngine;

public class 香肠枪子弹 : MonoBehaviour
{
    public 武器 XH;
    public 属性 man;
    private void OnCollisionEnter2D(Collision2D collider)
    {
        if (collider.gameObject.CompareTag("地面") || collider.gameObject.CompareTag("树木"))
        {
            Destroy(this.gameObject);
        }
        if (collider.gameObject.CompareTag("敌人"))
        {
            collider.gameObject.GetComponent<Attack>().Hp -= XH.武器伤害;
            Destroy(this.gameObject);
        }
        // Destroy takes effect only at the end of the frame, so this tree check still runs after
        // the first branch. Damage 5 against Df 8 removes 3 Hp.
        if (collider.gameObject.CompareTag("树木"))
        {
            try {
                collider.gameObject.GetComponent<Tree>().Hp -= math.abs(XH.武器伤害 - collider.gameObject.GetComponent<Tree>().Df);
            } catch {
                if (collider.gameObject.GetComponent<Tree>()) {
                    print(GetComponent<武器>().武器伤害-collider.gameObject.GetComponent<Tree>().Df);
                } else {
                    print("没有");
                }
            }
        }
    }
}
