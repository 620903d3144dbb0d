/*
 * Each attack fires one bullet along the right axis at speed 30. Unlike the other characters, it
 * does not call RotateX.
 */
using UnityEngine;

public class Character04 : Character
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
        BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mFirePos.position)
            .Shot(transform.right * 30);
    }
}
