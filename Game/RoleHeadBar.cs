/*
 * Keeps a per-character head bar in the shared head-bar UI in step with its world object, and
 * relays name, title, HP, status and event icons to that UI. Every request is keyed by CharacterID
 * and sent to AllWndInstance.Instance.RolesHeadBarManagerController.UILogic, so CharacterID must
 * be set before any call. Most methods do nothing while CharacterID is 0 or UILogic is null. Each
 * LateUpdate pushes a world position and camera distance for the bar, unless the HP window HUD
 * exists. SetTotalHP stores the maximum HP that InitHPBar later hands to the UI, and boss HP is
 * also sent to the battle window HUD.
 */
using UnityEngine;
using System;

public class RoleHeadBar : MonoBehaviour
{
    [NonSerialized]
    [HideInInspector]
    public ulong CharacterID;
    [NonSerialized]
    [HideInInspector]
    public UnityEngine.GameObject mBloodDummyObject;

    [NonSerialized]
    [HideInInspector]
    public CharacterConfigDefine.MonsterType RoleType = CharacterConfigDefine.MonsterType.MonsterType_Normal;
    [NonSerialized]
    [HideInInspector]
    public LocalEntityCamp RoleCampType = LocalEntityCamp.Camp_LocalHero;
    /// <summary>
    /// Maximum HP as last given to SetTotalHP; it stays 0 until that call, and InitHPBar passes
    /// whatever value it holds, so SetTotalHP has to come first.
    /// </summary>
    private float TotalHP;
    private float ToCameraDistance;
    private bool m_RoleBarStatus;
    private HeadNameColorType m_colorType;
    private int m_jobType;
    private BloodColor m_bloodColor;
    private bool m_isSelf;
    private string m_heroName;
    /// <summary>
    /// Bracketed color prefix that InitHPBar prepends to the name text; each Init method overwrites
    /// it from GetNameColor.
    /// </summary>
    private string NameColor = "[00ff00]";
    [NonSerialized]
    [HideInInspector]
    public int JobType = -1;
    private static readonly uint mAutoSyncPositionRate = 1;

    /// <summary>
    /// LateUpdate runs after every Update in the frame, so the bar follows the position the
    /// character ends the frame at.
    /// </summary>
    void LateUpdate()
    {
        SetPosition();
    }

    void SetPosition()
    {
        // A character without an ID has no bar registered in the UI, so there is nothing to move.
        if (CharacterID == 0) return;

        // While the HP window HUD exists, no positions are sent from here at all.
        if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
        {
            return;
                }


        // Without a dummy anchor the bar sits 1.5 units above the object's origin; with an anchor
        // it sits exactly on the anchor and no offset is added.
        if (mBloodDummyObject == null)
        {
                    Vector3 pos = gameObject.transform.position;
                    pos.y += 1.5f;
                    // The distance is always measured from this object, not from the anchor, to
                    // the main camera; the same point also goes to HPManager.
                    AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.SetPosition(this.CharacterID, pos, Vector3.Distance(this.gameObject.transform.position, cMainCameraManager.MainCamera.transform.position));
                    HPManager.Instance.SetPosition(this.CharacterID, pos);
                }
        else
                {
                    Vector3 posTemp = mBloodDummyObject.transform.position;
                    AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.SetPosition(this.CharacterID, posTemp, Vector3.Distance(this.gameObject.transform.position, cMainCameraManager.MainCamera.transform.position));
                    HPManager.Instance.SetPosition(this.CharacterID, posTemp);
                }
    }

    public bool ShowAllRoleBar
    {
        get
        {
            return m_RoleBarStatus;
        }
        set
        {
            // Toggles the whole head-bar manager, so the setting affects every character's bar,
            // not only this one; the field only mirrors the last value set.
            AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(value);
            m_RoleBarStatus = value;
        }
    }

