/*
 * Provides projectile behaviour shared by bullet types. Create instantiates the template's prefab
 * under the owner's mParent, adds the component and fills in owner, template and level before
 * Init. Shot looks up any missing rigidbody, collider and trunk, then adds a trail and plays the
 * fire sound; subclasses apply the motion. After an impact, board code calls the effect, sound,
 * trail and reflect methods, or calls DoRecycle. DoRecycle makes Update pull the bullet back to
 * its owner, and Recycle then gives the owner a knife and destroys the bullet.
 */
using UnityEngine;
using DG.Tweening;

public class Bullet : MonoBehaviour
{
    Vector3 mOwnerPositionOffset = Vector3.zero;
    public Vector3 mHitOffset = Vector3.zero;

    public int mLevel = 1;
    public BulletTemplate mTemplate;
    public Character mOwner;
    public Rigidbody mRigidbody;
    public Transform mTrunk;
    public Collider mCollider;

    public GameObject mTrail;

    public int mHitCount;

    /// <summary>
    /// Init runs last, after owner, template and level are set.
    /// </summary>
    public static T Create<T>(BulletTemplate template, Character c,int level) where T : Bullet
    {
        
        GameObject bulletPrefabs = YHUtils.Instantiate(template.PrefabsName, c.mParent);
        T component = bulletPrefabs.AddComponent<T>();
        component.mOwner = c;
        component.mTemplate = template;

        component.mLevel = level;
        component.Init();
        return component;
        
    }

    private void Init()
    {
        mHitCount = 1;
        // The owner offset aims recycling 0.5 units above the owner's position.
        mOwnerPositionOffset = new Vector3(0f, 0.5f, 0f);
    }

    public void SetPosition(Vector3 pos)
    {

		GameObject hit = YHUtils.FindGameObjectByName(gameObject, "HitPoint");
		if (hit)
		{
			// Only x is adjusted, so the HitPoint child lands on pos along x. Example: HitPoint
			// local x 0.4 at scale 2 gives an offset of 0.8, and pos x 5 places the bullet at 4.2.
			// Without a HitPoint the previous offset is kept.
			mHitOffset = hit.transform.localPosition * transform.localScale.x;
		}

        pos.x -= mHitOffset.x;

        transform.position = pos;
    }

    public void ResetOwner(Character c)
    {
        mOwner = c;
    }

    void Start()
    {

    }

    public virtual void Shot(Vector3 dir)
    {
        IsFly = true;
        if (!mRigidbody)
        {
            mRigidbody = GetComponent<Rigidbody>();
        }

        if (!mCollider)
        {
            mCollider = GetComponent<Collider>();
        }

        if (!mTrunk)
        {
            mTrunk = YHUtils.FindGameObjectByName(gameObject, "Trunk").transform;
        }

        AddTrail();
        PlayFireSound();
    }

    private bool mRecyclable;
    public bool IsFly;

    public void RotateX()
    {
        Vector3 ang = new Vector3(Random.Range(0f, 360f), 0f, 0f);
        mTrunk.localEulerAngles = ang;
    }
    public void RotateX(float xAngle)
    {
        Vector3 ang = new Vector3(xAngle, 0f, 0f);
        mTrunk.localEulerAngles = ang;
    }

    public virtual void RandomReflect()
    {
        // Reversing the velocity sends the bullet back. X keeps 0 to 30 percent of the reversed
        // speed, y and z get random values from -10 to 10, and gravity makes it fall.
        Vector3 speed = -mRigidbody.velocity;
        speed.x *= Random.Range(0.0f, 0.3f);
        speed.y = Random.Range(-10f, 10f);
        speed.z = Random.Range(-10f, 10f);
        mRigidbody.velocity = speed;
        mRigidbody.AddTorque(speed * 5f, ForceMode.Impulse);
        mRigidbody.useGravity = true;
    }

    public void SetRecyclable(bool recyclable)
    {
        mRecyclable = recyclable;
    }
    public bool GetRecyclable()
    {
        return mRecyclable;
    }

    private bool mIsRecycling = false;
    private float mRecyclingTime;

    public void DoRecycle()
    {
        // Homing starts after a random 0.25 to 1.25 seconds, and the velocity is zeroed at that
        // moment.
        DOTween.Sequence().AppendInterval(Random.Range(0.25f, 1.25f)).AppendCallback(() =>
        {
            mIsRecycling = true;
            mRigidbody.velocity = Vector3.zero;
        });
    }

    private void Recycle()
    {
        mIsRecycling = false;
        mOwner.PlayGotItemEffect(mOwner.transform.position+mOwnerPositionOffset);
        SampleSound2D.PlayEffect("game_008");
        mOwner.AddKnife();
        Destroy(gameObject);
    }
    void Update()
    {
        if (mIsRecycling)
        {
            mRecyclingTime += Time.deltaTime;
            Vector3 target = mOwner.transform.position + mOwnerPositionOffset;
            // The lerp factor grows as 1.25 times the elapsed time cubed: 0.16 at 0.5 seconds and
            // 0.64 at 0.8 seconds. It passes 1, which Lerp clamps, at about 0.93 seconds, so the
            // bullet speeds up toward the owner. Within 1 unit, Recycle finishes it.
            transform.position = Vector3.Lerp(transform.position, target, Mathf.Pow(mRecyclingTime, 3f) * 1.25f);
            if (Vector3.Distance(transform.position, target) <= 1f)
            {
                 Recycle();
            }
        }
    }
    public void PlayFireSound()
    {
        // An empty template string means no sound or effect is played.
        if (mTemplate.fireSound != "")
            SampleSound2D.PlayEffect(mTemplate.fireSound);
    }
    public void PlayHitSound()
    {
        if (mTemplate.hitSound != "")
            SampleSound2D.PlayEffect(mTemplate.hitSound);
    }
    public void PlayReflectSound()
    {
        if (mTemplate.reflectSound != "")
            SampleSound2D.PlayEffect(mTemplate.reflectSound);
    }

    public void AddTrail()
    {
        // A trail is created only once, as a child of the trunk at zero offset.
        if (!mTrail && mTemplate.Trail != "")
        {
            mTrail = YHUtils.Instantiate(string.Format("Effect/{0}",mTemplate.Trail), mTrunk);
            mTrail.transform.localPosition = Vector3.zero;
        }
    }
    public void RemoveTrail()
    {
        if (mTrail)
        {
            Destroy(mTrail);
            mTrail = null;
        }
    }
    public void PlayHitEffect(Vector3 pos)
    {
        if (mTemplate.hitEffect != "")
        {
            
            GameManager.getInstance().PlayEffectEffect(mTemplate.hitEffect, transform.parent, pos, 2f);
        }
        
    }
    public void PlayReflectEffect(Vector3 pos)
    {
        if (mTemplate.reflectEffect != "")
        {

            GameManager.getInstance().PlayEffectEffect(mTemplate.reflectEffect, transform.parent, pos, 2f);
        }
        
    }
}
