/*
 * Keeps a client-side snapshot of the local player's stones. For the equipment or beast being
 * edited, it works out which of four holes are open, which stones could go in them, and whether a
 * red-point hint should show. StoneList is filled from the player's stone array when the object is
 * built, only InitStoneList refreshes it, and every query and install method reads from that
 * snapshot. The caller sets the page type and the current equipment or beast, then calls
 * InitEquipBeastStoneItemList, because the hole-based methods index its four entries. Install
 * methods send put-on requests through PlayerClientCellInvoker with 1-based slot numbers and leave
 * the snapshot untouched, while a three-entry list, StoneItemList, holds picked stones for the
 * one-click fill helpers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class StoneListData
{
    /// <summary>
    /// Selects which holder the hole methods act on: Equip uses mCurrentDominateEquip and AnimalUp
    /// uses mCurrentBeastBaseData. For any other value the install and red-point methods return
    /// their default result (false, -1 or 1).
    /// </summary>
    private StonePageType mCurrentType;
    private DominateEquip mCurrentDominateEquip;
    private DominateBeastBaseData mCurrentBeastBaseData;
    /// <summary>
    /// ID of the stone the one-click fill methods start from; they look it up in StoneList and read
    /// its fields without checking, so it should be a key there.
    /// </summary>
    private int mCureentStoneBaseDataID;
    /// <summary>
    /// Read by GetStoneList, which returns an empty list while this is false. The IsStonePage
    /// parameter of GetStoneListByTypeList shadows it and is a separate value.
    /// </summary>
    private bool IsStonePage;

    /// <summary>
    /// Snapshot of the stones the local player owns, keyed by stone ID; one entry can stand for
    /// several copies through Count, and this class treats PutOnID 0 as a stone not placed on any
    /// equipment or beast.
    /// </summary>
    private Dictionary<int, DominateStoneProperty> StoneList = new Dictionary<int, DominateStoneProperty>();
    /// <summary>
    /// Three picked-stone slots built by InitStoneItemList; an entry with ID 0 is empty, and Count
    /// is how many copies of that stone the slot holds.
    /// </summary>
    private List<DominateStoneProperty> StoneItemList = new List<DominateStoneProperty>();
    /// <summary>
    /// Four entries, one per hole of the current equipment or beast, in hole order; index i maps to
    /// server slot i + 1, ID 0 marks an empty hole and Type is the stone type the hole accepts.
    /// </summary>
    private List<DominateStoneProperty> EquipBeastStoneItemList = new List<DominateStoneProperty>();
    /// <summary>
    /// Attribute key to summed value from placed stones, rebuilt on each UpdateCurrentAttribute
    /// call.
    /// </summary>
    private Dictionary<string, int> PowerTypeList = new Dictionary<string, int>();

    /// <summary>
    /// Reads Player.LocalPlayer during construction, so the local player and its stone list must
    /// already exist; the page type starts as Equip.
    /// </summary>
    public StoneListData()
    {
        InitStoneList();
        mCurrentType = StonePageType.Equip;
    }

    public void SetCurrentType(StonePageType type)
    {
        mCurrentType = type;
    }


    public StonePageType GetCurrentType()
    {
        return mCurrentType;
    }

    public StonePageType CurrentPageType
    {
        get
        {
            return mCurrentType;
        }
        set
        {
            mCurrentType = value;
        }
    }

    /// <summary>
    /// Refreshes the snapshot from the player's stone array. Dictionary.Add throws if two entries
    /// report the same ID, and no other method here writes StoneList, so call this again after the
    /// player's stones change.
    /// </summary>
    public void InitStoneList()
    {
        StoneList.Clear();
        foreach (var v in (Player.LocalPlayer.Property.DominateStoneList.Array))
        {
            DominateStoneProperty mystr = (DominateStoneProperty)v.Value.Property;
            StoneList.Add(mystr.ID, mystr);
        }
    }

    /// <summary>
    /// Rebuilds the four hole entries as empty placeholders (ID 0) that carry only each hole's
    /// accepted type from the unlock table of the current beast or equipment. The matching current
    /// holder must be set first; for a page type other than AnimalUp or Equip the type list stays
    /// empty and reading m[0] throws.
    /// </summary>
    public void InitEquipBeastStoneItemList()
    {
        EquipBeastStoneItemList.Clear();
        List<int> m = new List<int>();
        if (mCurrentType == StonePageType.AnimalUp)
        {
            DominateBeastStoneUnlockData mydata = UIDataMgr.Ins.UIMasterData.GetDominateBeastStoneUnlockDatasByBeastType(mCurrentBeastBaseData.ID);
            m.Add(mydata.Hole_Type_1);
            m.Add(mydata.Hole_Type_2);
            m.Add(mydata.Hole_Type_3);
            m.Add(mydata.Hole_Type_4);
        }
        else if (mCurrentType == StonePageType.Equip)
        {
            DominateEquipStoneUnlockData mydata = UIDataMgr.Ins.UIMasterData.GetDominateEquipStoneUnlockDataByEquipType(mCurrentDominateEquip.Type);
            m.Add(mydata.Hole_Type_1);
            m.Add(mydata.Hole_Type_2);
            m.Add(mydata.Hole_Type_3);
            m.Add(mydata.Hole_Type_4);
        }
        // Exactly four holes are built, one per Hole_Type field added above.
        for (int i = 0; i < 4; i++)
        {
            DominateStoneProperty mystr = new DominateStoneProperty();
            mystr.ID = 0;
            mystr.Type = m[i];
            EquipBeastStoneItemList.Add(mystr);         
        }
     
    }
    /// <summary>
    /// Resets the three picked-stone slots to empty entries with ID 0 and Count 0.
    /// </summary>
    public void InitStoneItemList()
    {
        StoneItemList.Clear();
        for (int i = 0; i < 3; i++)
        {
            DominateStoneProperty mystr = new DominateStoneProperty();
            mystr.ID = 0;
            mystr.Count = 0;
            StoneItemList.Add(mystr);
        }
    }

    public DominateEquip GetmCurrentDominateEquip() 
    {
        return mCurrentDominateEquip;
    }

    public void SetmCurrentBeastBaseData(DominateBeastBaseData data)
    {
        mCurrentBeastBaseData = data;
    }
    public DominateBeastBaseData GetCurrentBeastBaseData()
    {
        return mCurrentBeastBaseData;
    }


    public void SetmCurrentDominateEquip(DominateEquip equipinfo)
    {
        mCurrentDominateEquip = equipinfo;
    }

    /// <summary>
    /// Replaces a hole entry outright; Solt is the 0-based index into the four holes, not the
    /// 1-based server slot.
    /// </summary>
    public void _SetEquipBeastStoneItemList(int Solt,DominateStoneProperty intro)
    {
        EquipBeastStoneItemList[Solt] = intro;
    }

    /// <summary>
    /// Adds one copy of intro to a picked-stone slot: if the slot already holds that stone ID its
    /// Count goes up by one, otherwise the slot becomes intro with Count 1. Example: the slot holds
    /// ID 8 with Count 2 and intro has ID 8, so the slot becomes ID 8 with Count 3.
    /// </summary>
    public void _SetStoneItemList(int Solt,DominateStoneProperty intro)
    {
        if (StoneItemList[Solt].ID == intro.ID)
        {
            StoneItemList[Solt] = SetAddStoneList(StoneItemList[Solt]);
        }
        else
        {
            StoneItemList[Solt] = SetFirstStoneList(intro);
        }
    }

    /// <summary>
    /// Replaces the slot with intro as given, keeping intro's own Count rather than starting at 1.
    /// </summary>
    public void NewSetStoneItemList(int Solt,DominateStoneProperty intro)
    {
        StoneItemList[Solt] = intro;
    }

    /// <summary>
    /// Builds a new entry with every field of intro and Count one higher, reading intro without
    /// changing it.
    /// </summary>
    public DominateStoneProperty SetAddStoneList(DominateStoneProperty intro)
    {
        DominateStoneProperty mystr = new DominateStoneProperty()
        {
            ID = intro.ID,
            Exp = intro.Exp,
            Level = intro.Level,
            PutOnID = intro.PutOnID,
            PutOnType = intro.PutOnType,
            Slot = intro.Slot,
            Type = intro.Type,
            Count = intro.Count + 1
        };

        return mystr;
    }
    /// <summary>
    /// Same field copy as SetAddStoneList but with Count set to 1, which starts a fresh stack in a
    /// slot.
    /// </summary>
    public DominateStoneProperty SetFirstStoneList(DominateStoneProperty intro)
    {
        DominateStoneProperty Mynew = new DominateStoneProperty()
        {
            ID = intro.ID,
            Exp = intro.Exp,
            Level = intro.Level,
            PutOnID = intro.PutOnID,
            PutOnType = intro.PutOnType,
            Slot = intro.Slot,
            Type = intro.Type,
            Count = 1
        };
        return Mynew;
    }

    /// <summary>
    /// Copy of intro with ChaZhi copies taken off; Count 5 with ChaZhi 2 gives 3, and no lower
    /// bound is applied to the result.
    /// </summary>
    public DominateStoneProperty SubStoneList(DominateStoneProperty intro, int ChaZhi)
    {
        DominateStoneProperty Mynew = new DominateStoneProperty()
        {
            ID = intro.ID,
            Exp = intro.Exp,
            Level = intro.Level,
            PutOnID = intro.PutOnID,
            PutOnType = intro.PutOnType,
            Slot = intro.Slot,
            Type = intro.Type,
            Count = intro.Count - ChaZhi
        };
        return Mynew;
    }
    /// <summary>
    /// Hands out the list itself, so changes the caller makes to it are seen by every method here.
    /// </summary>
    public List<DominateStoneProperty> _GetStoneItemList()
    {
        return StoneItemList;
    }

    public void SetmCureentStoneBaseDataID(int ID)
    {
        mCureentStoneBaseDataID = ID;
    }

    public int GetmCureentStoneBaseDataID()
    {
        return mCureentStoneBaseDataID;
    }

    /// <summary>
    /// True only when every hole entry holds a stone (ID above 0); locked holes are checked too,
    /// and an empty list gives true.
    /// </summary>
    public bool GetEquipBeastStoneItemList()
    {
        
        foreach (DominateStoneProperty mTstr in EquipBeastStoneItemList)
        {
            if (mTstr.ID <= 0)
            {
                return false;
            }
        }
        return true;         
    }

    /// <summary>
    /// Returns the accepted type of the first empty hole among the open ones, scanning in hole
    /// order; holes at or past the open count are ignored. It gives -1 when every open hole is
    /// filled or none is open. Example: open count 2 and holes [ID 4, ID 0, ID 0, ID 0] give the
    /// Type of hole 1.
    /// </summary>
    public int GetEquipBeastStoneItemListFirstKongType()
    {
        int Count = 0;
        if (mCurrentType == StonePageType.AnimalUp)
        {
            Count = GetBeastStoneJieSuoCount();
        }
        else if (mCurrentType == StonePageType.Equip)
        {
            Count = GetEquipStoneJieSuoCount();
        }
        for (int i = 0; i < EquipBeastStoneItemList.Count; i++)
        {
            if (EquipBeastStoneItemList[i].ID == 0 && i<Count)
            {
                return EquipBeastStoneItemList[i].Type;
            }
        }
        return -1;          ////代表全满
    }

    public void SetCurrentIsStonePage(bool Istrue)
    {
        IsStonePage = Istrue;
    }

    public bool GetCurretnIsStonePage()
    {
        return IsStonePage;
    }

    /// <summary>
    /// Flattens the picked-stone slots into one ID per copy, skipping empty slots. Example: slots
    /// [ID 5 Count 2, empty, ID 7 Count 1] give [5, 5, 7].
    /// </summary>
    public List<int> GetStoneList()
    {
        List<int> lis = new List<int>();
        if (IsStonePage)
        {
            for (int i = 0; i < StoneItemList.Count; i++)
            {
                if (StoneItemList[i].ID != 0)
                {
                    for (int j = 0; j < StoneItemList[i].Count; j++)
                    {
                        lis.Add(StoneItemList[i].ID);
                    }
                }
            }
        }
        
        return lis;
    }
    //获取所有光环，和已经装备的光环不包括光环合成界面
    public List<DominateStoneProperty> GetStoneListByTypeList(List<int> StoneTypeList, List<int> StoneIdList,bool IsStonePage)
    {
        // Collects unplaced stones of the listed types. With IsStonePage true, each time a stone's
        // ID occurs in StoneIdList one copy is used up: Count is lowered while above 1, and the
        // stone is left out once an occurrence finds it at 1. Example: Count 2 with the ID listed
        // twice, the first occurrence lowers Count to 1 and the second drops the stone.
        List<DominateStoneProperty> mylist = new List<DominateStoneProperty>();
        if (IsStonePage)
        {
            for (int i = 0; i < StoneTypeList.Count; i++)
            {
                foreach (var v in StoneList)
                {
                    DominateStoneProperty mystr = v.Value;

                    // The Contains check keeps a stone from being added twice when StoneTypeList
                    // repeats a type.
                    if (mystr.Type == StoneTypeList[i] && mystr.PutOnID == 0 && !mylist.Contains(mystr))
                    {
                        bool mytype = true;
                        for (int k = 0; k < StoneIdList.Count; k++)
                        {
                            if (StoneIdList[k] == mystr.ID)
                            {
                                if (mystr.Count > 1)
                                {
                                    mystr.Count = mystr.Count - 1;

                                }
                                else
                                {
                                    mytype = false;
                                }
                            }
                        }
                        if (mytype)
                        {
                            mylist.Add(mystr);
                        }
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < StoneTypeList.Count; i++)
            {
                foreach (var v in StoneList)
                {
                    DominateStoneProperty mystr = v.Value;
                    if (mystr.Type == StoneTypeList[i] && mystr.PutOnID == 0 && !mylist.Contains(mystr))
                    {
                        mylist.Add(mystr);
                    }
                }
            }
        }


        // Sorted best first: higher Level, then higher Exp, then larger Count.
        mylist.Sort(CompareStoneList);

        // Pads with ID 0 placeholders to at least 16 entries, and beyond that to the next multiple
        // of 4. Example: 5 stones get 11 placeholders, 18 stones get (18 / 4 + 1) * 4 - 18 = 2,
        // and 20 stones get none.
        int KongCount = 0;
        if (mylist.Count < 16)
        {
            KongCount = 16 - mylist.Count;
        }
        else
        {
            if (mylist.Count % 4 == 0)
            {
                KongCount = 0;
            }
            else
            {
                KongCount = ((mylist.Count) / 4 + 1) * 4 - mylist.Count;
            }
        }
        for (int i = 0; i < KongCount; i++)
        {
            DominateStoneProperty mystr = new DominateStoneProperty();
            mystr.ID = 0;
            mylist.Add(mystr);
        }

        return mylist;

    }
    //光环排序
    public int CompareStoneList(DominateStoneProperty left, DominateStoneProperty right)
    {
        // Orders best first for List.Sort, where a negative result puts left ahead: higher Level
        // wins, then higher Exp, then larger Count, and 0 comes back only when all three match.
        if ((int)left.Level > (int)right.Level)
        {
            return -1;
        }
        else if ((int)left.Level == (int)right.Level)
        {
            if (left.Exp > right.Exp)
            {
                return -1;
            }
            else if (left.Exp == right.Exp)
            {
                if (left.Count > right.Count)
                {
                    return -1;
                }
                else if (left.Count == right.Count)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return 1;
            }
        }
        else
        {
            return 1;
        }
    }
    //找到同一type类型，相同level,经验值符合等级的total number的id

    public int GetItemCountByTypeAndLevel(int type, int level)
    {
        // Counts copies, placed or not, of stones of this type and level whose Exp equals the
        // level table's SelfExp for that type and level. Example: matching entries with Count 3
        // and Count 1 give 4, and a stone at the right level with a different Exp is left out.
        DominateStoneProperty mystr;
        DominateStoneLevelData mydata = UIDataMgr.Ins.UIMasterData.GetDominateStoneLevelDatasByTypeAndLevel(type, level);
        int counts = 0;
        foreach (var v in (StoneList))
        {
            mystr = v.Value;
            if (mystr.Type == type && mystr.Level == level && mystr.Exp == mydata.SelfExp)
            {
                counts = counts + mystr.Count;
            }
        }
        return counts;

    }

    /// <summary>
    /// Lists unplaced stones of type Types, then subtracts the copies already held in MyStoneList,
    /// matched by ID, so only the remaining copies are offered; the result is sorted best first.
    /// Example: 5 copies owned and a slot holding Count 2 leave an entry with Count 3, while a slot
    /// holding all 5 removes the stone.
    /// </summary>
    public List<DominateStoneProperty> GetDominateStonePropertyByType(int Types, List<DominateStoneProperty> MyStoneList)
    {
        List<DominateStoneProperty> mylist = new List<DominateStoneProperty>();
        foreach (var v in (StoneList))
        {
            DominateStoneProperty mystr = v.Value;
            if (mystr.Type == Types && mystr.PutOnID == 0 && !mylist.Contains(mystr))
            {
                mylist.Add(mystr);
            }
        }

        for (int i = 0; i < MyStoneList.Count; i++)
        {
            for (int j = 0; j < mylist.Count; j++)
			{
                if (mylist[j].ID == MyStoneList[i].ID)
			    {
			        int ViewnumberID = mylist[j].Count;
                    int ChaZhi = mylist[j].Count - MyStoneList[i].Count; 
                    if (ChaZhi == 0)
                    {
                        // StoneList is keyed by ID, so each ID appears once in mylist and at most
                        // one j matches per slot.
                        mylist.Remove(mylist[j]);
                    }
                    else
                    {
                        // The reduced copy goes back at the same index, so mylist keeps its order
                        // until the sort below.
                        DominateStoneProperty MynewStr = new DominateStoneProperty();
                        MynewStr = SubStoneList(mylist[j], MyStoneList[i].Count);
                        mylist.Remove(mylist[j]);
                        mylist.Insert(j, MynewStr);
                    }                   
   
			    }			 
			}
        }

        mylist.Sort(CompareStoneList);

        
        return mylist;

    }

    /// <summary>
    /// Finds the stone placed in one hole: stonetype is the stone type, type the PutOnType, ID the
    /// holder's PutOnID and solt the 1-based slot. When nothing matches the returned value has ID
    /// 0, so check ID before relying on its other fields.
    /// </summary>
    public DominateStoneProperty GetStoneProperty(int type,int ID,int stonetype,int solt)
    {
        DominateStoneProperty mystr;
        mystr = new DominateStoneProperty();

        foreach (var v in (StoneList))
        {
            mystr = v.Value;
            if (mystr.Type == stonetype && mystr.PutOnType == type && mystr.PutOnID == ID && solt == mystr.Slot)
            {
                return mystr;
            }
        }
        mystr.ID = 0;
        return mystr;

    }

    /// <summary>
    /// Puts the best unplaced stone of StoneType (higher Level, then Exp, then Count) into info and
    /// returns true. When there is none it returns false and leaves info as passed.
    /// </summary>
    public bool ControlInsTallToTheSoltPosition(ref  DominateStoneProperty info,int StoneType)
    {
        List<DominateStoneProperty> mylist = new List<DominateStoneProperty>();

        foreach (var v in (StoneList))
        {
            if (v.Value.Type == StoneType)
            {
                if (v.Value.PutOnID == 0 && !mylist.Contains(v.Value))
                {
                    mylist.Add(v.Value);
                }
            }
        }
        mylist.Sort(CompareStoneList);

        if (mylist.Count > 0)
        {
            info = mylist[0];
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Looks up a stone by ID and returns default(DominateStoneProperty) when the ID is unknown, so
    /// a missing key does not throw here.
    /// </summary>
    public DominateStoneProperty GetStonePropertys(int Id)
    {
        if (StoneList.ContainsKey(Id))
        {
            return StoneList[Id];
        }
        return default(DominateStoneProperty);
    }

    /// <summary>
    /// True when the picked-stone slots can take one more copy of str: a slot is empty, or a slot
    /// already holding str's ID has fewer copies than str.Count. Slots are checked in order and the
    /// first empty or roomy one decides. Example: str.Count 2 with slots [str's ID at Count 2, ID
    /// 9, ID 4] gives false.
    /// </summary>
    public bool ControlCanAddStoneToTheToneList(DominateStoneProperty str)
    {
        for (int i = 0; i < StoneItemList.Count; i++)
        {
            if (StoneItemList[i].ID == 0)
            {
                return true;
            }
            else
            {
                if (StoneItemList[i].ID == str.ID)
                {
                    if (StoneItemList[i].Count < str.Count)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public bool CanOneClickAgain()
    {    
        bool IsKting = false;

        DominateStoneProperty mystr = GetStonePropertys(mCureentStoneBaseDataID);
        int df = mystr.Exp;
      
        return IsKting;


    }

    /// <summary>
    /// One-click fill of the picked-stone slots from the current stone's type. Candidates are the
    /// unplaced copies left after subtracting what the slots already hold, best first. Returns 0
    /// with no candidates, 2 if any slot was overwritten, otherwise 1.
    /// </summary>
    public int YiJianFangRu()
    { 
       DominateStoneProperty mystr = GetStonePropertys(mCureentStoneBaseDataID);

       List<DominateStoneProperty> mystrlist = GetDominateStonePropertyByType(mystr.Type, (StoneItemList));

       if (mystrlist.Count < 1)
       {
           return 0;
       }

       int mytypes = 1;
       int MyIndex = 0;
       int MyNumber = mystrlist[MyIndex].Count;

       // A slot whose Level is below the current candidate's gets that whole candidate entry,
       // Count included, and one copy is counted off. When a candidate runs out the next one is
       // taken, and the loop stops when none remain. Example: candidates A (Level 3, Count 2) and
       // B (Level 2, Count 1) with slot Levels [1, 5, 0]: slot 0 takes A, slot 1 is kept, slot 2
       // takes A and B becomes current.
       for (int i = 0; i < StoneItemList.Count; i++)
       {
           if (MyNumber > 0)
           {
               if (mystrlist[MyIndex].Level > StoneItemList[i].Level)
               {
                   mytypes = 2;
                   StoneItemList[i] = mystrlist[MyIndex];
                   MyNumber = MyNumber - 1;
                   if (MyNumber == 0)
                   {
                       MyIndex = MyIndex + 1;
                       if ((mystrlist.Count - MyIndex) > 0)
                       {
                           MyNumber = mystrlist[MyIndex].Count;               
                       }
                       else
                       {
                           break;
                       }

                   }
               }
           }
       }

       return mytypes;
      
    }

    /// <summary>
    /// Picks, cheapest first, enough unplaced copies of the current stone's type to cover the Exp
    /// it still lacks for its level. It returns an empty list when the current stone is at Level
    /// 10.
    /// </summary>
    public List<DominateStoneProperty> NewYiJianFangRu()
    {
        DominateStoneProperty mystr = GetStonePropertys(mCureentStoneBaseDataID);

        if (mystr.Level == 10)
        {
            List<DominateStoneProperty> muyuo = new List<DominateStoneProperty>();
            return muyuo; 
        }

        // The gap is the level table's MaxExp for this type and level minus the stone's Exp;
        // MaxExp 200 and Exp 150 leave 50.
        DominateStoneLevelData mydstr = UIDataMgr.Ins.UIMasterData.GetDominateStoneLevelDatasByTypeAndLevel(mystr.Type, mystr.Level);
        int ChaZhi = mydstr.MaxExp - mystr.Exp;
        List<DominateStoneProperty> mystrlist = new List<DominateStoneProperty>();

        foreach (var v in (StoneList))
        {
            DominateStoneProperty myTstr = v.Value;

            if (myTstr.Type == mystr.Type && myTstr.PutOnID == 0 && !mystrlist.Contains(myTstr))
            {
                mystrlist.Add(myTstr);
            }
        }
        // CompareInts sorts ascending by Level then Exp, so low-value stones are spent first.
        mystrlist.Sort(CompareInts);
        List<DominateStoneProperty> copylist = new List<DominateStoneProperty>();
        int MaxExp = 0;
        // Exp is summed copy by copy across stones; when the total reaches the gap, the stone is
        // added with only the copies used so far and the list is returned. Example: gap 100, A
        // (Exp 30, Count 2) and B (Exp 50, Count 3): both A copies give 60 and A is added whole,
        // then the first B copy reaches 110 and B is added with Count 1.
        for (int i = 0; i < mystrlist.Count; i++)
        {
            int MaxCount = mystrlist[i].Count;
            int currentcount = 0;

            for (int j = 0; j < mystrlist[i].Count; j++)
            {
                MaxExp = MaxExp + mystrlist[i].Exp;
                currentcount = currentcount + 1;

                if (MaxExp >= ChaZhi)
                {
                    DominateStoneProperty MynewStr = new DominateStoneProperty();
                    MynewStr.ID = mystrlist[i].ID;
                    MynewStr.Exp = mystrlist[i].Exp;
                    MynewStr.Level = mystrlist[i].Level;
                    MynewStr.PutOnID = mystrlist[i].PutOnID;
                    MynewStr.PutOnType = mystrlist[i].PutOnType;
                    MynewStr.Slot = mystrlist[i].Slot;
                    MynewStr.Type = mystrlist[i].Type;
                    MynewStr.Count = currentcount;
                    copylist.Add(MynewStr);
                    copylist.Sort(CompareInts);
                    return copylist;
                }       

            }

            // Reached when every copy of this stone was used without covering the gap, so the
            // stone goes in with its full Count.
            if (currentcount == mystrlist[i].Count)//代表全部装上
            {
                copylist.Add(mystrlist[i]);
            }

            // Stops at three entries, the number of picked-stone slots, even if the gap is not yet
            // covered.
            if (copylist.Count == 3)
            {
                break;
            }
        }

        copylist.Sort(CompareInts);

        return copylist;
    }
    /// <summary>
    /// True when the picked-stone slots already equal the given list position by position in ID and
    /// Count, with every slot past the list's end empty. Example: list [A with Count 2] matches
    /// slots [A Count 2, empty, empty] but not [A Count 1, empty, empty].
    /// </summary>
    public bool CanYiJianFangRu(List<DominateStoneProperty> mystr)
    {
        List<DominateStoneProperty> MylockList = mystr;
       
        for (int i = 0; i < StoneItemList.Count; i++)
        {
            if (i < MylockList.Count)
            {
                if (StoneItemList[i].ID != MylockList[i].ID || StoneItemList[i].Count != MylockList[i].Count)
                {
                    return false;
                }                   
            }
            else
            {
                if (StoneItemList[i].ID != 0)
                {
                    return false;
                }
            }          
        }

        return true;
    }

    /// <summary>
    /// Ascending order on Level then Exp, the reverse of CompareStoneList; Count is not compared,
    /// so stones equal on both compare as 0.
    /// </summary>
    private int CompareInts(DominateStoneProperty left, DominateStoneProperty right)
    {
        if ((int)left.Level > (int)right.Level)
        {
            return 1;
        }
        else if ((int)left.Level < (int)right.Level)
        {
            return -1;
        }
        else if (left.Exp < right.Exp)
        {
            return -1;
        }
        else if(left.Exp > right.Exp)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Same collection as the other overload with IsStonePage false, sorted best first, but without
    /// the placeholder padding.
    /// </summary>
    public List<DominateStoneProperty> GetStoneListByTypeList(List<int> typelist)
    {
        List<DominateStoneProperty> mylist = new List<DominateStoneProperty>();


        for (int i = 0; i < typelist.Count; i++)
        {
            foreach (var v in StoneList)
            {
                DominateStoneProperty mystr = v.Value;
                if (mystr.Type == typelist[i] && mystr.PutOnID == 0 && !mylist.Contains(mystr))
                {
                    mylist.Add(mystr);
                }
            }
        }

        //排序

        mylist.Sort(CompareStoneList);

        return mylist;

    }

    /// <summary>
    /// True when some stone of this type sits on the given holder. Both arguments are cast to sbyte
    /// before comparing, so only their low byte counts: 300 compares as 44. Elsewhere in this class
    /// PutOnType 1 is passed for equipment and 2 for beasts.
    /// </summary>
    public bool ConfineIsNotHaveThisStoneInThisEquip(int type,int euiqptype,int EquipOrBeast)
    {
        foreach (var v in StoneList)
        {
            DominateStoneProperty mystr = v.Value;
            if (mystr.Type == type && mystr.PutOnID == (sbyte)euiqptype && mystr.PutOnType == (sbyte)EquipOrBeast)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Counts the holes of the current equipment opened by its rank: each Hole_Unlock threshold at
    /// or below RankLevel adds one. Example: thresholds [1, 3, 5, 7] with RankLevel 4 give 2.
    /// Without slot info for this equipment type the fresh DominateEquipSoltInfo is used as is.
    /// Callers treat the first N holes as open, which matches this count only when thresholds rise
    /// from hole 1 to hole 4.
    /// </summary>
    private int GetEquipStoneJieSuoCount()
    {
        //装备上的宝石信息
        DominateEquipStoneUnlockData MydominateStone = UIDataMgr.Ins.UIMasterData.GetDominateEquipStoneUnlockDataByEquipType(mCurrentDominateEquip.Type);
        DominateEquipSoltInfo myinfo;
        myinfo = new DominateEquipSoltInfo();
        if (TryGetDominateEquipSlotInfo(ref myinfo, mCurrentDominateEquip.Type))
        {
            myinfo.Type = (sbyte)mCurrentDominateEquip.Type;
        }
        List<int> ScharLevel = new List<int>();

        ScharLevel.Add(MydominateStone.Hole_Unlock_1);
        ScharLevel.Add(MydominateStone.Hole_Unlock_2);
        ScharLevel.Add(MydominateStone.Hole_Unlock_3);
        ScharLevel.Add(MydominateStone.Hole_Unlock_4);
        int Number = 0;
        for (int i = 0; i < 4; i++)
        {
            if (myinfo.RankLevel >= ScharLevel[i])
            {
                Number = Number + 1;
            }
        }
        return Number;

    }

    /// <summary>
    /// Beast version of the open-hole count, compared against the beast's StarLevel; the beast is
    /// looked up by mCurrentBeastBaseData.ID, and a fresh DominateBeastProperty is used when it is
    /// not found.
    /// </summary>
    private int GetBeastStoneJieSuoCount()
    {
        DominateBeastStoneUnlockData MydominateStone = UIDataMgr.Ins.UIMasterData.GetDominateBeastStoneUnlockDatasByBeastType(mCurrentBeastBaseData.ID);
 
        DominateBeastProperty myinfo;
        myinfo = new DominateBeastProperty();
        if (TryGetDominateBeastSlotInfo(ref myinfo, mCurrentBeastBaseData.ID))
        {

        }
        List<int> ScharLevel = new List<int>();
       
        ScharLevel.Add(MydominateStone.Hole_Unlock_1);
        ScharLevel.Add(MydominateStone.Hole_Unlock_2);
        ScharLevel.Add(MydominateStone.Hole_Unlock_3);
        ScharLevel.Add(MydominateStone.Hole_Unlock_4);
        int Number = 0;
        for (int i = 0; i < 4; i++)
        {
            if (myinfo.StarLevel >= ScharLevel[i])
            {
                Number = Number + 1;
            }
        }
        return Number;

    }
    //下级宝石要安装的类型
    public List<int> GetBeastStoneJieSuoTypeList()
    {
        // Returns the accepted types of the current beast's open holes in hole order; a type
        // appears once for each open hole that takes it.
        DominateBeastStoneUnlockData MydominateStone = UIDataMgr.Ins.UIMasterData.GetDominateBeastStoneUnlockDatasByBeastType(mCurrentBeastBaseData.ID);
        DominateBeastProperty myinfo;
        myinfo = new DominateBeastProperty();
        if (TryGetDominateBeastSlotInfo(ref myinfo, mCurrentBeastBaseData.ID))
        { 
        
        }
        List<int> ScharLevel = new List<int>();
        List<int> ScharStoneType = new List<int>();
        ScharLevel.Add(MydominateStone.Hole_Unlock_1);
        ScharLevel.Add(MydominateStone.Hole_Unlock_2);
        ScharLevel.Add(MydominateStone.Hole_Unlock_3);
        ScharLevel.Add(MydominateStone.Hole_Unlock_4);
        ScharStoneType.Add(MydominateStone.Hole_Type_1);
        ScharStoneType.Add(MydominateStone.Hole_Type_2);
        ScharStoneType.Add(MydominateStone.Hole_Type_3);
        ScharStoneType.Add(MydominateStone.Hole_Type_4);
        List<int> MynewList = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            if (myinfo.StarLevel >= ScharLevel[i])
            {
                MynewList.Add(ScharStoneType[i]);
            }
        }

        return MynewList;

    }

    /// <summary>
    /// Places one stone on the current equipment or beast. Among open holes accepting str's type,
    /// an empty one gets it; otherwise the lowest-level one is replaced, but only if str's Level is
    /// higher. Returns true once a put-on request is sent, and false when nothing is open, no open
    /// hole takes the type, or every matching hole is at least str's Level.
    /// </summary>
    public bool SendMeesageToSerrverInstallStone(DominateStoneProperty str)
    {
        Dictionary<int, DominateStoneProperty> MyTypeNumber = new Dictionary<int, DominateStoneProperty>();
        
        //当前装备
        if (mCurrentType == StonePageType.Equip)
        {
            int Counts = GetEquipStoneJieSuoCount();
            if (Counts == 0)
            {
                return false;
            }

            // Only the first Counts holes are considered open; keys are hole indexes, so Add never
            // meets a duplicate.
            for (int i = 0; i < Counts; i++)
            {
                if (str.Type == EquipBeastStoneItemList[i].Type)
                {
                    DominateStoneProperty info = EquipBeastStoneItemList[i];
                    MyTypeNumber.Add(i, info);
                }
            }
            // The flag starts true and is cleared when a matching hole is empty, recording that
            // hole's index for the request.
            bool IsHaveSolt = true;
            int IsHaveSoltIndex = 0;
            foreach (var v in MyTypeNumber)
            { 
                DominateStoneProperty mystr = v.Value;
                if (mystr.ID == 0)
                {
                    IsHaveSolt = false;
                    IsHaveSoltIndex = v.Key;
                    break;
                }          
            }
            //说明有空槽直接放进去就ok  ,不需要考虑置换
            if (!IsHaveSolt)
            {
                List<DominateStonePutOnInfo> MsgList = new List<DominateStonePutOnInfo>();
                DominateStonePutOnInfo info = new DominateStonePutOnInfo();
                info.ID = str.ID;
                info.Slot = (sbyte)(IsHaveSoltIndex + 1);
                MsgList.Add(info);
                PlayerClientCellInvoker.DominateStonePutOnEquip(Player.LocalPlayer, mCurrentDominateEquip.Type, MsgList); 
                return true;
            }

            // Finds the lowest-level matching hole, where ties keep the hole met first. Example:
            // matching holes 0 (Level 2) and 2 (Level 4) with str at Level 3 send slot 1, while
            // str at Level 2 sends nothing.
            int MinSloItem = -1;
            int MinLevel = 255;
            foreach (var v in MyTypeNumber)
            {
                DominateStoneProperty mystr = v.Value;

                if (MinLevel > mystr.Level)
                {
                    MinSloItem = v.Key;
                    MinLevel = mystr.Level;
                }
            }
            // MinSloItem stays -1 only when no open hole takes this type, and the method then
            // falls through to return false.
            if (MinSloItem != -1)
            {
                if (MinLevel < str.Level)
                {                
                    List<DominateStonePutOnInfo> MsgList = new List<DominateStonePutOnInfo>();
                    DominateStonePutOnInfo info = new DominateStonePutOnInfo();
                    info.ID = str.ID;
                    info.Slot = (sbyte)(MinSloItem + 1);
                    MsgList.Add(info);
                    PlayerClientCellInvoker.DominateStonePutOnEquip(Player.LocalPlayer, mCurrentDominateEquip.Type, MsgList);         
                    return true;
                }           
                return false;
            }
        }

        //当前宠物
        else if (mCurrentType == StonePageType.AnimalUp)
        {
            // Beast branch: same steps, with the open count taken from StarLevel and the request
            // sent for mCurrentBeastBaseData.ID.
            int Counts = GetBeastStoneJieSuoCount();

            if (Counts == 0)
            {
                return false;
            }

            for (int i = 0; i < Counts; i++)
            {
                 if (str.Type == EquipBeastStoneItemList[i].Type)
                {
                    MyTypeNumber.Add(i, EquipBeastStoneItemList[i]);
                }
            }

            //说明有空槽直接放进去就ok  ,不需要考虑置换
            bool IsHaveSolt = true;
            int IsHaveSoltIndex = 0;
            foreach (var v in MyTypeNumber)
            {
                DominateStoneProperty mystr = v.Value;
                if (mystr.ID == 0)
                {
                    IsHaveSolt = false;
                    IsHaveSoltIndex = v.Key;
                    break;
                }
            }
            if (!IsHaveSolt)
            {
                List<DominateStonePutOnInfo> MsgList = new List<DominateStonePutOnInfo>();
                DominateStonePutOnInfo info = new DominateStonePutOnInfo();
                info.ID = str.ID;
                info.Slot = (sbyte)(IsHaveSoltIndex + 1);
                MsgList.Add(info);
                PlayerClientCellInvoker.DominateStonePutOnBeast(Player.LocalPlayer, mCurrentBeastBaseData.ID, MsgList);
                return true;
            }
            int MinSloItem = -1;
            int MinLevel = 255;
            //遍历字典找到最小的等级
            foreach (var v in MyTypeNumber)
            {

                DominateStoneProperty mystr = v.Value;

                if (MinLevel > mystr.Level)
                {
                    MinSloItem = v.Key;
                    MinLevel = mystr.Level;
                }
            }

            if (MinSloItem != -1)
            {
                 if (MinLevel < str.Level)       
                {
                    List<DominateStonePutOnInfo> MsgList = new List<DominateStonePutOnInfo>();       
                    DominateStonePutOnInfo info = new DominateStonePutOnInfo();
                    info.ID = str.ID;
                    info.Slot = (sbyte)(MinSloItem + 1);
                    MsgList.Add(info);
                    PlayerClientCellInvoker.DominateStonePutOnBeast(Player.LocalPlayer, mCurrentBeastBaseData.ID, MsgList);
                    return true;
                }
                 return false;
            }
			   	
        }

        return false;
    }


    /// <summary>
    /// Copies the player's slot info for an equipment type, keyed as ViStreamInt32, into info and
    /// returns true. When the type is absent info keeps what the caller passed, and callers here
    /// pass a fresh object as the fallback.
    /// </summary>
    public bool TryGetDominateEquipSlotInfo(ref DominateEquipSoltInfo info, int key)
    {
        if (Player.LocalPlayer.Property.DominateEquipSoltInfoList.Array.ContainsKey(new ViStreamInt32(key)))
        {
            info = (DominateEquipSoltInfo)Player.LocalPlayer.Property.DominateEquipSoltInfoList.Array[new ViStreamInt32(key)].Property;
            return true;
        }
        return false;
    }


    /// <summary>
    /// Beast counterpart keyed by beast ID; on a miss info is left as passed.
    /// </summary>
    private bool TryGetDominateBeastSlotInfo(ref DominateBeastProperty info, int key)
    {
        if (Player.LocalPlayer.Property.DominateBeastList.Array.ContainsKey(new ViStreamInt32(key)))
        {
            info = (DominateBeastProperty)Player.LocalPlayer.Property.DominateBeastList.Array[new ViStreamInt32(key)].Property;
            return true;
        }
        return false;
    }



    /// <summary>
    /// One-click install for the current equipment or beast: open holes are taken weakest first,
    /// and each gets the best unplaced stone of its type whose Level is strictly above the hole's.
    /// All picks go out in one put-on request. Returns 0 when no hole is open, 2 when a request was
    /// sent, and 1 when nothing improves or the page type is neither.
    /// </summary>
    public int show()
    {
        int mytype = 2;
        // Working dictionary separate from StoneList: copies handed out are taken off here so a
        // later hole cannot receive the same copy, while StoneList keeps its entries.
        Dictionary<int, DominateStoneProperty> dicforcopy = new Dictionary<int, DominateStoneProperty>();
        List<DominateStonePutOnInfo> infolist = new List<DominateStonePutOnInfo>();

        foreach (var v in StoneList)
        {
            DominateStoneProperty info = new DominateStoneProperty();
            info.ID = v.Value.ID;
            info.Level = v.Value.Level;
            info.PutOnID = v.Value.PutOnID;
            info.PutOnType = v.Value.PutOnType;
            info.Slot = v.Value.Slot;
            info.Type = v.Value.Type;
            info.Count = v.Value.Count;
            info.Exp = v.Value.Exp;
            dicforcopy.Add(v.Key, v.Value);
        }

        if (mCurrentType == StonePageType.Equip)
        {
            int Counts = GetEquipStoneJieSuoCount();
            if (Counts == 0)
            {
                mytype = 0;
                return mytype;
            }
            List<ItemMessages> li = new List<ItemMessages>();

            for (int i = 0; i < EquipBeastStoneItemList.Count; i++)
            {
                ItemMessages MyItem = new ItemMessages();
                MyItem.solt = i + 1;
                // Locked holes get Id -1, which neither branch below handles, so they are skipped;
                // open holes keep their stone ID, 0 when empty.
                if (i<Counts)
                {
                    MyItem.Id = EquipBeastStoneItemList[i].ID;
                }
                else
                {
                    MyItem.Id = -1;
                }
                
                MyItem.type = EquipBeastStoneItemList[i].Type;
                MyItem.level = EquipBeastStoneItemList[i].Level;
                MyItem.exp = EquipBeastStoneItemList[i].Exp;
                li.Add(MyItem);
            }
            

            // Sorted weakest first so the lowest holes get first pick. Example: two open type-T
            // holes at Levels 2 and 4 and one unplaced type-T stone at Level 5 with Count 1: the
            // Level 2 hole gets it, the copy is removed, and the Level 4 hole finds nothing.
            li.Sort(CompareInts);
            for (int i = 0; i < li.Count; i++)
            {
                if (li[i].Id == 0)                  //空位槽
                {
                    DominateStoneProperty Mystr = CanZhiHuanByTypeAndSolt(li[i].type, dicforcopy, li[i].level);
                    if (Mystr.ID > 0)
                    {
                        DominateStonePutOnInfo _DominateStonePutOnInfo = new DominateStonePutOnInfo();
                        _DominateStonePutOnInfo.ID = Mystr.ID;
                        _DominateStonePutOnInfo.Slot = (sbyte)li[i].solt;
                        infolist.Add(_DominateStonePutOnInfo);
                        // The copy used is taken off the working dictionary: Count drops by one
                        // when more remain, and the entry is removed when it was the last.
                        int ViewnumberID = dicforcopy[Mystr.ID].Count;
                        if (ViewnumberID > 1)
                        {         
                            DominateStoneProperty info = new DominateStoneProperty();
                            info.ID = dicforcopy[Mystr.ID].ID;
                            info.Level = dicforcopy[Mystr.ID].Level;
                            info.PutOnID = dicforcopy[Mystr.ID].PutOnID;
                            info.PutOnType = dicforcopy[Mystr.ID].PutOnType;
                            info.Slot = dicforcopy[Mystr.ID].Slot;
                            info.Type = dicforcopy[Mystr.ID].Type;
                            info.Count = dicforcopy[Mystr.ID].Count - 1;
                            info.Exp = dicforcopy[Mystr.ID].Exp;
                            dicforcopy[Mystr.ID] = info;
                        }
                        else
                        {
                            dicforcopy.Remove(Mystr.ID);        //当前这个光环没有了
                        }

                    }
                }

                else if (li[i].Id>0)
                {
                    DominateStoneProperty Mystr = CanZhiHuanByTypeAndSolt(li[i].type, dicforcopy, li[i].level);
                    if (Mystr.ID != 0)
                    {
                        DominateStonePutOnInfo _DominateStonePutOnInfo = new DominateStonePutOnInfo();
                        _DominateStonePutOnInfo.ID = Mystr.ID;
                        _DominateStonePutOnInfo.Slot = (sbyte)li[i].solt;
                        infolist.Add(_DominateStonePutOnInfo);

                        // Same deduction as for an empty hole, based on the Count of the entry
                        // just picked.
                        int ChaZhiStr = (Mystr.Count - 1);

                        if (ChaZhiStr == 0)//说明正好这个存在
                        {
                            dicforcopy.Remove(Mystr.ID);
                        }
                        else
                        { 
                            DominateStoneProperty info = new DominateStoneProperty();
                            info.ID = dicforcopy[Mystr.ID].ID;
                            info.Level = dicforcopy[Mystr.ID].Level;
                            info.PutOnID = dicforcopy[Mystr.ID].PutOnID;
                            info.PutOnType = dicforcopy[Mystr.ID].PutOnType;
                            info.Slot = dicforcopy[Mystr.ID].Slot;
                            info.Type = dicforcopy[Mystr.ID].Type;
                            info.Count = dicforcopy[Mystr.ID].Count - 1;
                            info.Exp = dicforcopy[Mystr.ID].Exp;
                            dicforcopy[Mystr.ID] = info;
                        }

                    }
                }
            }

            if (infolist.Count > 0)
            {
                PlayerClientCellInvoker.DominateStonePutOnEquip(Player.LocalPlayer, mCurrentDominateEquip.Type, infolist);  
                return 2;
            }
            else
            {
                return 1;
            }
            
        }

        else if (mCurrentType == StonePageType.AnimalUp)
        {
            // Beast branch: same steps with the StarLevel-based open count and the beast put-on
            // request.
            int Counts = GetBeastStoneJieSuoCount();
            if (Counts == 0)
            {
                mytype = 0;
                return mytype;
            }
            List<ItemMessages> li = new List<ItemMessages>();

            for (int i = 0; i < EquipBeastStoneItemList.Count; i++)
            {
                ItemMessages MyItem = new ItemMessages();
                MyItem.solt = i + 1;
                if (i<Counts)
                {
                    MyItem.Id = EquipBeastStoneItemList[i].ID;
                }
                else
                {
                    MyItem.Id = -1;
                }
               
                MyItem.type = EquipBeastStoneItemList[i].Type;
                MyItem.level =EquipBeastStoneItemList[i].Level;
                MyItem.exp = EquipBeastStoneItemList[i].Exp;
                li.Add(MyItem);
            }

            li.Sort(CompareInts);

            for (int i = 0; i < li.Count; i++)
            {
                if (li[i].Id == 0)                  //空位槽
                {
                    DominateStoneProperty Mystr = CanZhiHuanByTypeAndSolt(li[i].type, dicforcopy, li[i].level);
                    if (Mystr.ID > 0)
                    {
                        DominateStonePutOnInfo _DominateStonePutOnInfo = new DominateStonePutOnInfo();
                        _DominateStonePutOnInfo.ID = Mystr.ID;
                        _DominateStonePutOnInfo.Slot = (sbyte)li[i].solt;
                        infolist.Add(_DominateStonePutOnInfo);
                        int ViewnumberID = dicforcopy[Mystr.ID].Count;
                        if (ViewnumberID > 1)
                        {           
                            DominateStoneProperty info = new DominateStoneProperty();
                            info.ID = dicforcopy[Mystr.ID].ID;
                            info.Level = dicforcopy[Mystr.ID].Level;
                            info.PutOnID = dicforcopy[Mystr.ID].PutOnID;
                            info.PutOnType = dicforcopy[Mystr.ID].PutOnType;
                            info.Slot = dicforcopy[Mystr.ID].Slot;
                            info.Type = dicforcopy[Mystr.ID].Type;
                            info.Count = dicforcopy[Mystr.ID].Count - 1;
                            info.Exp = dicforcopy[Mystr.ID].Exp;
                            dicforcopy[Mystr.ID] = info;
                        }
                        else
                        {
                            dicforcopy.Remove(Mystr.ID);        //当前这个光环没有了
                        }

                    }
                }

                else if (li[i].Id > 0)
                {
                    DominateStoneProperty Mystr = CanZhiHuanByTypeAndSolt(li[i].type, dicforcopy, li[i].level);
                    if (Mystr.ID != 0)
                    {
                        DominateStonePutOnInfo _DominateStonePutOnInfo = new DominateStonePutOnInfo();
                        _DominateStonePutOnInfo.ID = Mystr.ID;
                        _DominateStonePutOnInfo.Slot = (sbyte)li[i].solt;
                        infolist.Add(_DominateStonePutOnInfo);

                        int ChaZhiStr = (Mystr.Count - 1);

                        if (ChaZhiStr == 0)//说明正好这个存在
                        {
                            dicforcopy.Remove(Mystr.ID);
                        }
                        else
                        {
                            DominateStoneProperty info = new DominateStoneProperty();
                            info.ID = dicforcopy[Mystr.ID].ID;
                            info.Level = dicforcopy[Mystr.ID].Level;
                            info.PutOnID = dicforcopy[Mystr.ID].PutOnID;
                            info.PutOnType = dicforcopy[Mystr.ID].PutOnType;
                            info.Slot = dicforcopy[Mystr.ID].Slot;
                            info.Type = dicforcopy[Mystr.ID].Type;
                            info.Count = dicforcopy[Mystr.ID].Count - 1;
                            info.Exp = dicforcopy[Mystr.ID].Exp;
                            dicforcopy[Mystr.ID] = info;
                        }


                    }
                }
            }

            if (infolist.Count > 0)
            {
                PlayerClientCellInvoker.DominateStonePutOnBeast(Player.LocalPlayer, mCurrentBeastBaseData.ID, infolist);
                return 2;
            }
            else
            {
                return 1;
            }
        }
        

        return 1;
    }

    //一键安装排序
    protected int CompareInts(ItemMessages left, ItemMessages right)
    {
        // Ascending by level, then exp, then slot number, so holes equal on level and exp are
        // taken in slot order.
        if (left.level > right.level)
        {
            return 1;
        }
        else if (left.level < right.level)
        {
            return -1;
        }
        else if (left.exp > right.exp)
        {
            return 1;
        }
        else if (left.exp < right.exp)
        {
            return -1;
        }
        else if (left.solt > right.solt)
        {
            return 1;
        }
        else 
        {
            return -1;
        }

    }

    public DominateStoneProperty CanZhiHuanByTypeAndSolt(int type, Dictionary<int, DominateStoneProperty> LinShi, int level)
    {
        // Returns the best unplaced stone of the type in LinShi when its Level is strictly above
        // level, otherwise an ID 0 entry. Example: a best candidate at Level 4 against a hole at
        // Level 4 gives ID 0.
        List<DominateStoneProperty> MyStoneLists = new List<DominateStoneProperty>();

        foreach (var v in LinShi)
        {
            DominateStoneProperty mystr = v.Value;
            if (mystr.PutOnID == 0 && mystr.Type == type)
            {
                MyStoneLists.Add(mystr);
            }
        }

        MyStoneLists.Sort(CompareStoneList);
        if (MyStoneLists.Count >= 1)
        {
            if (MyStoneLists[0].Level > level)
            {
                return MyStoneLists[0];
            }
        }

        return new DominateStoneProperty() { ID = 0 };
    }

    public int GetCurrentPowerByType(string name)
    {
        // Sums one attribute over placed stones (PutOnID not 0) using the level table row for each
        // stone's type and Level. AttrValue_1 is added when AttrType_1 matches name, and
        // AttrValue_2 only when the first does not match but AttrType_2 does. Each placed entry
        // adds its value once.
        DominateStoneProperty mstr = new DominateStoneProperty();
        int OriginalValue = 0;
        foreach (var v in StoneList)
        {
            mstr = v.Value;
            if (mstr.PutOnID != 0)
            {
                DominateStoneLevelData mydata = UIDataMgr.Ins.UIMasterData.GetDominateStoneLevelDatasByTypeAndLevel(mstr.Type, mstr.Level);
                if (mydata.AttrType_1.Equals(name))
                {
                    OriginalValue = OriginalValue + mydata.AttrValue_1;
                }
                else if (mydata.AttrType_2.Equals(name))
                {
                    OriginalValue = OriginalValue + mydata.AttrValue_2;
                }
            }
 
        }
        return OriginalValue;
    }

    public int GetCurrentAllPower()
    {
        // Sums MasterPower from the level table over every placed stone.
        int AllPower = 0;
        DominateStoneLevelData mydata;
        DominateStoneProperty mstr = new DominateStoneProperty();
       
        foreach (var v in StoneList)
        {
            mstr = v.Value;
            if (mstr.PutOnID != 0)
            {
                mydata = UIDataMgr.Ins.UIMasterData.GetDominateStoneLevelDatasByTypeAndLevel(mstr.Type, mstr.Level);
                AllPower = AllPower + mydata.MasterPower;
            } 
        }

        return AllPower;
    }

    public void UpdateCurrentAttribute()
    {
        // Rebuilds PowerTypeList from the attribute-name table: each name maps to a PropertyIndex
        // and back to a key, paired with GetCurrentPowerByType for that name. Dictionary.Add
        // throws if two names map to the same key, and each entry is also written to the Unity log
        // at error level.
        List<NameData> mylist=ViSealedXMLHashDB<NameData, AttributeNameCollect>.Datas;
        PowerTypeList.Clear();
        foreach (var o in mylist)
        {
            PropertyIndex MyEnum = UICommon.GetPropertyIndexByAttriName(o.Name);
            string MyKey=UICommon.GetAttriNameByPropertyIndex(MyEnum);
            
            Debug.LogError("o.Name="+o.Name+"***type="+MyEnum+"***key"+MyKey);
            PowerTypeList.Add(MyKey,  GetCurrentPowerByType(o.Name));
        }

    }

    private int DealWithPowerByType()
    {
       return 0;
    }

    public bool ControlBeastLittlePageShowRedPoint()
    { 
       // True when any beast the player owns has an open hole that an unplaced stone would
       // improve; false when the player has no beasts.
       List<DominateBeastProperty> MyBeastList=new List<DominateBeastProperty>();
       foreach (var v in Player.LocalPlayer.Property.DominateBeastList.Array)
       {
           DominateBeastProperty info = (DominateBeastProperty)v.Value.Property;
           MyBeastList.Add(info);
       }

       if (MyBeastList.Count < 1)
       {
           return false;
       }

       for (int i = 0; i < MyBeastList.Count; i++)
       {
           if (ControlSingleRedBeast(MyBeastList[i]))
           { 
               return true;
           }     
       }
        return false;
    }


    public bool ControlSingleRedBeast(DominateBeastProperty mytstr)
    {
        // Checks one beast's holes opened by StarLevel against its TemplateID's unlock thresholds.
        // A hole flags when the highest unplaced stone of its type beats the stone in it, matched
        // with TemplateID as PutOnID and PutOnType 2. An empty hole counts as Level 0 and no free
        // stone as -1, so an empty hole flags when a free stone of its type is above Level 0.
        List<int> ScharLevel=new List<int>();
        List<int> ScharType=new List<int>();            //所解锁的光环类型

        DominateBeastStoneUnlockData mystr = UIDataMgr.Ins.UIMasterData.GetDominateBeastStoneUnlockDatasByBeastType(mytstr.TemplateID);
        ScharLevel.Add(mystr.Hole_Unlock_1);
        ScharLevel.Add(mystr.Hole_Unlock_2);
        ScharLevel.Add(mystr.Hole_Unlock_3);
        ScharLevel.Add(mystr.Hole_Unlock_4);
        ScharType.Add(mystr.Hole_Type_1);
        ScharType.Add(mystr.Hole_Type_2);
        ScharType.Add(mystr.Hole_Type_3);
        ScharType.Add(mystr.Hole_Type_4);

        for (int i = 0; i < 4; i++)
		{
		    if(mytstr.StarLevel>=ScharLevel[i])			        //解锁的那个位置
		    {
                if (GetStoneMaxLevelByTypeAnd(ScharType[i],i+1,mytstr.TemplateID,2) < GetStoneMaxLevelByType(ScharType[i]))
                {
                    return true;
                }          
		    }		 
		}

        return false;
    }

    //通过type返回当前拥有的最大等级类型
    private int GetStoneMaxLevelByType(int type)
    {
        // Highest Level among unplaced stones of the type, or -1 when there are none; CompareInt
        // sorts descending so the first entry is the maximum.
        List<int> MyList = new List<int>();
        foreach (var v in StoneList)
        {
            DominateStoneProperty mystr = v.Value;
            if (mystr.PutOnID == 0 && mystr.Type == type)
            {
                MyList.Add((int)mystr.Level);
            }
        }
        if (MyList.Count > 0)
        {
            MyList.Sort(CompareInt);
            return MyList[0];
        }
        else
        {
            return -1;
        }
    }
    //通过装备ID,光环type,槽位,装备类型,返回最高光环等级
    private int GetStoneMaxLevelByTypeAnd(int type,int solt,int Id,int IsZhangBei)
    {
        // Level of the stone in one hole, matched by holder, stone type, 1-based slot and
        // PutOnType; the first match wins and an empty hole gives 0.
        foreach (var v in StoneList)
        {
            DominateStoneProperty mystr = v.Value;
            if (mystr.PutOnID == Id && mystr.Type == type&&mystr.Slot==solt&&mystr.PutOnType==IsZhangBei)
            {
                return (int)mystr.Level;
            }
        }
        return 0;
       
    }

    public int CompareInt(int left, int right)
    {
        // Descending order for ints: a positive result puts left after right.
        if (left < right)
        {
            return 1;
        }
        else if (left > right)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
    


    //是否开启
    public bool ControlSingleRedEquip(int index,DominateEquipSoltInfo myequip)
    {
        // Equipment version of ControlSingleRedBeast: the equipment row comes from
        // DominateEquipDatas at key index + 1 and myequip.RankLevel, its Type selects the unlock
        // table, and placed stones are matched with myequip.Type as PutOnID and PutOnType 1.
        List<int> ScharType = new List<int>();
        List<int> ScharLevel = new List<int>();            

        DominateEquip DataInfo = UIDataMgr.Ins.UIMasterData.DominateEquipDatas[index + 1][myequip.RankLevel];

        DominateEquipStoneUnlockData mystr = UIDataMgr.Ins.UIMasterData.GetDominateEquipStoneUnlockDataByEquipType(DataInfo.Type);
        ScharType.Add(mystr.Hole_Type_1);
        ScharType.Add(mystr.Hole_Type_2);
        ScharType.Add(mystr.Hole_Type_3);
        ScharType.Add(mystr.Hole_Type_4);
        ScharLevel.Add(mystr.Hole_Unlock_1);
        ScharLevel.Add(mystr.Hole_Unlock_2);
        ScharLevel.Add(mystr.Hole_Unlock_3);
        ScharLevel.Add(mystr.Hole_Unlock_4);
        for (int i = 0; i < 4; i++)
        {
            if (myequip.RankLevel >= ScharLevel[i])			        //解锁的那个位置
            {
                if (GetStoneMaxLevelByTypeAnd(ScharType[i], i + 1, myequip.Type,1) < GetStoneMaxLevelByType(ScharType[i]))
                {
                    return true;
                }          
            }
        }


        return false;

    }

    //模糊计算
    public bool ControlSingleRedEquip2(DominateEquip datas)
    {
        // Same check taking an equipment row directly: the player's slot info for its Type
        // supplies RankLevel, and Type is set from the row only when that info is found. On a miss
        // the fresh DominateEquipSoltInfo is used as is, including its Type as the holder to
        // match.
        List<int> ScharType = new List<int>();
        List<int> ScharLevel = new List<int>();

        DominateEquip DataInfo = datas;
        DominateEquipStoneUnlockData mystr = UIDataMgr.Ins.UIMasterData.GetDominateEquipStoneUnlockDataByEquipType(DataInfo.Type);
        ScharType.Add(mystr.Hole_Type_1);
        ScharType.Add(mystr.Hole_Type_2);
        ScharType.Add(mystr.Hole_Type_3);
        ScharType.Add(mystr.Hole_Type_4);
        ScharLevel.Add(mystr.Hole_Unlock_1);
        ScharLevel.Add(mystr.Hole_Unlock_2);
        ScharLevel.Add(mystr.Hole_Unlock_3);
        ScharLevel.Add(mystr.Hole_Unlock_4);

        DominateEquipSoltInfo info;
        info = new DominateEquipSoltInfo();
        if (TryGetDominateEquipSlotInfo(ref info, DataInfo.Type))
        {
            info.Type = (sbyte)DataInfo.Type;
        }


        for (int i = 0; i < 4; i++)
        {
            if (info.RankLevel >= ScharLevel[i])			        //装备阶等级和开启等级比较
            {
                if (GetStoneMaxLevelByTypeAnd(ScharType[i], i + 1, info.Type, 1) < GetStoneMaxLevelByType(ScharType[i]))
                {
                    return true;
                }
            }
        }

        return false;
    }

//装备二级界面光环显示小红点

    public bool ControlEquipLittlePageShowRedPoint()
    {
        // Checks equipment types 1 to 8; a type without slot info is checked with rank, strength,
        // star and break all 0, so only holes with an unlock threshold of 0 or lower count as
        // open.
        for (int i = 0; i < 8; i++)
        {
            DominateEquipSoltInfo myinfo;
            myinfo = new DominateEquipSoltInfo();
            if (!TryGetDominateEquipSlotInfo(ref myinfo, (i + 1)))
            {
                myinfo.Type = (sbyte)(i + 1);
                myinfo.RankLevel = 0;
                myinfo.StrengthLevel = 0;
                myinfo.StarLevel = 0;
                myinfo.StrengthBreak = 0;
            }

            if (ControlSingleRedEquip(i, myinfo))
            { 
              return true;     
            }
        }
        return false;
    }

    public bool ControlFourRedPointShow(int Index)
    {
        int ScharType;
        // Index is 0-based into the hole entries, so InitEquipBeastStoneItemList must have run;
        // true when an unplaced stone of the hole's type has a higher Level than the hole's stone.
        DominateStoneProperty mystr = EquipBeastStoneItemList[Index];
        ScharType = mystr.Type;
        foreach (var v in StoneList)
        {
            DominateStoneProperty mystr2 = v.Value;
            if (mystr2.Type == ScharType)
            {
                if (v.Value.PutOnID == 0)
                {
                    if (v.Value.Level > EquipBeastStoneItemList[Index].Level)
			        {		 
			            return true;
			        }
                    
                }
            }
        }
        return false;
    }

    //一键安装是否显示小红点
    public bool OnClickInstallShowRedPoint()
    {
        // True when any open hole of the current equipment or beast could take a higher-level
        // unplaced stone; other page types give false.
        if (mCurrentType == StonePageType.Equip)
        {
            DominateEquipStoneUnlockData MydominateStone = UIDataMgr.Ins.UIMasterData.GetDominateEquipStoneUnlockDataByEquipType(mCurrentDominateEquip.Type);

            DominateEquipSoltInfo myinfo;
            myinfo = new DominateEquipSoltInfo();
            if (TryGetDominateEquipSlotInfo(ref myinfo, mCurrentDominateEquip.Type))
            {
                myinfo.Type = (sbyte)mCurrentDominateEquip.Type;
            }
            
            List<int> ScharLevel = new List<int>();
            
            ScharLevel.Add(MydominateStone.Hole_Unlock_1);
            ScharLevel.Add(MydominateStone.Hole_Unlock_2);
            ScharLevel.Add(MydominateStone.Hole_Unlock_3);
            ScharLevel.Add(MydominateStone.Hole_Unlock_4);
           
            for (int i = 0; i < 4; i++)
		    {		 
		        if(myinfo.RankLevel>=ScharLevel[i])
		        {
		            if (ControlFourRedPointShow(i))
                    {
                        return true;
                    }
		        }			 
		    }
        }
        else if(mCurrentType == StonePageType.AnimalUp)
        {

            DominateBeastStoneUnlockData MydominateStone = UIDataMgr.Ins.UIMasterData.GetDominateBeastStoneUnlockDatasByBeastType(mCurrentBeastBaseData.ID);

            DominateBeastProperty myinfo;
            myinfo = new DominateBeastProperty();
            if (TryGetDominateBeastSlotInfo(ref myinfo, mCurrentBeastBaseData.ID))
            { 

            }

            List<int> ScharLevel = new List<int>();

            ScharLevel.Add(MydominateStone.Hole_Unlock_1);
            ScharLevel.Add(MydominateStone.Hole_Unlock_2);
            ScharLevel.Add(MydominateStone.Hole_Unlock_3);
            ScharLevel.Add(MydominateStone.Hole_Unlock_4);

            for (int i = 0; i < 4; i++)
            {
                if (myinfo.StarLevel >= ScharLevel[i])
                {
                    if (ControlFourRedPointShow(i))
                    {
                        return true;
                    }
                }
            }
        }


        return false;
    }

    //是否显示光环小红点
    public bool ControlStoneIconShowRedPoint()
    {
        // Beasts are checked first, and the equipment check runs only when no beast flags.
        if (ControlBeastLittlePageShowRedPoint())
        {
            return true;
        }
        else if (ControlEquipLittlePageShowRedPoint())
        {
            return true;
        }
        return false;
    }



    /// <summary>
    /// Per-hole record for show(): solt is the 1-based slot and Id is -1 for a locked hole, 0 for
    /// an empty one, otherwise the held stone's ID. level and exp are those of the held stone and
    /// set the weakest-first order.
    /// </summary>
    public struct ItemMessages
    {
        public int solt;
        public int Id;
        public int type;
        public int level;
        public int exp;
    }
}
