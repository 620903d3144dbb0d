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
        var b0 = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mFirePos.position);
            b0.Shot(transform.right * 30);
            b0.RotateX();
    }
}
