/*
 * Holds one combat unit's attributes as EncFloat slots indexed by PropertyIndex, and derives
 * combat stats from them. ModValue adds to a slot, TestSetValue overwrites one and Reset zeroes
 * all of them. Every getter reads through GetValue(ushort), which truncates the stored float to an
 * int. Derived stats combine a base slot with a scale slot, read as a fraction of
 * ConstValue.PercentDenominator, and clamp where needed.
 */
using UnityEngine;

public class BattleProperty	// 属性集合，具体的战斗单位自己持有一个实例
{
    /// <summary>
    /// Reciprocal computed once, so a scale slot s becomes the fraction s * _PrecentDenominator by
    /// multiplication rather than division.
    /// </summary>
    static float _PrecentDenominator = 1.0f / ConstValue.PercentDenominator.Value;
    public static readonly byte[] KEY = new byte[]{
        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
    };
    
    // 值数组
    ViStaticArray<EncFloat> _Values = new ViStaticArray<EncFloat>((int)PropertyIndex.PROPERTY_INDEX_MAX);
    
    /// <summary>
    /// 构造函数
    /// </summary>
    public BattleProperty()
    {
    }

    public void Reset()
    {
        for (int i = 0; i < _Values.Length; ++i)
        {
            _Values[i] = (EncFloat)0f;
        }
    }
    
    public int GetValue(PropertyIndex Idx)
    {
        return GetValue((ushort)Idx);
    }

    /// <summary>
    /// 取属性数值
    /// </summary>
    /// <param name="uiIdx">属性的索引值</param>
    /// <returns>属性值</returns>
    public int GetValue(ushort uiIdx)
    {
        if (uiIdx >= (int)PropertyIndex.PROPERTY_INDEX_MAX)
            return 0;
        
        // Casting float to int truncates toward zero, so a stored 12.7 reads as 12 and -12.7 reads
        // as -12.
        return (int)(float)_Values[uiIdx];
    }
    
    public void ModValue(PropertyIndex uiIdx, int iValue)
    {
        ModValue((ushort)uiIdx, iValue);
    }

    /// <summary>
    /// 修改属性数值
    /// </summary>
    /// <param name="uiIdx">属性的索引</param>
    /// <param name="iValue">属性的修改值</param>
    public void ModValue(ushort uiIdx, int iValue)
    {
        // Accumulates on the unrounded float, so ModValue(+5) followed by ModValue(-5) restores
        // the slot exactly.
        float rVal = (float)_Values[uiIdx] + (float)iValue;
        _Values[uiIdx] = (EncFloat)rVal;
    }
    
    public void TestSetValue(PropertyIndex uiIdx, int iValue)
    {
        if (uiIdx >= PropertyIndex.PROPERTY_INDEX_MAX)
        {
            return;
        }

        _Values[(ushort)uiIdx] =  (EncFloat)iValue;
    }
    
    /// <summary>
    /// 获取当前最大生命值
    /// </summary>
    public int GetHPMax()
    {
        // The HP scale is not clamped, so only this product is truncated to int.
        return (int)((float)GetValue(PropertyIndex.MaxHP) *
                     (1 + (float)GetValue(PropertyIndex.MaxHPScale) * _PrecentDenominator));
    }

    /// <summary>
    /// 获取移动速度
    /// </summary>
    /// <returns>移动速度</returns>
    public float GetSpeed()
    {
        // The factor is clamped to [0, 1.4]: with MoveSpeed 350 and a factor above 1.4, the result
        // is 350 * 1.4 / 100 = 4.9.
        float rSpeed = (float)GetValue(PropertyIndex.MoveSpeed)
                * Mathf.Clamp(1 + (float)GetValue(PropertyIndex.MoveSpeedScale) * _PrecentDenominator, 0, 1.4f);
        
        return rSpeed / 100f;   // 转为单位时间的移动距离
    }

    public float GetAttackSpeedScale()
    {
        float rSpeed = Mathf.Clamp(1 + (float)GetValue(PropertyIndex.AttackSpeedScale) * _PrecentDenominator, 0.6f, 1.4f);
        return rSpeed;
    }

    /// <summary>
    /// 获取攻击速度
    /// </summary>
    /// <returns>攻速</returns>
    public float GetAttackSpeed()
    {
        float rSpeed = (float)GetValue(PropertyIndex.AttackSpeed)
                * Mathf.Clamp(1 + (float)GetValue(PropertyIndex.AttackSpeedScale) * _PrecentDenominator, 0.6f, 1.4f);
        
        return rSpeed;
    }

    /// <summary>
    /// 获取CD影响属性
    /// </summary>
    public float GetCDDec()
    {
        // The scale is subtracted, so raising CDDec lowers the factor, and the factor never drops
        // below 0.6.
        float rCDDec = Mathf.Clamp(1 - (float)GetValue(PropertyIndex.CDDec) * _PrecentDenominator, 0.6f, 1.4f);

        return rCDDec;
    }

    /// <summary>
    /// 获取霸体属性
    /// </summary>
    public int GetBreak()
    {
        int nBreak = GetValue(PropertyIndex.Break);
        if (nBreak < 0)
        {
            nBreak = 0;
        }
        return nBreak;
    }

    /// <summary>
    /// 获取削减时间
    /// </summary>
    public int GetDebuffTimeDecRate()
    {
        int rate = GetValue(PropertyIndex.DebuffTimeDecRate);
        // Integer division happens before the clamp: 4599 gives 45 and then 40, 250 gives 2, and
        // -50 gives 0.
        rate = Mathf.Clamp(rate / 100, 0, 40);
        return rate;
    }

    public static int encrypt(int s)
    {
        // XOR is its own inverse, so decrypt(encrypt(x)) returns x for any KEY; the two bodies are
        // identical.
        for(int i=0; i<KEY.Length; i++)
        {
            s ^= KEY[i];
        }
        
        return s;
    }
    
    public static int decrypt(int s)
    {
        for(int i=0; i<KEY.Length; i++)
        {
            s ^= KEY[i];
        }

        return s;
    }
}
