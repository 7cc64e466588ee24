/*
 * Tracks a group of heroes that share one battle guardian entity, holding the guardian's ID and
 * its controller plus one cell per hero, kept both in a list (insertion order) and in a dictionary
 * (lookup by ID). The guardian ID must be recorded with AddBattleGuardianEntity before its
 * controller can be bound. Heroes must be added with AddHeroBattleEntity before their controllers
 * or the manual hero can be bound. RefreshBattleEntityMaster picks which living hero owns the
 * guardian, with the manual hero first and otherwise the first living hero in list order. It
 * writes OwnGuardianEntityID on each hero controller and activates or deactivates the guardian
 * controller. QueryBattleGuardianEntityPosition follows the same priority to place the guardian.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One hero member of the group; its controller stays null until BindHeroBattleEntityController
/// supplies one and goes back to null on unbind.
/// </summary>
public class GuardianHeroGroupCell
{
    public UInt64 HeroEntityID;
    public iCharacterControllerBaseInterface HeroEntityController;
}

public class GuardianHeroGroup
{
    public int HeroGroupIndicator;
    /// <summary>
    /// Zero means the group has no guardian; BindHeroBattleEntityController also resets it to zero
    /// when the entity manager no longer contains that entity.
    /// </summary>
    private UInt64 BattleGuardianEntityID;
    /// <summary>
    /// Null until a controller with the matching guardian ID is bound; RefreshBattleEntityMaster
    /// and HeroBattleEntitySwitchToLocalMaster do nothing while it is null.
    /// </summary>
    private GuardianBattleEntityController HeroGroupBindGuardianBattleEntityController;

    //负责操作并且显示血条的英雄,必须绑定此值才会生成Guardian,否则永远不会Bind,刷新位置及UI显示
    private UInt64 BattleGuardianMasterEntityID;

    /// <summary>
    /// List order decides which living hero gets the guardian when no manual hero is set; the
    /// dictionary holds the same cell objects, so a controller set through one is seen through the
    /// other.
    /// </summary>
    private List<GuardianHeroGroupCell> GuardianHeroGroupCellList = new List<GuardianHeroGroupCell>();
    private Dictionary<UInt64, GuardianHeroGroupCell> GuardianHeroGroupCellDict = new Dictionary<UInt64, GuardianHeroGroupCell>(new ULongCompare());


    /// <summary>
    /// When set, this controller takes priority over list order both for the guardian position and
    /// for ownership in RefreshBattleEntityMaster.
    /// </summary>
    private iCharacterControllerBaseInterface ManualHeroEntityController;

    public void AddBattleGuardianEntity(UInt64 _EntityID)
    {
        // The ID is unsigned, so this test only rejects zero.
        if (_EntityID <= 0)
        {
            return;
        }

        // Overwrites any earlier ID but leaves an already bound guardian controller in place.
        BattleGuardianEntityID = _EntityID;
    }

    public void BindBattleGuardianEntityController(UInt64 _EntityID, GuardianBattleEntityController _controller)
    {
        if (_EntityID <= 0)
        {
            return;
        }

        if (_controller == null)
        {
            return;
        }

        // A controller is accepted only for the ID already recorded by AddBattleGuardianEntity;
        // any other ID is ignored without notice.
        if (BattleGuardianEntityID == _EntityID)
        {
            HeroGroupBindGuardianBattleEntityController = _controller;
        }
    }

    public bool VerifyHeroEntity(UInt64 _BattleHeroEntityID)
    {
        if (_BattleHeroEntityID <= 0)
        {
            return false;
        }
        // True only for heroes added through AddHeroBattleEntity; zero always gives false.
        return GuardianHeroGroupCellDict.ContainsKey(_BattleHeroEntityID);
    }

    public void AddHeroBattleEntity(UInt64 _BattleHeroEntityID)
    {
        if (_BattleHeroEntityID <= 0)
        {
            return;
        }

        // Duplicate adds are ignored, so each hero appears once in both the list and the
        // dictionary.
        if (GuardianHeroGroupCellDict.ContainsKey(_BattleHeroEntityID))
        {
            return;
        }

        GuardianHeroGroupCell GroupCell = new GuardianHeroGroupCell();
        GroupCell.HeroEntityID = _BattleHeroEntityID;
        GroupCell.HeroEntityController = null;
        GuardianHeroGroupCellDict.Add(_BattleHeroEntityID, GroupCell);

        GuardianHeroGroupCellList.Add(GroupCell);
    }

    public void BindHeroBattleEntityController(UInt64 _BattleHeroEntityID, iCharacterControllerBaseInterface _BattleEntityController)
    {
        if (_BattleHeroEntityID <= 0)
        {
            return;
        }

        if (_BattleEntityController == null)
        {
            return;
        }

        GuardianHeroGroupCell GroupCell = null;

        // Heroes that were never added are ignored, so AddHeroBattleEntity has to run first.
        if (GuardianHeroGroupCellDict.TryGetValue(_BattleHeroEntityID, out GroupCell))
        {
            GroupCell.HeroEntityController = _BattleEntityController;

            //若Guardian被隐藏(或发生状态不同步没有创建,则在此创建之,与外一个点创建相对应)
            if (BattleGuardianEntityID != 0 && HeroGroupBindGuardianBattleEntityController == null)
            {
                // Asks for guardian creation at this hero's GuardianPosition only while the entity
                // manager still holds the guardian entity.
                if (GameEntityManager.Contain(BattleGuardianEntityID))
                {
                    LocalPlayerControler.Instance.CreateHeroBattleGuardian(BattleGuardianEntityID, _BattleEntityController.GuardianPosition, 0);
                }
                else
                {
                    // The guardian entity is gone, so the ID is cleared and later calls treat the
                    // group as having no guardian.
                    BattleGuardianEntityID = 0;
                }
            }
        }
    }

    public void UnbindHeroBattleEntityController(UInt64 _BattleHeroEntityID, iCharacterControllerBaseInterface _BattleEntityController)
    {
        if (_BattleHeroEntityID <= 0)
        {
            return;
        }

        if (_BattleEntityController == null)
        {
            return;
        }

        GuardianHeroGroupCell GroupCell = null;

        if (GuardianHeroGroupCellDict.TryGetValue(_BattleHeroEntityID, out GroupCell))
        {
            // Only the cell is cleared; the passed controller is checked for null but is not
            // compared with the bound one, and the manual hero stays as it was.
            GroupCell.HeroEntityController = null;
        }
    }

    public void HeroBattleEntitySwitchToLocalMaster(UInt64 _BattleHeroEntityID)
    {
        if (_BattleHeroEntityID <= 0)
        {
            return;
        }

        if (BattleGuardianEntityID == 0)
        {
            return;
        }

        if (HeroGroupBindGuardianBattleEntityController == null)
        {
            return;
        }

        // The hero ID serves only to rule out the case where it equals the guardian's own ID.
        if (BattleGuardianEntityID == _BattleHeroEntityID)
        {
            return;
        }

        GameEntityManager.EntitySwitchToLocalMaster(BattleGuardianEntityID);
    }

    public void BindManualEntity(UInt64 _BattleHeroEntityID, iCharacterControllerBaseInterface _BattleEntityController)
    {
        if (_BattleHeroEntityID <= 0)
        {
            return;
        }

        if (_BattleEntityController == null)
        {
            return;
        }

        // The hero must already be in the group; its controller is not compared with the one
        // stored in its cell.
        if (GuardianHeroGroupCellDict.ContainsKey(_BattleHeroEntityID) == false)
        {
            return;
        }

        if (ManualHeroEntityController == _BattleEntityController)
        {
            return;
        }

        ManualHeroEntityController = _BattleEntityController;
    }

    public UnityEngine.Vector3 QueryBattleGuardianEntityPosition()
    {
        //优先积累以操作为主, 如果操作的英雄已经挂
        if (ManualHeroEntityController != null)
        {
            // The manual hero wins even if it is dead, because IsDead is not checked on this path.
            return ManualHeroEntityController.GuardianPosition;
        }

        if (GuardianHeroGroupCellList.Count == 0)
        {
            return UnityEngine.Vector3.zero;
        }

        // Falls back to the first bound, living hero in list order; for cells [A unbound, B dead,
        // C alive] the result is C's position, and Vector3.zero when none qualifies.
        for (int i = 0; i < GuardianHeroGroupCellList.Count; i++)
        {
            GuardianHeroGroupCell cell = GuardianHeroGroupCellList[i];

            if (cell.HeroEntityController == null)
            {
                continue;
            }

            if (cell.HeroEntityController.IsDead == true)
            {
                continue;
            }

            return cell.HeroEntityController.GuardianPosition;
        }

        return UnityEngine.Vector3.zero;
    }

    //在角色中切换或控制角色过程中调用
    public void RefreshBattleEntityMaster()
    {
        //如果无Guardian,则无需刷新所属状态
        if (HeroGroupBindGuardianBattleEntityController == null)
        {
            return;
        }

        //判断团队中是否有骑乘的活着的英雄
        bool hero_alive = false;
        // Only bound controllers count, and a single living hero is enough to stop the scan.
        if (GuardianHeroGroupCellList.Count > 0)
        {
            for (int i = 0; i < GuardianHeroGroupCellList.Count; i++)
            {
                GuardianHeroGroupCell cell = GuardianHeroGroupCellList[i];
                if (cell.HeroEntityController == null)
                {
                    continue;
                }

                if (cell.HeroEntityController.IsDead == false)
                {
                    hero_alive = true;
                    break;
                }
            }
        }

        if (hero_alive == false)
        {
            // With no living hero the guardian is deactivated and no hero is left as master for
            // the health bar.
            if (HeroGroupBindGuardianBattleEntityController.IsActived == true)
            {
                HeroGroupBindGuardianBattleEntityController.Deactived();
            }

            BattleGuardianMasterEntityID = 0;
            return;
        }

        //现在处于团队中有骑乘的英雄是活着的情况

        //如果Guardian第一次Active
        if (HeroGroupBindGuardianBattleEntityController.IsActived == false)
        {
            HeroGroupBindGuardianBattleEntityController.Actived_Command();
        }

        //防止在UI切换,动画切换等过程 操作的对象已经死亡,仅仅停留在被操作的一瞬间.
        //优先操作控制的英雄
        if (ManualHeroEntityController != null)
        {
            //有操作英雄,重新确定Guardian所属的英雄控制器
            for (int i = 0; i < GuardianHeroGroupCellList.Count; i++)
            {
                // Every other bound controller loses its guardian ID, so only the manual hero
                // holds it; the manual hero's own IsDead state is not checked here.
                GuardianHeroGroupCell cell = GuardianHeroGroupCellList[i];
                if (cell.HeroEntityController == ManualHeroEntityController)
                {
                    continue;
                }
                if (cell.HeroEntityController != null)
                {
                    cell.HeroEntityController.OwnGuardianEntityID = 0;
                }
            }

            ManualHeroEntityController.OwnGuardianEntityID = BattleGuardianEntityID;
            // The master ID comes from the controller's ID, not from a cell's HeroEntityID.
            BattleGuardianMasterEntityID = ManualHeroEntityController.ID;

            if (HeroGroupBindGuardianBattleEntityController.IsActived == false)
            {
                HeroGroupBindGuardianBattleEntityController.Actived_Command();
            }
            return;
        }

        if (GuardianHeroGroupCellList.Count == 0)
        {
            if (HeroGroupBindGuardianBattleEntityController.IsActived == true)
            {
                HeroGroupBindGuardianBattleEntityController.Deactived();
            }

            BattleGuardianMasterEntityID = 0;
            return;
        }

        //无操作对象的英雄,则遍历继续确定控制关系
        bool find_evil = false;
        // The first bound, living hero in list order takes the guardian and every later living
        // hero is reset to zero; dead or unbound cells keep their value. For [A dead, B alive, C
        // alive], B owns the guardian and C gets 0.
        for (int i = 0; i < GuardianHeroGroupCellList.Count; i++)
        {
            GuardianHeroGroupCell cell = GuardianHeroGroupCellList[i];

            if (cell.HeroEntityController == null)
            {
                continue;
            }

            if (cell.HeroEntityController.IsDead == true)
            {
                continue;
            }

            if (find_evil == true)
            {
                //已经确定Guardian所属英雄后,不能再赋给第一个活的英雄
                cell.HeroEntityController.OwnGuardianEntityID = 0;
            }
            else
            {
                cell.HeroEntityController.OwnGuardianEntityID = BattleGuardianEntityID;

                //控制Guardian 血条显示的英雄
                BattleGuardianMasterEntityID = cell.HeroEntityID;

                //如果Guardian第一次Active
                if (HeroGroupBindGuardianBattleEntityController.IsActived == false)
                {
                    HeroGroupBindGuardianBattleEntityController.Actived_Command();
                }

                find_evil = true;
            }
        }

        // No hero took ownership, so the guardian is deactivated and the master ID is cleared.
        if (find_evil == false)
        {
            if (HeroGroupBindGuardianBattleEntityController.IsActived == true)
            {
                HeroGroupBindGuardianBattleEntityController.Deactived();
            }

            BattleGuardianMasterEntityID = 0;
        }
    }
}
