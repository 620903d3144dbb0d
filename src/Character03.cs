/*
 * Fires one splitting bullet per knife with one division allowed, so it branches once on its first
 * active balloon. The cast to Bullet02 requires the template's bullet Type to be 2.
 */
using UnityEngine;

public class Character03 : Character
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
        Bullet bullet = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mFirePos.position);
        (bullet as Bullet02).SetDivideCount(1);
        bullet.Shot(transform.right * 30);
        bullet.RotateX(-90);
    }
}
