using UnityEngine;

/// <summary>
/// Tells a swipe over the environment pages from a tap: _IsSwiping is set once the held pointer
/// has moved more than a few pixels since the press, and cleared by the next press or Reset.
/// </summary>
public class EnvSwipingController : MonoBehaviour
{
	public bool _IsSwiping;
	float mStartX;
	float mMinSwipeDistance = 10f;

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			mStartX = Input.mousePosition.x;
			_IsSwiping = false;
		}
		else if(Input.GetMouseButton(0) && Mathf.Abs(Input.mousePosition.x - mStartX) > mMinSwipeDistance)
		{
			_IsSwiping = true;
		}
	}

	public void Reset()
	{
		_IsSwiping = false;
		mStartX = Input.mousePosition.x;
	}
}
