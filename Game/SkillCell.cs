/*
 * Pooled record of one skill inside a skill chain, holding its template ID, weight, config and
 * base timings. The three timing getters scale the stored base values by factors read from Master.
 * Because of that, HostChain and Master must be assigned before any getter is read, since both are
 * null after InitObject or Reset. Instances come from and go back to SimpleObjectPoolManager
 * through GetInstance and Discard.
 */
using UnityEngine;

public class SkillCell : iSimpleManagedObjectInterface
{
    public SkillChainCell HostChain = null;
    public SkillTypeCell TypeMaster = null;
	public SkillSelectHandler Master = null;
    public int SkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
    float mCoolDownLenght;
    float mSkillChainCoolDownLenght;
    float mSkillChainResetTimeLenght;
    public int SkillWeight = 100;
    public SkillControllerContextConfigData SkillConfigData = null;

    public float CoolDownLenght
    {
        get
        {
            // Normal skills divide by attack speed and other skills multiply by cooldown
            // reduction. A base of 2 with ATKSpeedScaleFactor 1.25 gives 1.6 for a normal skill,
            // and a base of 2 with CDDecScaleFactor 0.8 gives 1.6 for any other skill.
            return mCoolDownLenght * (HostChain.IsNormalSkillType ? 1f : Master.CDDecScaleFactor) / (HostChain.IsNormalSkillType ? Master.ATKSpeedScaleFactor : 1f);
        }
        set
        {
            mCoolDownLenght = value;
        }
    }
    public float SkillChainCoolDownLenght
    {
        get
        {
            // Chain cooldown always scales with attack speed, whatever the skill type: 3 at factor
            // 1.5 gives 2.
            return  mSkillChainCoolDownLenght / Master.ATKSpeedScaleFactor;
        }
        set
        {
            mSkillChainCoolDownLenght = value;
        }
    }
    public float SkillChainResetTimeLenght
    {
        get
        {
            // float.MaxValue is passed through unscaled so the sentinel keeps its value. Any other
            // value is divided by attack speed, for example 3 at factor 1.5 gives 2.
            return mSkillChainResetTimeLenght == float.MaxValue ? float.MaxValue :  mSkillChainResetTimeLenght / Master.ATKSpeedScaleFactor;
        }
        set
        {
            mSkillChainResetTimeLenght = value;
        }
    }

    public void SkillIsExecuted()
    {
        
    }

    public void SkillFail(int _skillTemplate)
    {
       
        
    }
    public override void InitObject()
    {
        base.InitObject();
        HostChain = null;
        Master = null;
        TypeMaster = null;
        HostChain = null;
        SkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
        mCoolDownLenght = 0f;
        mSkillChainCoolDownLenght = 0f;
        mSkillChainResetTimeLenght = 0f;
        SkillWeight = 100;
        SkillConfigData = null;
    }


    /// <summary>
    /// Clears the same fields as InitObject, so a pooled cell comes back with identical defaults
    /// whichever path prepared it.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        HostChain = null;
        Master = null;
        TypeMaster = null;
        HostChain = null;
        SkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
        mCoolDownLenght = 0f;
        mSkillChainCoolDownLenght = 0f;
        mSkillChainResetTimeLenght = 0f;
        SkillWeight = 100;
        SkillConfigData = null;
    }

    public static SkillCell GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<SkillCell>(16, 16, 0);
    }

    public static void Discard(SkillCell _cell)
    {
        if (_cell == null)
            return;
        SimpleObjectPoolManager.Instance.Discard(_cell);
    }
}
