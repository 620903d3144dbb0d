/*
 * Each attack that finds a knife, outside the win show, fires one bullet straight along the right
 * axis at speed 30.
 */
using UnityEngine;

public class Character05 : Character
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
        var bullet = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mFirePos.position);
            bullet.Shot(transform.right * 30);
            bullet.RotateX();
    }
}
