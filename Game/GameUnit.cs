/*
 * Game unit entity kept in the application's EntityManager. Static helpers look a unit up by ulong
 * ID and forward the call to it, doing nothing or returning false when the ID is missing or
 * belongs to another entity type. Movement goes through OnMoveTo into CharacterMoveTo and MoveTo,
 * while UpdatePosition writes Position and mirrors it to the character controller that GameWorld
 * holds for the same ID. Start runs base start-up and then UpdateMoveSpeed, which also reruns when
 * the client move-speed total update handler fires. Loot IDs are collected into a list as they
 * arrive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameUnit : SpaceEntity, ViRPCEntity, ViGeographicInterface, ViGameUnit
{
    public bool IsMatch(ViStateConditionStruct condition)
    {
        // Every condition is rejected, so no state condition ever matches a GameUnit of this
        // class.
        return false;
    }

    public static GameUnit GetGameUnit(ulong ID)
    {
        Dictionary<ulong, ViEntity> entities = GameApplication.Instance.EntityManager.Entitys;

        ViEntity entity;
        // An unknown ID and an entity that is not a GameUnit both give null, because the as-cast
        // yields null for other entity types.
        if (entities.TryGetValue(ID, out entity))
        {
            GameUnit gameUnit = entity as GameUnit;
            return gameUnit;
        }

        return null;
    }

    public static void REQ_UpdatePos(ulong ID, ViVector3 kPos)
    {
        return;
    }


    public virtual void OnUpdatePos(ViVector3 pos)
    {
        return;
    }

    public virtual void OnReqUpdatePos()
    {
        return;
    }

    public virtual ViVector3 GetPosition()
    {
        // Gives a new default vector on each call unless a subclass overrides it; it does not read
        // Position.
        return new ViVector3();
    }

    public void OnMoveTo(ViVector3 pos)
    {
        // CharacterMoveTo runs first and MoveTo second for the same target.
        CharacterMoveTo(pos);
        MoveTo(pos);
        return;
    }


    public void OnMoveTo(List<ViVector3> posList)
    {
        return;
    }


    public void OnBreakMove(ViVector3 pos, float yaw)
    {
        return;
    }


    public void OnUpdateYaw(float OnUpdateYaw)
    {
        OnCharacterUpdateYaw(OnUpdateYaw);
        return;
    }


    public void OnTransferTo(ViVector3 pos)
    {
        return;
    }


    public void OnUpdatePosYaw(ViVector3 pos, float yaw)
    {
        return;
    }


    public void OnChargeTo(ViVector3 DestPos, float yaw, float speed)
    {
        return;
    }
  
    private int _hp = 0;

    private ViVector3 _lastUpdatePos = new ViVector3();
    public ViVector3 LastUpdatePos
    {
        get
        {
            return _lastUpdatePos;

        }
        set
        {
            _lastUpdatePos = value;
        }
    }

    private bool _needUpdatePos = false;
    public bool NeedUpdatePos
    {
        get
        {
            return _needUpdatePos;

        }

        set
        {
            _needUpdatePos = value;
        }
    }




    public void CharacterMoveTo(ViVector3 pos)
    {

        return;
    }

    public void OnCharacterUpdateYaw(float yaw)
    {
        return;
    }
    public void UpdatePosition(ViVector3 kPos)
    {
        // The entity position is set even when no character controller exists for this ID; the
        // controller, when found, gets the position converted by MathConvert.
        Position = kPos;

        iCharacterControllerBaseInterface character = GameWorld.Instance.GetCharacter(ID);
        if (null != character)
        {
            character.SetPosition(MathConvert.Convert(kPos));
        }
    }

    /// <summary>
    /// One invoker is created per unit and RPC only exposes it, so every caller shares the same
    /// instance.
    /// </summary>
    ViRPCInvoker _RPC = new ViRPCInvoker();

    public ViRPCInvoker RPC
    {
        get
        {
            return _RPC;
        }
    }

    public void Start()
    {
        base.Start();
        UpdateMoveSpeed();
    }

    public void End()
    {
    }

    public void AftEnd()
    {
    }

    public virtual System.UInt32 GetTemplate()
    {
        return 0;
    }

    public virtual String GetName()
    {
        return String.Empty;
    }



    public virtual void OnDie()
    {

    }

    /// <summary>
    /// Only this class and subclasses can change the flag; IsDead gives read-only access.
    /// </summary>
    protected bool _IsDead = false;
    public bool IsDead
    {
        get
        {
            return _IsDead;
        }
    }
    public virtual float Radius()
    {
        return 1.0f; 
    }


    private void Dead()
    {
    }

    public void OnRelive()
    {}

    public void _OnMaxHpUpdated(UInt32 eventID, ViReceiveDataNode node, object oldValue)
    {
    }

    ViAsynCallback<ViReceiveDataNode, object> _MaxHPUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    public void _OnHpUpdated(UInt32 eventID, ViReceiveDataNode node, object oldValue)
    {


    }

    ViAsynCallback<ViReceiveDataNode, object> _HPUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    public void _OnSPUpdated(UInt32 eventID, ViReceiveDataNode node, object oldValue)
    {
    }

    ViAsynCallback<ViReceiveDataNode, object> _SPUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    public void _OnMoveSpeedTotalForClientUpdated(UInt32 eventID, ViReceiveDataNode node, object oldValue)
    {
        // The event ID, node and old value are ignored; any change to the client move-speed total
        // only triggers a fresh UpdateMoveSpeed.
        UpdateMoveSpeed();
    }

    ViAsynCallback<ViReceiveDataNode, object> _MoveSpeedTotalForClientUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    ViAsynCallback<ViReceiveDataNode, object> _AttackUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    ViAsynCallback<ViReceiveDataNode, object> _DefenceUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    public void UpdateMoveSpeed()
    {

    }

    //阵营
    public virtual Faction GetFaction()
    {
        // Units report LocalHero unless a subclass overrides this.
        return Faction.LocalHero;
    }



    public void OnSpellPrepare(uint uiSpellId, GameUnit kGameUnit)
    {

    }

    public void OnSpellPrepare(uint uiSpellID, ViVector3 pos)
    {

    }

    public void OnSpellCast(uint uiSpellId, GameUnit kGameUnit)
    {

    }

    public void OnSpellCast(uint uiSpellId, ViVector3 pos)
    {

    }

    public void OnSpellCast(uint uiSpellId, GameUnit kGameUnit, float fSendTime, float fTravelDuration)
    {

    }

    public void OnSpellCast(uint uiSpellId, ViVector3 pos, float fSendTime, float fTravelDuration)
    {
    }


    //近身主动攻击
    public void OnMeleeAttack(GameUnit gameUnit, float attackHitTime)
    {
    }

    public void OnCastSpell(uint spellTemplateID, uint SpellEntityID)
    {

    }

    public static void CastSpell(ulong selfID, uint SpellID, uint SpellEntityId)
    {

    }




    public static void HitEntity(ulong selfID, ulong targetId, uint SpellEntityId, int iDamage, int hitType)
    {

    }


    //是否击杀
    public static bool IsLastHit(ulong ID)
    {
        // A missing ID or non-GameUnit entity returns false instead of throwing.
        GameUnit gameUnit = GetGameUnit(ID);
        if (null != gameUnit)
        {
            return gameUnit.IsLastHit();
        }

        return false;
    }

    public static void OnBornSpellcomplete(ulong uiGameUnitID)
    {
        // Unknown IDs are ignored silently, so the instance callback runs only for a unit that is
        // still registered.
        GameUnit gameUnit = GetGameUnit(uiGameUnitID);
        if (null != gameUnit)
        {
            gameUnit.OnBornSpellcomplete();
        }
    }

    //判断技能是否是战斗技能
    static bool _IsCommonSpell(uint spellid)
    {
        // The spell record is read from the sealed table by ID; only SkillType equal to 1 returns
        // true, and every other value returns false.
        SpellStruct3 kSpell = ViSealedDB<SpellStruct3>.Data(spellid);
        if (kSpell.SkillType == 1)
        {
            return true;
        }

        return false;
    }

    public static void BreakSpell(ulong uiGameUnitID, uint uiSpellTemplateId)
    {

    }

    public static int CalculateBuffDamage(GameUnit kAttacker, GameUnit kVictim, uint uiSpellTemplateID, uint uiBuffID)
    {
        return 0;
    }

    public virtual int GetBornSpell()
    {
        return 0;
    }

    public virtual void OnHitEntity(uint SpellId, int Damage, GameUnit kTarget, int HitType)
    {
    }

    public virtual void BreakSpell(uint uiSpellTemplateId)
    {

    }

    public virtual void OnBornSpellcomplete()
    {

    }

    public void OnCastSpell(uint uiSpellTemplateID, ViVector3 kCastPos)
    {
    }

    public void OnCastSpellEx(uint uiSpellTemplateID, ViVector3 kEndPos)
    {
    }

    public void OnCastRangeSpell(uint uiSpellTemplate, GameUnit kCenter)
    {
    }

    public void OnUpdateFocusID(ulong Id)
    {
    }

    public void OnDemonstrate(ulong TargetID)
    {
    }

    public void OnDamaged(GameUnit kVictim, int iDamage)
    {
    }

    public void SetPreDamage(int iDamage)
    {
    }

    public bool AddBuff(uint SpellTemplateID, int uiSpellID, ulong uiCasterID, BuffStruct3 kBuffStruct)
    {

        // Reports success for every argument set.
        return true;
    }


    private void _CheckBuff()
    {
    }

    private void _UpdateBuff()
    {
    }

    public bool IsLastHit()
    {
        // HP of zero or below counts as a last hit; since _hp starts at 0, a unit whose HP has not
        // been set already satisfies this test.
        return _hp <= 0;
    }

    void _UpdateBuff2()
    {
    }


    //掉落信息
    protected List<int> _loots = new List<int>();
    public void AddLoot(int iLootID)
    {
        // IDs are appended in arrival order, and duplicates are kept.
        _loots.Add(iLootID);
    }

    public virtual void PauseAI()
    {
    }

    public virtual void ResumeAI()
    {
    }

    public virtual bool IsOutOfBattle()
    {
        return false;
    }

    protected BattleProperty _BattleProperty;
    /// <summary>
    /// randomValue and buffID are static, so all GameUnit instances share one copy of each.
    /// </summary>
    private static int[] randomValue = new int[6];
    private static int buffID = 0;
    protected int _BuffUpdateCount = 0;
    protected Dictionary<int, int> _TempBuffs = new Dictionary<int, int>();
};
