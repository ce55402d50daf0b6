using UnityEngine;
/// <summary>
/// Counts _TimeLimit down by one each elapsed second, stops at zero, and shows the count.
/// </summary>
public class TimeHandler : MonoBehaviour {
	public GUIText _Text;
	public int _TimeLimit;
	
	float mCurrentTime;
	int mCurrentTimeLimit;
	// Use this for initialization
	void Start () {
		mCurrentTime = Time.time;
		mCurrentTimeLimit=_TimeLimit;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time-mCurrentTime >=1){
			mCurrentTime = Time.time;
			if(mCurrentTimeLimit >0){
				mCurrentTimeLimit--;
			}
		}
		if(_Text!=null){
		_Text.text = "" +mCurrentTimeLimit;
		}
	}
}