    public void Creater()
    {
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null
            && CharacterID != 0)
        {
            // Registers the bar under CharacterID; every later call addresses it by the same ID
            // until Destroy removes it.
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.InitRoleHeadBar(CharacterID);
        }
    }

    public void Destroy()
    {
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null
            && CharacterID != 0)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.Destroy(CharacterID);
        }
    }

    #region Bubble
    //  泡泡
    public void ShowBubbleTalk(int TalkID)
    {
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null
            && CharacterID != 0)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.InitBubble(CharacterID, TalkID);
        }
    }

    #endregion

    #region WaBao

    public void ShowWaBao(int time)
    {
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null
            && CharacterID != 0)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.ShowWaBao(CharacterID, time);
        }
    }

    public void HideWaBao()
    {
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null
            && CharacterID != 0)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.HideWaBao(CharacterID);
        }
    }

    #endregion

    #region JueDou
    public void ShowJueDou()
    {
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null
            && CharacterID != 0)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.ShowJueDou(CharacterID);
        }
    }

    public void HideJueDou()
    {
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null
            && CharacterID != 0)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.HideJueDou(CharacterID);
        }
    }
    #endregion

    #region GuanZhan

    public void ShowGuanZhan()
    {
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null
            && CharacterID != 0)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.ShowGuanZhan(CharacterID);
        }
    }

    public void HideGuanZhan()
    {
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null
            && CharacterID != 0)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.HideGuanZhan(CharacterID);
        }
    }
    #endregion

    /// <summary>
    /// Maps a name color category to its bracketed color tag. Any type not listed falls back to the
    /// same tag as TaRen, and several categories share one tag, e.g. JiFang, FightJiFang and
    /// LingZhen.
    /// </summary>
    private string GetNameColor(HeadNameColorType colortype)
    {
        string returnColor = "[ffe8ca]";

        switch (colortype)
        {
            case HeadNameColorType.JiFang:
            case HeadNameColorType.FightJiFang:
                returnColor = "[87f34b]";
                break;
            case HeadNameColorType.TaRen:
                returnColor = "[ffe8ca]";
                break;
            case HeadNameColorType.NPC:
                returnColor = "[fffd68]";
                break;
            case HeadNameColorType.DuiYou:
            case HeadNameColorType.FightYouFang:
                returnColor = "[00BFFF]";
                break;
            case HeadNameColorType.HaoYou:
                returnColor = "[72FF7C]";
                break;
            case HeadNameColorType.GongHuiChengYuan:
                returnColor = "[D9C495]";
                break;
            case HeadNameColorType.TianShouOrShiJieBoss:
            case HeadNameColorType.LingZangPVEOrBox:
            case HeadNameColorType.LingZangPVP:
            case HeadNameColorType.FightDiFang:
                returnColor = "[FF4B4B]";
                break;
            case HeadNameColorType.LingZhen:
                returnColor = "[87f34b]";
                break;
        }

        return returnColor;
    }

    public void InitName(HeadNameColorType type, string roleName)
    {
        // NameColor is updated even when the UI call below is skipped.
        NameColor = GetNameColor(type);

        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null
            && CharacterID != 0)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.InitName(CharacterID, NameColor, roleName);
        }
    }

    public void InitTitleAndName(HeadNameColorType type, string title, string name)
    {
        NameColor = GetNameColor(type);

        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null
            && CharacterID != 0)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.InitTitleAndName(CharacterID, title, NameColor, name);
        }
    }

    public void InitTitleAndName(HeadNameColorType type, string title, string name, sbyte badgetId)
    {
        NameColor = GetNameColor(type);

        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null
            && CharacterID != 0)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.InitTitleAndName(CharacterID, title, NameColor, name, badgetId);
        }
    }

    public void InitTitleNameAndTeamIcon(string title, string name, string Icon)
    {

    }


    public HeadNameColorType GetNameColor(ulong chracterID)
    {
        // Unless IsGroupMember returns true first, the category comes from the local player's
        // friend list, looked up with the ID wrapped in ViStreamUInt64: found gives HaoYou,
        // otherwise TaRen.
        if(IsGroupMember(chracterID))
        {
            return HeadNameColorType.DuiYou;
        }
        else if (Player.LocalPlayer.Property.FriendList.Array.ContainsKey(new ViStreamUInt64(chracterID)))
        {
            return HeadNameColorType.HaoYou;
        }
        return HeadNameColorType.TaRen;
    }

    public HeadNameColorType GetNameColorNotIncludeParam(ulong chracterID,HeadNameColorType type)
    {
        if (type == HeadNameColorType.DuiYou)
        {
        }

        return HeadNameColorType.TaRen;
    }

    private bool IsGroupMember(ulong chracterID)
    {
        return false;
    }

    public void ReSetNameColor(ulong roleID, HeadNameColorType colorType)
    {
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null)
        {
            // The colorType is turned into its tag here, and the bar addressed is this component's
            // CharacterID; unlike most methods, no check for an ID of 0 is made.
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.ReSetNameColor(this.CharacterID, GetNameColor(colorType));
        }
    }

    public void ResetBadget(sbyte badgetId)
    {
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.ResetBadget(this.CharacterID, badgetId);
        }
    }
    public void SetRoleStatu(RoleHeadFunType type)
    {
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.SetStatus(CharacterID, type);
        }
    }


    public void SetCurrentHP(int hpAmount)
    {
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null
            && CharacterID != 0)
        {
            // The head-bar HP is updated only when the UI exists and the ID is set.
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.CurrentHP(CharacterID, hpAmount);
        }

        // 设置BOSS的血量
        if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
        {
            // Runs whenever the battle window HUD exists, even if the head-bar update above was
            // skipped.
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetBossHP(CharacterID, hpAmount);
                }
    }

    public void SetHPLayCount(int layCount)
    {
        if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null)
        {
            // The layer count goes to the HP window rather than the head-bar UI, and only while
            // that window's HUD exists.
            AllWndInstance.Instance.HPWndWndInstance.SetHPLayerCount(CharacterID, layCount);
        }
    }

    public void SetActive(bool active)
    {
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.SetActive(CharacterID, active);
        }
    }

    public void SetTotalHP(float hp)
    {
        TotalHP = hp;
        // 设置BOSS的总血量
        if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
        {
            // The battle HUD takes an int, so the fraction is dropped: 1234.9 becomes 1234.
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetMaxBossHP(CharacterID, (int)hp);
        }
    }

    public void InitHPBar(HeadNameColorType colorType, string heroName, int jobType, BloodColor bloodColor, bool isSelf = false, bool ShowIcon = true)
    {
        // Every argument is stored before any check, so GetHpPproperty returns these values even
        // when the UI is missing or the role is a boss.
        m_heroName = heroName;
        m_colorType = colorType;
        m_jobType = jobType;
        m_bloodColor = bloodColor;
        m_isSelf = isSelf;

        NameColor = GetNameColor(colorType);
        if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null)
        {
            // Bosses get no head HP bar, but their HP still reaches the battle HUD through
            // SetCurrentHP and SetTotalHP.
            if (this.RoleType == CharacterConfigDefine.MonsterType.MonsterType_Boss)
            {
                return;
            }

            // For the player's own character only the name is dropped; the color prefix is still
            // sent, so the text is just the tag.
            if (isSelf)
            {
                heroName = string.Empty;
            }
            // TotalHP must already hold the maximum from SetTotalHP; before that call it is 0.
            AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.InitNormalHP(CharacterID, NameColor + heroName, TotalHP, bloodColor, jobType);
        }
    }

    /// <summary>
    /// Returns the values InitHPBar last stored, so a caller can rebuild the bar with the same
    /// settings; all are defaults if InitHPBar was never called.
    /// </summary>
    public void GetHpPproperty(out HeadNameColorType colorType, out int jobType, out BloodColor bloodColor, out bool isSelf, out string heroName)
    {
        colorType = m_colorType;
        jobType = m_jobType;
        bloodColor = m_bloodColor;
        isSelf = m_isSelf;
        heroName = m_heroName;
    }
}// class RoleHeadBar
