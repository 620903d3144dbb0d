/*
 * A lazily created level timer that persists across scenes. While it is switched on, Update adds
 * frame time to mLevelTime, which GetLevelTime returns.
 */
using UnityEngine;

public class GameTimeManager : MonoBehaviour
{
	private static GameTimeManager sInstance;

	/// <summary>
	/// Awake runs inside the AddComponent call in getInstance, before sInstance is assigned. This
	/// keeps the new object alive across scene loads.
	/// </summary>
	private void Awake()
	{
		DontDestroyOnLoad (this.gameObject);
	}
	public static GameTimeManager getInstance()
	{
		if (sInstance == null){
			sInstance = new GameObject().AddComponent<GameTimeManager>();
			sInstance.InitData ();
		}
		return sInstance;
	}
	
	private float mUpdateTime;
	private float TimeRate = 5.0f;
	private bool IsTimerOn;

	private float mUpdateTimeGameRun;
	private float TimeRateGameRun = 30.0f;

	private void InitData(){
		mUpdateTime = 0;
		IsTimerOn = false;
		TimeRate = 3.0f;
	}

	public void StartTimer(){
		if (!IsTimerOn) {
			IsTimerOn = true;	
		}



	}
	public void EndTimer(){
		if (IsTimerOn) {
			IsTimerOn = false;	
		}
		ResetLevelTime ();

	}
	/// <summary>
	/// Pausing keeps the accumulated time, while EndTimer also zeroes it. StartTimer and
	/// ResumeTimer both simply switch the timer on.
	/// </summary>
	public void PauseTimer(){
		if (IsTimerOn) {
			IsTimerOn = false;	
		}
	}
	public void ResumeTimer(){
		if (!IsTimerOn) {
			IsTimerOn = true;	
		}
	}
	public bool GetTotalGameTime(){
		return false;
	}

	private float mLevelTime;
	
	protected virtual void Update()
	{
		if (!IsTimerOn)
			return;
		
		// Time.deltaTime is scaled, so the count stops while timeScale is 0.
		mLevelTime += Time.deltaTime;
	}

	public void ResetLevelTime()
	{
		mLevelTime = 0.0f;
	}

	public float GetLevelTime()
	{
		return mLevelTime;
	}


	public void ResetGameRunTime(){
		mUpdateTimeGameRun = 0;	
	}

	public void SendGameRunTime(){
		SendGameRunTime (mUpdateTimeGameRun);
	}
	public void SendGameRunTime(float t){
	}
}
