/*
 * Pushes the equipped reel's texture, strength and speed onto the Reel component, and tracks
 * unlocked reels through PlayerPrefs. Start caches the Reel on _Reel's parent and loads one stored
 * value per unlocked slot. UpdateReel writes through that cached Reel, so it must run after Start.
 * SetUnlockedReels edits the stored unlock string and increments the unlocked-reel counter.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class cReelDataHandler : MonoBehaviour
{
    /// <summary>
    /// Filled in Start from keys "Reel0" up to _UnlockedReelsCount - 1; a duplicate stored value is
    /// kept once.
    /// </summary>
    HashSet<int> UnlockedReels = new HashSet<int>();

    public int GetUnlockedReelsCount
    {
        get
        {
            // PlayerPrefs returns 0 when this key has never been written.
            return PlayerPrefs.GetInt("TotalUnlockedReels");
        }
    }

    public Texture2D[] _Reels;
    public Texture2D[] _ReelRendereres;
    public int _ReelTypeIndex;

    public float[] _ReelStrengths;
    public float[] _ReelSpeeds;
    public float[] _ReelUnlockedCost;

    //for storing environment level information
    public EnvironmentSelection1[] _enivSelection;

    public int _UnlockedReelsCount;

    private EventHandler mEventHandlerinstances;
    public Transform _Reel;
    public float _CurrentStrength;
    public float _Speed;
    private Reel mReelHandler;
    void Start()
    {

        mEventHandlerinstances = EventHandler._instances;

        mReelHandler = _Reel.parent.GetComponent<Reel>();

        //check which reels are unlocked

        for (int pIndex = 0; pIndex < _UnlockedReelsCount; pIndex++)
        {
            UnlockedReels.Add(PlayerPrefs.GetInt("Reel" + pIndex));
        }
    }

    public void UpdateReel()
    {
        int _EnvironmentIndex = GameManager._instances._LevelEditor._EnvironmentId;
        // Skips the update when the environment id or the reel type has no entry.
        if (_EnvironmentIndex >= this._enivSelection.Length || _ReelTypeIndex >= this._enivSelection[_EnvironmentIndex]._reelDataStore.Length)
        {
            return;
        }
       
        // These lookups use the equipped index, not the indices checked above, so each array must
        // be longer than that index.
        _Reel.renderer.material.mainTexture = _Reels[PlayerPrefsDataHandler._instance._GetReelsEqipedIndex];
        mReelHandler._ReelStrength = _ReelStrengths[PlayerPrefsDataHandler._instance._GetReelsEqipedIndex];
        mReelHandler._ReelSpeed = _ReelSpeeds[PlayerPrefsDataHandler._instance._GetReelsEqipedIndex];
    }
    public void SetUnlockedReels(int pIndex)
    {
        string pReelsUnlocked = PlayerPrefsDataHandler._instance._GetUnlockedReels;
        StringBuilder _sb = new StringBuilder(pReelsUnlocked);
        // The character at pIndex is raised by one code unit, e.g. '0' becomes '1'; pIndex must
        // lie within the stored string.
        int _ReelChange = _sb[pIndex];

        _ReelChange++;

        _sb[pIndex] = (char)_ReelChange;
        PlayerPrefsDataHandler._instance._setUnlockedReels = _sb.ToString();

        int _ReelsUnlockedCount = PlayerPrefs.GetInt("TotalUnlockedReels");
        // Incremented on every call, including repeat calls for the same index.
        PlayerPrefs.SetInt("TotalUnlockedReels", _ReelsUnlockedCount + 1);
    }
}
