/*
 * Stores Inspector-serialized settings for four kinds of tweened motion: a single move, a round
 * rotation, a multi-step move and a multi-step rotation. Each kind is switched on by its own bool
 * and has its own start delay and loop flag, plus durations and DOTween Ease values. The component
 * has no behaviour of its own; it only holds these values for other code to read.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class ActionData : MonoBehaviour {

	/// <summary>
	/// Loop style stored for the multi-step move and rotation settings; the two names match loop
	/// types in DOTween.
	/// </summary>
	public enum ActionType
	{
		Restart, Yoyo
	}
	[SerializeField]public bool mMove;
	[SerializeField]public bool mRoundRotate;
	[SerializeField]public bool mMultiMove;
	[SerializeField]public bool mMultiRotate;

	[SerializeField]public float mMoveStartDelay;
	[SerializeField]public float mMoveDelay1;
	[SerializeField]public float mMoveDelay2;
	[SerializeField]public bool mMoveIsLoop;

	[SerializeField]public float mRoundRotateStartDelay;
	[SerializeField]public float mRoundRotateDelay;
	[SerializeField]public bool mRoundRotateIsLoop;

	[SerializeField]public float mMultiMoveStartDelay;
	[SerializeField]public bool mMultiMoveIsLoop;
	[SerializeField]public ActionType mMultiMoveLoopType;

	[SerializeField]public float mMultiRotateStartDelay;
	[SerializeField]public bool mMultiRotateIsLoop;
	[SerializeField]public ActionType mMultiRotateLoopType;

	[SerializeField]public Vector3 mMoveStartPosition = Vector3.zero;
	[SerializeField]public Vector3 mMoveEndPosition = Vector3.zero;
	/// <summary>
	/// Durations start at 1 and eases at Linear. Positions and angles start at zero.
	/// </summary>
	[SerializeField]public float mMoveTime1 = 1;
	[SerializeField]public float mMoveTime2 = 1;
	[SerializeField]public Ease mMoveEase1 = Ease.Linear;
	[SerializeField]public Ease mMoveEase2 = Ease.Linear;

	[SerializeField]public Vector3 mRoundRotateEndAngle = Vector3.zero;
	[SerializeField]public float mRoundRotateTime = 1;
	[SerializeField]public Ease mRoundRotateEase = Ease.Linear;

	/// <summary>
	/// Each multi-step setting is split into four separate lists: targets, times, delays and eases.
	/// Nothing here keeps their lengths equal, so any reader that indexes them together depends on
	/// them being filled in step.
	/// </summary>
	[SerializeField]public List<Vector3> mMultiMoveEndPositions = new List<Vector3>();
	[SerializeField]public List<float> mMultiMoveTimes =  new List<float>();
	[SerializeField]public List<float> mMultiMoveDelays =  new List<float>();
	[SerializeField]public List<Ease> mMultiMoveEases = new List<Ease>();

	[SerializeField]public List<Vector3> mMultiRotateEndAngles = new List<Vector3>();
	[SerializeField]public List<float> mMultiRotateTimes = new List<float>();
	[SerializeField]public List<float> mMultiRotateDelays =  new List<float>();
	[SerializeField]public List<Ease> mMultiRotateEases = new List<Ease>();

}
