using UnityEngine;

/// <summary>
/// The bite window. From the bite, a press within LevelEditor._hookTimeLimit seconds hooks the
/// fish and starts the reel; otherwise the fish escapes before the hook.
/// </summary>
public class CHookControl : MonoBehaviour
{
	public GameObject _HookTutorial;
	float mBiteTime;
	float mPauseTime;
	bool mbIsEnabledAtPause;

	// Use this for initialization
	void Start ()
	{
		EventHandler._instances._gamePause += paused;
		EventHandler._instances._gameResume += resumed;
		EventHandler._instances._Restart += disableScript;
		EventHandler._instances.resetAllGamePlay += disableScript;
		disableScript ();
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			GameManager._instances._IsFishEscapedBeforeHook = false;
			EventHandler._instances._reelActive ();
			EventHandler._instances.hookdisable ();
		} else if (Time.time - mBiteTime > LevelEditor._insatnce._hookTimeLimit) {
			EventHandler._instances._IsFishEscaped = true;
			DummyUI._instances.changeImage (DummyUI.eState.fishescaped);
			EventHandler._instances.hookdisable ();
		}
	}

	/// <summary>
	/// Runs on fishCatchStart. Until the hook, any escape counts as one before the hook.
	/// </summary>
	public void fishCatched ()
	{
		mBiteTime = Time.time;
		GameManager._instances._IsFishEscapedBeforeHook = true;
		EventHandler._instances.hookenable ();
	}

	public void enableScript ()
	{
		enabled = true;
	}

	public void disableScript ()
	{
		enabled = false;
		_HookTutorial.SetActive (false);
	}

	/// <summary>
	/// Shows the press-to-hook hint to first-time players.
	/// </summary>
	public void EnableHookTutorial ()
	{
		_HookTutorial.SetActive (GameManager._instances._IsFirstTime);
	}

	/// <summary>
	/// A pause stops the window; resume adds the paused time to it.
	/// </summary>
	void paused ()
	{
		mPauseTime = Time.time;
		mbIsEnabledAtPause = enabled;
		enabled = false;
	}

	void resumed ()
	{
		mBiteTime += Time.time - mPauseTime;
		enabled = mbIsEnabledAtPause;
	}
}
