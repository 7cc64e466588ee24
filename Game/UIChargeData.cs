/*
 * Lazily built UI data for recharge screens. The first charge tiers are keyed by ID from the first
 * OperatingActivityData entry's FirstChargeSection. A VIP list is sorted by level, and a full copy
 * of the PayData table is kept. GetFirstChargeCornerMaskState decides whether the first-charge
 * corner mark shows, using total recharge and the player's FirstRechargeFlag bits.
 */
using System.Collections.Generic;

public class UIChargeData
{
    Dictionary<int, ChargeData> _chargeDatas;
    public Dictionary<int, ChargeData> ChargeDatas
    {
        get
        {
            // Built once on first access; later calls return the cached dictionary. An ID that
            // appears twice keeps the later entry.
            if (_chargeDatas == null)
            {
                _chargeDatas = new Dictionary<int, ChargeData>();
                ChargeData[] chargeDatas = ViSealedXMLHashDB<OperatingActivityData, OperatingActivityDataCollect>.Datas[0].FirstChargeSection.ChargeDatas;
                for (int i = 0; i < chargeDatas.Length; i++)
                {
                    _chargeDatas[chargeDatas[i].ID] = chargeDatas[i];
                }
            }
            return _chargeDatas;
        }
    }

    private bool _firstOpen = true;
    public bool FirstOpen
    {
        get { return _firstOpen; }
        set 
        { 
            _firstOpen = value;
            // Every assignment refreshes the first-charge corner mark, even when the value is
            // unchanged.
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eFirstCharge); 
        }
    }

    /// <summary>
    /// True while the screen has not been opened. Otherwise it is true when a tier's ChargeNum is
    /// reached but its bit (tier 1 is bit 1, tier 2 is bit 2) is unset. Example: flag 1 with
    /// recharge meeting tier 2 gives (1 &amp; 2) != 2, so the result is true.
    /// </summary>
    public bool GetFirstChargeCornerMaskState()
    {
        if (_firstOpen)
        {
            return true;
        }
        else
        {
            if (Player.LocalPlayer.ResValue(ResValueType.RES_VALUE_ALL_RECHARGE) >= UIDataMgr.Ins.UIChargeData.ChargeDatas[1].ChargeNum
                &&
                (Player.LocalPlayer.Property.FirstRechargeFlag.Value & 1) != 1)
            {
                return true;
            }
            if (Player.LocalPlayer.ResValue(ResValueType.RES_VALUE_ALL_RECHARGE) >= UIDataMgr.Ins.UIChargeData.ChargeDatas[2].ChargeNum
                &&
                (Player.LocalPlayer.Property.FirstRechargeFlag.Value & 2) != 2)
            {
                return true;
            }            
        }
        return false;
    }


    List<VIPData> _vipDatas;
    public List<VIPData> VipDatas
    {
        get
        {
            if (_vipDatas == null)
            {
                _vipDatas = new List<VIPData>();
                _vipDatas.AddRange(ViSealedXMLDB<VIPDatalist>.GetData(0).list);
                // Ascending by VIPLevel; the subtraction comparer orders level 1 before level 3.
                _vipDatas.Sort((VIPData t1, VIPData t2) => { return t1.VIPLevel - t2.VIPLevel; });
            }
            return _vipDatas;
        }
    }

    List<PayData> _payDatas;
    public List<PayData> PayDatas
    {
        get
        {
            if (_payDatas == null)
            {
                _payDatas = new List<PayData>();
                _payDatas.AddRange(ViSealedXMLHashDB<PayData, PayDataCollect>.Datas);
            }
            return _payDatas;
        }
    }
}
