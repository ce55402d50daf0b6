/*
 * Moves the first child of this object, both for a jumping fish and for pulling a dead fish back.
 * While the level's _IsPlayFishJumpAnm is set and ApplyVelocity has been called, Update moves the
 * child forward at 100 units per second. While EventHandler's _isFishDied is set, Update draws the
 * child back to this object's position and clears that flag on arrival. Start subscribes to
 * EventHandler delegates, so EventHandler's Awake must have run first.
 */
using UnityEngine;

public class FishJumpController : MonoBehaviour
{
    private bool mIsVelocityApplied;
    Quaternion rotation = Quaternion.identity;
    private float mFishJumpSpeed;

    private void Start()
    {
        EventHandler._instances.resetAllGamePlay += Reset;
        EventHandler._instances._gameOver += OnGameover;
        EventHandler._instances._Restart += OnGameover;

        mFishJumpSpeed = 100;
    }

    private void Update()
    {
        if (GameManager._instances._LevelEditor._IsPlayFishJumpAnm && mIsVelocityApplied)
        {
            if (transform.childCount >= 1)
            {
                transform.GetChild(0).Translate(transform.GetChild(0).forward * mFishJumpSpeed * Time.deltaTime);

                // Turning the child to a yaw of 20 at x ≤ -10 and to 150 at x ≥ 135 keeps it
                // bouncing between those world x values.
                if (transform.GetChild(0).position.x <= -10f)
                {
                    rotation.eulerAngles = new Vector3(0, 20, 0);
                    transform.GetChild(0).eulerAngles = rotation.eulerAngles;
                }

                else if (transform.GetChild(0).position.x >= 135f)
                {
                    rotation.eulerAngles = new Vector3(0, 150, 0);
                    transform.GetChild(0).eulerAngles = rotation.eulerAngles;
                }
            }
        }

        if (EventHandler._instances._isFishDied)
        {
            if (transform.childCount >= 1)
            {
                transform.GetChild(0).position = Vector3.MoveTowards(transform.GetChild(0).position, transform.position, 10 * Time.deltaTime);

                if (transform.GetChild(0).position == transform.position)
                {
                    EventHandler._instances._isFishDied = false; 
                }
            }
        }
    }

    public void ApplyVelocity()
    {
        mIsVelocityApplied = true;
    }

    public void StopVelocity()
    {
        mIsVelocityApplied = false;
    }

    private void Reset()
    {
        mFishJumpSpeed = 100;
        mIsVelocityApplied = false;
        EventHandler._instances._isFishDied = false;
    }

    private void OnGameover()
    {
        GameManager._instances._LevelEditor._IsPlayFishJumpAnm = false;
    }
}
