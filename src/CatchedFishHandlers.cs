/*
 * Picks the prefab for a catch from per-environment arrays. The level editor's environment id
 * chooses one of sixteen fish arrays or sixteen object arrays, and _FishIndex chooses the entry
 * within it. Both lookups use the same index, so _FishIndex must be in range for whichever array
 * the current environment selects. The fish lookup also publishes the chosen prefab's name on the
 * event handler. The two store methods keep a running count per name in PlayerPrefs.
 */
using UnityEngine;

public class CatchedFishHandlers : MonoBehaviour
{
	/// <summary>
	/// Shared index into whichever fish or object array the environment selects; it is set from
	/// outside and is never changed here.
	/// </summary>
	public int _FishIndex;

	[Header("=== FISHES =============")]
	public GameObject[] _PondFishes;
	public GameObject[] _River1Fishes;
	public GameObject[] _River2Fishes;
	public GameObject[] _River3Fishes;
	public GameObject[] _Ocean1Fishes;
	public GameObject[] _Ocean2Fishes;
	public GameObject[] _Ocean3Fishes;
	public GameObject[] _Lake1Fishes;
	public GameObject[] _Lake2Fishes;
	public GameObject[] _Lake3Fishes;
	public GameObject[] _Trpoical1Fishes;
	public GameObject[] _Trpoical2Fishes;
	public GameObject[] _Trpoical3Fishes;
	public GameObject[] _Underground1Fishes;
	public GameObject[] _Underground2Fishes;
	public GameObject[] _Underground3Fishes;
	[Header("=== OBJECTS =============")]
	public GameObject[] _PondObjects;
	public GameObject[] _River1Objects;
	public GameObject[] _River2Objects;
	public GameObject[] _River3Objects;
	public GameObject[] _Ocean1Objects;
	public GameObject[] _Ocean2Objects;
	public GameObject[] _Ocean3Objects;
	public GameObject[] _Lake1Objects;
	public GameObject[] _Lake2Objects;
	public GameObject[] _Lake3Objects;
	public GameObject[] _Trpoical1Objects;
	public GameObject[] _Trpoical2Objects;
	public GameObject[] _Trpoical3Objects;
	public GameObject[] _Underground1Objects;
	public GameObject[] _Underground2Objects;
	public GameObject[] _Underground3Objects;
	int mCurrentVal;

	// Use this for initialization
	void Start ()
	{


	
		


	}



	/// <summary>
	/// Returns the prefab reference held in the array; no clone is made here, so a caller that
	/// wants a scene copy must instantiate it.
	/// </summary>
	public GameObject InstantiateCatchedFish ()
	{
		GameObject mGameObject=null;
		// Example: environment id 4 with _FishIndex 2 yields _Ocean1Fishes[2].
		switch (GameManager._instances._LevelEditor._EnvironmentId) {

		case 0:
			mGameObject= _PondFishes [_FishIndex];
			break;
		case 1:
			mGameObject= _River1Fishes [_FishIndex];
			break;
		case 2:
			mGameObject= _River2Fishes [_FishIndex];
			break;
		case 3:
			mGameObject= _River3Fishes [_FishIndex];
			break;
		case 4:
			mGameObject= _Ocean1Fishes [_FishIndex];
			break;
		case 5:
			mGameObject= _Ocean2Fishes [_FishIndex];
			break;
		case 6:
			mGameObject= _Ocean3Fishes [_FishIndex];
			break;
		case 7:
			mGameObject= _Lake1Fishes [_FishIndex];
			break;
		case 8:
			mGameObject= _Lake2Fishes [_FishIndex];
			break;
		case 9:
			mGameObject= _Lake3Fishes [_FishIndex];
			break;
		case 10:
			mGameObject= _Trpoical1Fishes [_FishIndex];
			break;

		case 11:
			mGameObject= _Trpoical2Fishes [_FishIndex];
			break;
		case 12:
			mGameObject= _Trpoical3Fishes [_FishIndex];
			break;
		case 13:
			mGameObject= _Underground1Fishes [_FishIndex];
			break;
		case 14:
			mGameObject= _Underground2Fishes [_FishIndex];
			break;
		case 15:
			mGameObject= _Underground3Fishes [_FishIndex];
			break;
			
			default:break;


		}




		// Publishes the picked prefab's name on the shared event handler for other components to
		// read.
		EventHandler._instances._CurrentFishName = mGameObject.name;
		return mGameObject;
	}
	
	
	/// <summary>
	/// Uses the same id mapping as the fish lookup, but over the object arrays; an id outside 0 to
	/// 15 falls to the default case and returns null, and no name is recorded.
	/// </summary>
	public GameObject InstantiateCatchedObject ()
	{
		
		GameObject mGameObject=null;
		switch (GameManager._instances._LevelEditor._EnvironmentId) {
		case 0:
			mGameObject= _PondObjects [_FishIndex];
			break;
		case 1:
			mGameObject= _River1Objects [_FishIndex];
			break;
		case 2:
			mGameObject= _River2Objects [_FishIndex];
			break;
		case 3:
			mGameObject= _River3Objects [_FishIndex];
			break;
		case 4:
			mGameObject= _Ocean1Objects [_FishIndex];
			break;
		case 5:
			mGameObject= _Ocean2Objects [_FishIndex];
			break;
		case 6:
			mGameObject= _Ocean3Objects [_FishIndex];
			break;
		case 7:
			mGameObject= _Lake1Objects [_FishIndex];
			break;
		case 8:
			mGameObject= _Lake2Objects [_FishIndex];
			break;
		case 9:
			mGameObject= _Lake3Objects [_FishIndex];
			break;
		case 10:
			mGameObject= _Trpoical1Objects [_FishIndex];
			break;
			
		case 11:
			mGameObject= _Trpoical2Objects [_FishIndex];
			break;
		case 12:
			mGameObject= _Trpoical3Objects [_FishIndex];
			break;
		case 13:
			mGameObject= _Underground1Objects [_FishIndex];
			break;
		case 14:
			mGameObject= _Underground2Objects [_FishIndex];
			break;
		case 15:
			mGameObject= _Underground3Objects [_FishIndex];
			break;

			
			default:break;
			
			
		}

		
		
		return mGameObject;
	}

	public void StoreFish (string pFishName)
	{

	
		// Increments a counter per name; GetInt returns 0 for a missing key, so the first catch of
		// a name stores 1.
		PlayerPrefs.SetInt (pFishName, PlayerPrefs.GetInt(pFishName) + 1);
	
	

	
	}

	public void StoreObject (string pObjectName)
	{
		
		
		// Uses the same PlayerPrefs key space as StoreFish, so a fish and an object with the same
		// name share one count.
		PlayerPrefs.SetInt (pObjectName, PlayerPrefs.GetInt(pObjectName) + 1);
		
		
		
		
	}
}
