/*
 * Describes a table row of spell actions: up to ten action lists, each pairing five spell slots
 * with one set of use conditions, plus chase and homing spell keys. The Empty checks nest, so the
 * whole row is empty only when every spell slot in every list has key 0.
 */
using System;
public class ActionStruct : ViSealedData
{
    public class ActionNodeStruct
    {
        public ViForeignKey32<SpellStruct3> SpellID;
        public Int32 CD;
        public int Reserve1;
        public int Reserve2;

        public bool Empty()
        {
            // A slot counts as empty when its spell key converts to 0; CD is not checked.
            return (int)SpellID == 0;
        }
    }
    public class Action
    {
        public ViStaticArray<ActionNodeStruct> kSpellList = new ViStaticArray<ActionNodeStruct>(MAX_SPELL_COUNT);

        public bool Empty()
        {
            for(int i = 0 ;i<MAX_SPELL_COUNT;i++)
            {
                if ((int)kSpellList[i].SpellID != 0) return false;
            }
            return true;
        }
    }
    public class Conditon
    {
       public ViValueRange HPRange;//血量范围
       public Int32 MaxCount;      //最大使用数
       public Int32 CDTime;        //发动的CD
       public Int32 Weight;        //权重
       public Int32 Reserve2;      //预留字段
       public Int32 Reserve3;      //预留字段
       public Int32 Reserve4;      //预留字段
    }

    public class ActionListStruct
    {
        public Action Actions = new Action();
        public Conditon Conditions = new Conditon();

        /// <summary>
        /// Only the spell slots decide emptiness, so a list with conditions but no spells is still
        /// empty.
        /// </summary>
        public bool Empty()
        {
            return Actions.Empty();
        }
    }

    /// <summary>
    /// These sizes fix the ViStaticArray lengths in this file and the loop bounds in the Empty
    /// methods.
    /// </summary>
    public static readonly UInt32 MAX_ACTION_COUNT = 10;//数量
    public static readonly UInt32 MAX_SPELL_COUNT = 5;//数量

    public bool Empty()
    {
        for(int i=0;i<MAX_ACTION_COUNT;i++)
        {
             if (!ActionList[i].Empty()) return false;
        }

        return true;
    }
    
    //-------Data----------------
    public ViForeignKey32<SpellStruct3> ChaseSpellID;
    public ViForeignKey32<SpellStruct3> HomingSpellID;
    public int Reserve1;
    public int Reserve2;
    public int Reserve3;
    public int Reserve4;
    public int Reserve5;
    public int Reserve6;
    public ViStaticArray<ActionListStruct> ActionList = new ViStaticArray<ActionListStruct>(MAX_ACTION_COUNT);
}
