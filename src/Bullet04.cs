/*
 * A spear-like projectile with the same ray sweep and balloon handling as Bullet02, but without
 * splitting. On a board hit it passes an attack value based on the owner's level to the board,
 * together with IsFly by reference. The board decides whether the bullet stops there. The
 * self-destruct is cancelled only when IsFly comes back false.
 */
using System;
using UnityEngine;

public class Bullet04 : Bullet 
{
    public override void Shot(Vector3 dir)
    {
        base.Shot(dir);
        mRigidbody.AddForce(dir, ForceMode.VelocityChange);
        Invoke("DelayDestroy", 3);
    }

    private void DelayDestroy()
    {
        Destroy(gameObject);
    }

    void FixedUpdate()
    {
        if (IsFly)
        {
            float dis = mRigidbody.velocity.magnitude * Time.fixedDeltaTime;
            Vector3 dir = mRigidbody.velocity.normalized;
            RaycastHit[] hits = Physics.RaycastAll(transform.position, dir, dis, LayerMask.GetMask("ActionBoard", "Balloon"));
            foreach (RaycastHit hit in hits)
            {
                CheckHit(hit);
            }
        }
    }

    private void CheckHit(RaycastHit hit)
    {
        if (hit.transform.gameObject.layer == LayerMask.NameToLayer("Balloon"))
        {
            if (mHitCount > 0)
            {
                mHitCount--;
                Balloon balloon = hit.transform.GetComponentInParent<Balloon>();
                if (balloon.GetIsActive())
                {
                    balloon.ReduceAttachedState();
                }
                else
                {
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
            int level = mOwner.mLevel;
            // Attack is 120 at owner level 5 or higher, 60 at level 3–4, and 30 otherwise. This
            // reads the owner's level rather than the bullet's own mLevel.
            int attack = level >= 5 ? 120 : level >= 3 ? 60 : 30;
            // This is the same random normal offset the other bullets use, then mHitOffset is
            // subtracted.
            transform.position = hit.point + hit.normal * 0.15f * UnityEngine.Random.Range(0.5f, 1f) - mHitOffset;
            hit.transform.GetComponentInParent<ActionBoard>().AttachBulletOfSpear(this, transform.position, attack, ref IsFly);
            // If the board leaves IsFly true, the bullet keeps moving and still expires after
            // three seconds.
            if (!IsFly)
            {
                CancelInvoke("DelayDestroy");
            }
        }
    }
}
