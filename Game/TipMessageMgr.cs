/*
 * Keeps a single shared list of tip notices in arrival order, with the newest last; CurData
 * returns that last entry. Callers first put a notice in NewData and then call Add, which moves it
 * into the list. A new HaoYou notice replaces the first HaoYou entry already in the list. Add,
 * Remove() and RemoveAll each end by dropping notices whose age in server time has passed the
 * duel-apply limit.
 */
using UnityEngine;
using System.Collections.Generic;

public class TipMessageMgr
{
    /// <summary>
    /// Ordered oldest to newest, so the last element is the notice that CurData returns.
    /// </summary>
    private List<TipMessageData> TipMessageDatas = new List<TipMessageData>();

    /// <summary>
    /// Staging slot read by Add. Add clears it, so calling Add again without setting it first does
    /// nothing.
    /// </summary>
    public TipMessageData NewData;

    private static TipMessageMgr _ins;

    public TipMessageMgr()
    {
        
    }

    public static TipMessageMgr Ins
    {
        get 
        {
            // The instance is created on first access to Ins and is never replaced. There is no
            // locking around the creation.
            if (_ins == null)
            {
                _ins = new TipMessageMgr();
            }
            return _ins;
        }
    }

    public TipMessageData CurData
    {
        get
        {
            // Returns null when there are no notices.
            if (TipMessageDatas != null && TipMessageDatas.Count > 0)
            {
                return TipMessageDatas[TipMessageDatas.Count - 1];
            }
            return null;
        }
    }

    /// <summary>
    /// Drops notices whose age in server time has reached DuelApplyTime * 100. Removing by index
    /// while counting downward visits every entry, so all expired notices clear in one call.
    /// </summary>
    public void CheckOutTimeData()
    {
        if (TipMessageDatas == null || TipMessageDatas.Count == 0)
            return;
        for (int i = TipMessageDatas.Count - 1; i >= 0; i--)
        {
            // Worked example: if DuelApplyTime is 30, an entry is removed once the elapsed server
            // time reaches 3000.
            long tempTime = ViTimerInstance.SeverTime - TipMessageDatas[i].StartTime;
            if (tempTime >= (ConstValue.DuelApplyTime.Value) * 100)
            {
                TipMessageDatas.RemoveAt(i);
            }
        }
    }

    public void Add()
    {
        TipMessageData data = NewData;
        if (data == null)
            return;
        NewData = null;
        // The HaoYou case removes the first existing HaoYou entry and appends the new one. The new
        // notice therefore becomes the current one rather than keeping the old slot.
        if (data.MesType == MesTipType.HaoYou)
        {
            if (TipMessageDatas.Count == 0)
            {
                TipMessageDatas.Add(data);
            }
            else
            {
                for (int i = 0; i < TipMessageDatas.Count; i++)
                {
                    if (TipMessageDatas[i].MesType == MesTipType.HaoYou)
                    {
                        TipMessageDatas.RemoveAt(i);
                        break;
                    }
                }
                TipMessageDatas.Add(data);
            }
        }
        else
        {
            TipMessageDatas.Add(data);
        }
        CheckOutTimeData();
    }

    public void Remove()
    {
        if (TipMessageDatas != null && TipMessageDatas.Count > 0)
        {
            // Removes only the newest notice, the one CurData was returning, and then prunes
            // expired ones.
            TipMessageDatas.RemoveAt(TipMessageDatas.Count - 1);
        }
        CheckOutTimeData();
    }

    public void RemoveAll()
    {
        if (TipMessageDatas != null && TipMessageDatas.Count > 0)
        {
            TipMessageDatas.Clear();
        }
        CheckOutTimeData();
    }

    /// <summary>
    /// Matches on both type and start time. Unlike the other removal methods, it does not prune
    /// expired notices afterwards.
    /// </summary>
    public void Remove(MesTipType type, long startTime)
    {
        if (TipMessageDatas == null && TipMessageDatas.Count == 0)
            return;
        for (int i = 0; i < TipMessageDatas.Count; i++)
        {
            if (TipMessageDatas[i].MesType == type && TipMessageDatas[i].StartTime == startTime)
            {
                TipMessageDatas.RemoveAt(i);
            }
        }
    }
}
