/*
 * Each attack fires one bullet along the right axis at speed 30, flagged recyclable at random with
 * a chance that grows with level.
 */
using System;
using UnityEngine;

public class Character06 : Character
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
        // The chance is 20% below level 3, 30% at level 3–4 and 50% from level 5.
        float recyclePer = mLevel >= 5 ? 0.5f : mLevel >= 3 ? 0.3f : 0.2f;
        bool isRecycle = UnityEngine.Random.Range(0f, 1f) <= recyclePer;

        var bullet = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mFirePos.position);
        bullet.SetRecyclable(isRecycle);

        bullet.Shot(transform.right * 30);
        bullet.RotateX();
    }
}
