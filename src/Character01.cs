/*
 * Each Attack with a knife left, outside the win show, costs a knife and ability and fires one
 * bullet along the right axis at speed 30.
 */
using UnityEngine;

public class Character01 : Character
{
    public override void Attack()
    {
        if (mKnifeCount > 0)
        {
            if (mWinShow) return;
            base.Attack();
            ReduceKnife();
            AddBullet();
        }
    }

    private void AddBullet()
    {
        Bullet b = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mFirePos.position);
        b.Shot(transform.right * 30);
        b.RotateX();
    }
}
