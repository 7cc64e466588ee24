/*
 * Keeps the bank exchange history shown by the records list and answers two table lookups: the
 * level row for a bank level and the diamond price of the next exchange. The history list is
 * handed out by reference, so readers see later inserts and clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class UIBankBusiness
{
    private List<BankRewardInfoProperty> m_ExchangeDetail = new List<BankRewardInfoProperty>();

    public List<BankRewardInfoProperty> ExchangeDetail
    { get { return m_ExchangeDetail; } }

    public void Clear()
    {
        m_ExchangeDetail.Clear();
    }

    public void AddDetail(BankRewardInfoProperty item)
    {
        // Inserting at index 0 keeps the newest record first, which is the row drawn at the top of
        // the records list.
        m_ExchangeDetail.Insert(0, item);
    }

    public BankLevel GetBankLev(int level)
    {
        BankDataStruct tbldata = ViSealedXMLHashDB<BankDataStruct, BankDataStructCollect>.Datas[0];
        for (int i = 0; i < tbldata.BankLevelDataSection.BankLevelDatas.Length; i++)
        {
            if (level == tbldata.BankLevelDataSection.BankLevelDatas[i].Level)
                return tbldata.BankLevelDataSection.BankLevelDatas[i];
        }
        return null;
    }

    public int GetCost(int exchangeAmount)
    {
        var costdatalist = ViSealedXMLDB<CostDatalist>.GetData(0);
        for (int i = 0; i < costdatalist.list.Count; i++)
        {
            var data = costdatalist.list[i];
            if (data.ID == 10)
            {
                for (int j = 0; j < data.NumCostDatas.Count; j++)
                {
                    // Example: with three cost rows and exchangeAmount 3, 3 + 1 > 3, so the last
                    // row's cost is returned; otherwise the row whose Num equals exchangeAmount +
                    // 1 wins.
                    if (exchangeAmount + 1 > data.NumCostDatas.Count)
                    {
                        return data.NumCostDatas[data.NumCostDatas.Count - 1].Cost;
                    }
                    if (data.NumCostDatas[j].Num == exchangeAmount + 1)
                    {
                        return data.NumCostDatas[j].Cost;
                    }
                }
            }
        }

        return 0;
    }
}
