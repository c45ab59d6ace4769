/*
 * Update reads the joystick axes and flips the sprite to face left when x is negative. FixedUpdate
 * then moves the 2D rigidbody by that input times Speed, but only while canMove is true.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
    public float Speed = 5;   //速度
    public bool canMove = true;  //可移动

    public Rigidbody2D rb;
    public bool isFlip;

    private Vector2 MoveMent;   //获取前左右输入

    public Joystick joystick;

    private void Update()
    {
        var sprite = this.gameObject.GetComponent<SpriteRenderer>();

        MoveMent.x = joystick.Horizontal;
        MoveMent.y = joystick.Vertical;

        // An x of exactly zero unflips the sprite, so releasing the stick turns it back to face
        // right.
        if (MoveMent.x < 0)
        {
            sprite.flipX = true;
        }
        else
            sprite.flipX = false;
    }

    private void FixedUpdate()
    {
        //移动
        if (canMove)
            rb.MovePosition(rb.position + MoveMent * Speed * Time.fixedDeltaTime);
    }
}
