/*
 * Fires a bullet by impulse and destroys it after 3 seconds unless it lodges in a board. Each
 * physics step it raycasts along its velocity for the distance of one fixed timestep against the
 * ActionBoard and Balloon layers. Balloon hits use up mHitCount, and board hits stop the bullet at
 * the surface.
 */
using UnityEngine;

public class Bullet01 : Bullet
{

    public override void Shot(Vector3 dir)
    {
        base.Shot(dir);
        mRigidbody.AddForce(dir, ForceMode.Impulse);
        Invoke("DelayDestroy", 3f);        
    }

    void DelayDestroy()
    {
        Destroy(gameObject);
    }

    void FixedUpdate()
    {
        if (IsFly)
        {
            float dis = mRigidbody.velocity.magnitude * Time.fixedDeltaTime;
            Vector3 dir = mRigidbody.velocity.normalized;

            // Casting over one step's travel catches surfaces the bullet would otherwise pass
            // between physics steps.
            RaycastHit[] hits = Physics.RaycastAll(transform.position, dir, dis,LayerMask.GetMask("ActionBoard","Balloon"));
            foreach (var item in hits)
            {
                CheckHit(item);   
            }
        }
    }

	void CheckHit(RaycastHit hit)
    {
        if (hit.transform.gameObject.layer == LayerMask.NameToLayer("Balloon")) 
		{
			// Init sets mHitCount to 1, so the first balloon hit pops an active balloon or bounces
			// off an inactive one, and any later balloon hit destroys the bullet.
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
			return;
		}

        IsFly = false;
        // The bullet sits 0.075 to 0.15 units off the surface along the normal. Clearing IsFly
        // stops further raycasts, and cancelling DelayDestroy keeps the bullet lodged.
        transform.position = hit.point + hit.normal * 0.15f * Random.Range(0.5f,1f);

        hit.transform.GetComponentInParent<ActionBoard>().AttachBullet(this, transform.position);

        CancelInvoke("DelayDestroy");
    }
}
