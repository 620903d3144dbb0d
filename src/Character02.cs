/*
 * Each attack fires a fan: one straight bullet plus a symmetric spread whose angles depend on
 * level. That is 2 extra below level 3, 4 from level 3 and 6 from level 5, each rotated about the
 * character's forward axis.
 */
using UnityEngine;

public class Character02 : Character
{
    private float[] Lv1Angle = new float[] { 15, -15 };
    private float[] Lv3Angle = new float[] { 20, 10, -10, -20 };
    private float[] Lv5Angle = new float[] { 30, 20, 10, -10, -20, -30 };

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
        float flySpeed = 30;  // 保证飞出去的速度一致
        Vector3 v = transform.right;
        Bullet b0 = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mFirePos.position);
        b0.Shot(transform.right * flySpeed);
        b0.RotateX();
       
        if (mLevel >= 5)
        {
            for (int i = 0; i < Lv5Angle.Length; i++)
            {
                Bullet b = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mFirePos.position);
                // The visual tilt is about world forward, while the velocity below turns about the
                // character's own forward axis.
                b.transform.rotation = Quaternion.AngleAxis(Lv5Angle[i], Vector3.forward);
                // Dividing by cos(angle) keeps each side bullet's speed along the right axis at
                // flySpeed. At 30° the speed is 30/0.866 ≈ 34.6, of which 30 is along right, so
                // the fan advances level with the centre bullet.
                b.Shot(GetRotatedVector(v, Lv5Angle[i]) * flySpeed / Mathf.Cos(Mathf.Deg2Rad * Mathf.Abs(Lv5Angle[i])));
                b.RotateX();
            }
        }
        else if (mLevel >= 3)
        {
            for (int i = 0; i < Lv3Angle.Length; i++)
            {
                Bullet b = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mFirePos.position);
                b.transform.rotation = Quaternion.AngleAxis(Lv3Angle[i], Vector3.forward);
                b.Shot(GetRotatedVector(v, Lv3Angle[i]) * flySpeed / Mathf.Cos(Mathf.Deg2Rad * Mathf.Abs(Lv3Angle[i])));
                b.RotateX();
            }
        }
        else
        {
            for (int i = 0; i < Lv1Angle.Length; i++)
            {
                Bullet b = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mFirePos.position);
                b.transform.rotation = Quaternion.AngleAxis(Lv1Angle[i], Vector3.forward);
                b.Shot(GetRotatedVector(v, Lv1Angle[i]) * flySpeed / Mathf.Cos(Mathf.Deg2Rad * Mathf.Abs(Lv1Angle[i])));
                b.RotateX();
            }
        }
    }

    private Vector3 GetRotatedVector(Vector3 vector, float angle)
    {
        // Rotates vector by angle degrees about the character's own forward axis.
        return Quaternion.AngleAxis(angle, transform.forward) * vector;
    }
}
