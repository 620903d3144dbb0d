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
        Bullet b3 = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mFirePos.position);
        (b3 as Bullet02).SetDivideCount(1);
        b3.Shot(transform.right * 30);
        b3.RotateX(-90);
    }
}
