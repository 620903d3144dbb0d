/*
 * Places the camera relative to a target, using the camera's starting position as a fixed offset,
 * and tweens it by relative moves.
 */
using UnityEngine;
using DG.Tweening;

public class FollowCamera : MonoBehaviour {

	Transform Target;

	public float horizontalFactor = 0.1f;
	public float smoothness = 2;

	[HideInInspector]
	public float mStateOffsetY;

	Vector3 mInitialOffset = Vector3.zero;
	Vector3 TargetPos = Vector3.zero;

	void Awake()
	{
		mInitialOffset = transform.position;
	}

	/// <summary>
	/// Snaps the camera to the target's x and z, with y replaced by mStateOffsetY, plus the offset
	/// captured in Awake. SetTarget only stores the reference.
	/// </summary>
	public void SetAndInitTarget(Transform t)
	{
		Target = t;
		TargetPos = Target.position;
		TargetPos.y = mStateOffsetY;
		transform.position = TargetPos + mInitialOffset;
	}

	public void SetTarget(Transform t)
	{
		Target = t;
	}

	public void ChangePosition(Vector3 offset, float t)
	{
		Vector3 d = transform.position;
		d += offset;
		transform.DOMove (d, t).SetEase (Ease.Linear);
	}
}
