/*
 * A splitting projectile that Shot launches with an instant velocity and a three-second
 * self-destruct. Each physics step it casts a ray as long as its next move and handles every
 * balloon and action board on that path. Hitting an active balloon spends one inherited hit and
 * damages the balloon. While divide count remains, the hit also spawns child bullets at the
 * balloon that inherit the already-decremented count, so splitting ends when the count reaches
 * zero. Hitting a board parks the bullet on the board, hides it and cancels the pending
 * self-destruct.
 */
using System;
using UnityEngine;

public class Bullet02 : Bullet 
{
    /// <summary>
    /// Number of further splits left. Children receive the value after this bullet decrements it,
    /// so a count of 1 gives exactly one generation of splits.
    /// </summary>
    private int mDivideCount;

    public override void Shot(Vector3 dir)
    {
        base.Shot(dir);
        mRigidbody.AddForce(dir, ForceMode.VelocityChange);
        // The timer is keyed by the method name string, and CancelInvoke in CheckHit uses the same
        // name, so renaming DelayDestroy breaks both.
        Invoke("DelayDestroy", 3);
    }

    private void DelayDestroy()
    {
        Destroy(gameObject);
    }

    public void SetDivideCount(int count)
    {
        mDivideCount = count;
    }

    void FixedUpdate()
    {
        if (IsFly)
        {
            // The ray covers one fixed step of travel, so hits are found just before the body
            // moves past them: at speed 30 with a 0.02 s step it casts 0.6 units.
            float dis = mRigidbody.velocity.magnitude * Time.fixedDeltaTime;
            Vector3 dir = mRigidbody.velocity.normalized;
            RaycastHit[] hits = Physics.RaycastAll(transform.position, dir, dis, LayerMask.GetMask("ActionBoard", "Balloon"));
            foreach(RaycastHit hit in hits)
            {
                CheckHit(hit);
            }
        }
    }

    private void CheckHit(RaycastHit hit)
    {
        if(hit.transform.gameObject.layer == LayerMask.NameToLayer("Balloon"))
        {
            // With no hits left, touching any further balloon destroys the bullet.
            if(mHitCount > 0)
            {
                mHitCount--;
                Balloon balloon = hit.transform.GetComponentInParent<Balloon>();
                if (balloon.GetIsActive())
                {
                    balloon.ReduceAttachedState();
                    if (mDivideCount > 0)
                    {
                        mDivideCount--;
                        DoDivide(balloon.GetTurePosition());
                    }
                }
                else
                {
                    // The hit is still spent even though the inactive balloon takes no damage.
                    RandomReflect();
                }
            }
            else
            {
                DelayDestroy();
            }
        }
        else
        {
            IsFly = false;
            // The bullet is pushed 0.075 to 0.15 units out along the surface normal, so attached
            // bullets sit at slightly varied depths off the board.
            transform.position = hit.point + hit.normal * 0.15f * UnityEngine.Random.Range(0.5f, 1f);
            hit.transform.GetComponentInParent<ActionBoard>().AttachBullet(this, transform.position);
            gameObject.SetActive(false);
            CancelInvoke("DelayDestroy");
        }
    }

    private void DoDivide(Vector3 pos)
    {
        Get90Divide(pos);
        // Level 1–2 splits one way, level 3–4 two ways (up and down), and level 5+ four ways,
        // adding forward and back.
        if (mLevel < 3) return;
        Get180Divide(pos);
        if (mLevel < 5) return;
        Get360Divide(pos);
    }
    private void Get90Divide(Vector3 pos)
    {
        // The split direction follows the owner's axes, not this bullet's velocity.
        Vector3 v1 = mOwner.transform.up;
        Bullet b1 = BulletUtilsHelper.Create(mTemplate, mOwner, mLevel, pos);
        b1.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
        (b1 as Bullet02).SetDivideCount(mDivideCount);
        b1.Shot(v1 * 30);
    }
    private void Get180Divide(Vector3 pos)
    {
        Vector3 v1 = mOwner.transform.up;
        v1 *= -1;
        Bullet b1 = BulletUtilsHelper.Create(mTemplate, mOwner, mLevel, pos);
        b1.transform.rotation = Quaternion.AngleAxis(-90, Vector3.forward);
        (b1 as Bullet02).SetDivideCount(mDivideCount);
        b1.Shot(v1 * 30);
    }
    private void Get360Divide(Vector3 pos)
    {
        Vector3 v1 = mOwner.transform.forward;
        Bullet b1 = BulletUtilsHelper.Create(mTemplate, mOwner, mLevel, pos);
        b1.transform.rotation = Quaternion.AngleAxis(-90, Vector3.up);
        (b1 as Bullet02).SetDivideCount(mDivideCount);
        b1.Shot(v1 * 30);

        // The second child flies opposite the first, along the owner's back axis.
        v1 *= -1;
        Bullet b2 = BulletUtilsHelper.Create(mTemplate, mOwner, mLevel, pos);
        b2.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
        (b2 as Bullet02).SetDivideCount(mDivideCount);
        b2.Shot(v1 * 30);
    }
}
