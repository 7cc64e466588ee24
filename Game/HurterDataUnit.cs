/*
 * Remembers who last hurt a character and when, measured on the level-load clock. HurtEvent stamps
 * the hurter and time, TimeLenght gives the seconds elapsed, and Verify drops the record once the
 * hurter is no longer a valid character. Instances are pooled, and Reset clears them back to the
 * no-hurt state.
 */
using UnityEngine;

public class HurterDataUnit : iSimpleManagedObjectInterface
{
    public static readonly int MaxHurterDataUnitCount = 6;

    #region private
    private ulong mHurterID;
    /// <summary>
    /// float.MinValue means no hurt is recorded; TimeLenght turns that into float.MaxValue.
    /// </summary>
    private float mHurtTime  = float.MinValue;
    #endregion
    
    public void HurtEvent(ulong _hurterID)
    {
        mHurtTime = TimeMark;
        mHurterID = _hurterID;
    }
    
    public void GetHurter(ref ulong _hurterID,ref float _timeLenght)
    {
        _hurterID = mHurterID;
        _timeLenght = TimeLenght;
    }
    
    public bool Verify(iCharacterControllerBaseInterface _master)
    {
        // ID 0 means no hurter; an invalid hurter is cleared here so later calls see an empty
        // record.
        if(mHurterID == 0)
        {
            return false;
        }
        
        if(cCharacterManager.SkillValidCharacter(_master,mHurterID,true))
        {
            return true;
        }
        
        mHurterID = 0;
        mHurtTime = float.MinValue;
        return false;
    }
    
    public float TimeLenght
    {
        // Example: hurt stamped at 10.0 and TimeMark now 12.5 gives 2.5 seconds.
        get { return mHurtTime == float.MinValue ? float.MaxValue : (TimeMark - mHurtTime); }
    }

    public static float TimeMark
    {
        get
        {
            // The clock restarts on each level load, so stamps from an earlier level give wrong
            // lengths.
            return Time.timeSinceLevelLoad;
        }
    }

    public override void Reset()
    {
        mHurterID = 0;
        mHurtTime = float.MinValue;
    }


    public static HurterDataUnit GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<HurterDataUnit>
        (
            16,
            16,
            0
        );
    }

    public static void Discard(HurterDataUnit _obj)
    {
        SimpleObjectPoolManager.Instance.Discard<HurterDataUnit>(_obj);
    }
}
