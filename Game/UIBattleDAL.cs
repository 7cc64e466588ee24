/*
 * Groups the UI switches used around battles and story dialogs. These cover showing and hiding the
 * main menu and the battle HUD, building dialog chains, opening the movie window, and playing the
 * pre-battle effects. Each method calls into window singletons; the lazily created instance here
 * holds no state. ShowBattleUI and HideBattleUI work as a pair, and PlayBattleStartEffect or
 * PlayPreBattleEffect hides the HUD before StopPreBattleEffect shows it again.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBattleDAL
{
    private static UIBattleDAL _Instance;

    public UIBattleDAL()
    {
    }

    public static UIBattleDAL Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new UIBattleDAL();
            }
            return _Instance;
        }
    }

    public void StopMovie()
    {
        // Destroys the dialog resident window that PlayMovie activates.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_DIALOG, true);
    }

    public void ShowMainMenu()
    {
        AllWndInstance.Instance.PostipWndInstance.Show();
        AllWndInstance.Instance.MainWndInstance.Show();
    }

    public void HideMainMenu()
    {
        AllWndInstance.Instance.PostipWndInstance.Hide();
        // The main window's child windows are closed before the main window itself is hidden.
        AllWndInstance.Instance.MainWndInstance.CloseChild(false);
        AllWndInstance.Instance.MainWndInstance.Hide();
    }

    public void ShowBattleUI()
    {
        // Monster tip data is initialised before ShowMonstersTip opens the tip window.
        MonsterTipDAL.Instance.Init();
        AllWndInstance.Instance.BattleWndInstance.ShowTargetCom(false);
        AllWndInstance.Instance.HPWndWndInstance.ShowHP(true);
        AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(true);
        ShowMonstersTip();
        ShowScenceTitle();
        AllWndInstance.Instance.UIAimWndInstance.Show();
        // The joystick stays off in locked spaces, while HideBattleUI always turns it off.
        if (!GameWorld.Instance.IsLockSpace())
        {
            JoystickSystem.SetJoystickActive(true);
        }
    }

    public void HideBattleUI()
    {
        AllWndInstance.Instance.BattleWndInstance.ShowTargetCom(true);
        AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(false);
        HideMonstersTip();
        AllWndInstance.Instance.UIAimWndInstance.Hide();
        DamageTextWnd.Instance.RealeaseLabel();
        JoystickSystem.SetJoystickActive(false);
    }

    public void PlayDialogContent(int talkID)
    {
        int id = talkID;
        // The list is filled along the talk chain. Whatever was gathered is passed to SetData even
        // when the chain ends with false.
        System.Collections.Generic.List<TalkBasicStruct> talkList = new System.Collections.Generic.List<TalkBasicStruct>();
        _TryGetTalkBasicData(id, ref talkList);
        AllWndInstance.Instance.DialogWndInstance.SetData(talkList);
    }

    public void ShowSpaceProcess(int start, int target, int max)
    {
    }

    public void HideSpaceProcess()
    {
    }

    public void PlayMovie()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DIALOG);
        AllWndInstance.Instance.DialogWndInstance.Hide();
        AllWndInstance.Instance.DialogWndInstance.Show();
        AllWndInstance.Instance.DialogWndInstance.SetData(new System.Collections.Generic.List<TalkBasicStruct>());

        // The main menu is hidden only in a big space.
        if (GameWorld.Instance.IsInBigSpace())
        {
            HideMainMenu();
        }
    }

    public void ShowMonstersTip()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MONSTERS_TIP);
    }

    public void RemoveMonsetersPos(ulong id, ViVector3 pos)
    {
    }

    public void HideMonstersTip()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MONSTERS_TIP, true);
    }

    private bool _TryGetTalkBasicData(int talkID, ref System.Collections.Generic.List<TalkBasicStruct> list)
    {
        // An ID of zero or less ends the chain and returns false.
        if (talkID > 0)
        {
            TalkBasicStruct talkData = ViSealedDB<TalkBasicStruct>.GetData(talkID);
            if (talkData == null)
            {
                return false;
            }
            list.Add(talkData);
            // A type-2 talk ends the chain with success once it has been added; any other type
            // follows NextID. For example, with 101 pointing to 102 and 102 being type 2, the list
            // becomes [101, 102] and the call returns true. If 102 were another type with NextID
            // 0, the list would be the same and the call would return false.
            if (talkData.TalkType == 2)
            {
                return true;
            }
            int nextID = talkData.NextID;
            // Each step recurses with no cycle check, so every chain must reach an ID of zero or
            // less, a missing row, or a type-2 talk.
            return _TryGetTalkBasicData(nextID, ref list);
        }
        return false;
    }

    public void PlayBattleStartEffect()
    {
        HideBattleUI();
        UIFrameCheck.CloseUICamera();
        UIFrameCheck.OpenUICamera();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_EFFECT);
        AllWndInstance.Instance.EffectInstance.PlayEffect("FX_CountDown", 0f, 5f);
        AllWndInstance.Instance.BattleWndInstance.UI_FX_BattleStart();
    }

    public void PlayPreBattleEffect()
    {
        // Story spaces play only the start flash. Arena spaces hide the HUD and play the
        // countdown. The battle window's start effect runs in every case, including spaces that
        // are neither.
        if (GameWorld.Instance.IsStorySpace())
        {
            UIFrameCheck.CloseUICamera();
            UIFrameCheck.OpenUICamera();
            AllWndInstance.Instance.EffectInstance.PlayEffect("UI_FX_BattleStart", 0f, 1f) ;
        }else if (GameWorld.Instance.IsArenaSpace())
        {
            HideBattleUI();
            UIFrameCheck.CloseUICamera();
            UIFrameCheck.OpenUICamera();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_EFFECT);
            AllWndInstance.Instance.EffectInstance.PlayEffect("FX_CountDown", 0f, 5f);
        }
        AllWndInstance.Instance.BattleWndInstance.UI_FX_BattleStart();
    }

    public void StopPreBattleEffect()
    {
        if (GameWorld.Instance.IsArenaSpace())
        {
            ShowBattleUI();
        }
        // Clears the scene-logic UI start flag before the HUD is brought back.
        SceneLogicObjectManager.UIStartProcess =false;
        ShowBattleUI();
    }

    public void ShowScenceTitle()
    {
        // The scene tip is shown only once the postip window's component exists.
        if (AllWndInstance.Instance.PostipWndInstance.Comp != null)
            AllWndInstance.Instance.PostipWndInstance.Comp.ShowSceneTip();
    }
}
