/*
 * Defines level data edited in the inspector. LevelGen describes one environment and its array of
 * ObjectData. Each ObjectData holds catchable items as a group of arrays per rarity tier, plus a
 * catch-chance status and a range value. Both classes are [System.Serializable] so Unity stores
 * and edits them as component fields. They hold data only and run no logic, so nothing here checks
 * that the arrays of a tier match in length.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ObjectData
{

    /// <summary>
    /// Unity serializes enum fields as integers, so inserting or reordering members changes what
    /// saved _fishCatchChance values refer to.
    /// </summary>
    public enum efishCatchingStatus
    {
        None,
        Common,
        VeryCommon,
        MostCommon,
        Rare,
        VeryRare,
        TreasureObject
    }

    /// <summary>
    /// Very common tier: prefabs plus arrays for weight and length bounds, base, shaking and moving
    /// speed, strength, escape time range, coin value, name, hook time limit and generation time
    /// delay. The common, rare, very rare and treasure groups below repeat the same fourteen
    /// fields.
    /// </summary>
    public GameObject[] _verycommonObject;
  
    public float[] _verycommObjectMaxWeight;
   
    public float[] _veryCommonObjectMinWeight;

    public float[] _verycommonObjectMaxLength;

    public float[] _verycommonObjectMinLength;

    public float[] _verycommonObjectBasedSpeed;
  
    public float[] _verycommfishShakingSpeed;
  
    public float[] _verycommonfishMovingSpeed;
   
    public float[] _verycommstrengthPower;
  
    public float[] _verycommEscapedTimeRange;
    
    public float[] _veryCommGenTimeDelay;
    
    /// <summary>
    /// Coin values are int arrays in every tier; every other numeric attribute is a float array.
    /// </summary>
    public int[] _verycommValueCoinsRange;

    public string[] _verycommfishName;

    public float[] _veryCommHookTimeLimit;
  
    public GameObject[] _commonObject;
   
    public float[] _commonMaxWeight;
   
    public float[] _commonObjectMinWeight;
  
    public float[] _commonObjectMaxLength;

    public float[] _commonObjetcMinLength;
   
    public float[] _commonObjectBasedSpeed;
  
    public float[] _commonfishShakingSpeed;
  
    public float[] _commonfishMovingSpeed;

    public float[] _commonstrengthPower;

    public float[] _commonEscapedTimeRange;

    public int[] _commonValueCoinsRange;


    public string[] _commfishName;

    public float[] _commHookTimeLimit;




   public float[] _commGenTimeDelay;   
   
    public GameObject[] _rareObject;
  
    public float[] _rareMaxWeight;
   
    public float[] _rareObjectMinWeight;
  
    public float[] _rareObjectMaxLength;
   
    public float[] _rareObjectMinLength;
   
    public float[] _rareObjectBasedSpeed;
  
    public float[] _rarefishShakingSpeed;
  
    public float[] _rarefishMovingSpeed;

    public float[] _rarestrengthPower;

    public float[] _rareEscapedTimeRange;

    public int[] _rareValueCoinsRange;
   
    public string[] _rarefishName;
    
    public float[] _rareHookTimeLimit;
   
    public float[] _rareGenTimeDelay;


    public GameObject[] _veryRareObject;
   
    public float[] _veryRareMaxWeight;
   
    public float[] _veryRareMinWeight;
    
    public float[] _veryRareObjectMaxLength;
   
    public float[] _veryRareObjectMinLength;
    
    public float[] _veryRareObjectBasedSpeed;
   
    public float[] _veryRarefishShakingSpeed;
    
    public float[] _veryRarefishMovingSpeed;

    public float[] _veryRarestrengthPower;

    public float[] _veryRareEscapedTimeRange;

    public int[] _veryRareValueCoinsRange;

    public string[] _veryRarefishName;

    public float[] _veryRareHookTimeLimit;
   
    public float[] _veryRareGenTimeDelay;


    public GameObject[] _TreasureObject;
   
    public float[] _TreasureObjectMaxWeight;
   
    public float[] _TreasureonObjectMinWeight;
   
    public float[] _TreasureonObjectMaxLength;
   
    public float[] _TreasureonObjectMinLength;
   
    public float[] _TreasureonObjectBasedSpeed;
  
   
    public float[] _TreasurefishShakingSpeed;
   
    public float[] _TreasureonfishMovingSpeed;
   
    public float[] _TreasurestrengthPower;

    public float[] _TreasureEscapedTimeRange;

    public string[] _TreasureObjectName;	

    public float[] _TreasureHookTimeLimit;

    public float[] _TreasureGenTimeDelay;

    public int[] _TreasureValueCoinsRange;
   
    public efishCatchingStatus _fishCatchChance;
   
    public int _Range;

}

[System.Serializable]
public class LevelGen
{
    /// <summary>
    /// Sixteen environment types; as with any serialized enum, member order fixes the stored values
    /// of _enivType.
    /// </summary>
    public enum eEnivType
    {
        Pond,
        Rivers1,
        Rivers2,
        Rivers3,
        Ocean1,
        Ocean2,
        Ocean3,
        Lake1,
        Lake2,
        Lake3,
        Trpoical1,
        Trpocial2,
        Tropical3,
        Underground1,
        Underground2,
        Underground3
    }
    public eEnivType _enivType;
    /// <summary>
    /// Each environment carries its own array of ObjectData, so tier contents can differ from one
    /// environment to another.
    /// </summary>
    public ObjectData[] _object;
    public int _mapObjectSize;
}
