/*
 * An area-effect projectile that uses the same per-step ray sweep as the other bullets. A balloon
 * hit stops the bullet, damages every active balloon near the struck balloon's position and hides
 * the bullet. A board hit attaches the bullet to the board and from level 3 also triggers the same
 * area damage around the attach point. FindBalloons uses a radius of 1 unit, or 2 from level 5.
 */
using System;
using UnityEngine;

public class Bullet03 : Bullet 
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
            // Flight stops on the first balloon touched even when no hits remain, so such a bullet
            // only waits for its self-destruct.
            IsFly = false;
            if (mHitCount > 0)
            {
                mHitCount--;
                // The blast centres on the balloon's transform, not on the ray's contact point.
                Vector3 pos = hit.transform.position;
                PlayHitEffect(pos);
                FindBalloons(pos);
                gameObject.SetActive(false);
            }
        }
        else
        {
            IsFly = false;
            if (mHitCount > 0)
            {
                mHitCount--;
                transform.position = hit.point + hit.normal * 0.15f * UnityEngine.Random.Range(0.5f, 1f);
                hit.transform.GetComponentInParent<ActionBoard>().AttachBullet(this, transform.position);
                CancelInvoke("DelayDestroy");
                // Below level 3 a board hit only attaches the bullet.
                if(mLevel >= 3) FindBalloons(transform.position);
                gameObject.SetActive(false);
            }
        }
    }

    private void FindBalloons(Vector3 centrePos)
    {
        float radius = mLevel >= 5 ? 2 : 1;
        // The cast has zero length, so only the sphere at centrePos is tested and the direction
        // has no effect.
        RaycastHit[] hits = Physics.SphereCastAll(centrePos, radius, Vector3.up, 0, LayerMask.GetMask("Balloon"));
        foreach(RaycastHit hit in hits)
        {
            Balloon balloon = hit.transform.GetComponentInParent<Balloon>();
            if (balloon.GetIsActive())
            {
                balloon.ReduceAttachedState();
            }
        }
    }
}
