/*
 * Routes battle HUD calls from game code to the UIBattleComponent under "Anchors", which
 * AddReference finds or adds and registers as a sub panel. Each forwarding method checks the
 * component for null, so calls made before it exists do nothing beyond what the setters store.
 * Open runs base.Open and then _SetValues to push the stored max HP and name into the component.
 * Close hides the component before base.Close.
 */
using UnityEngine;

/// <summary>
/// Battle screen window; caches name, max HP and HP so values set before the component exists are
/// applied when it opens.
/// </summary>
public class UIBattleWnd : ViewController
{
    private UIBattleComponent _battleComp;
    private string _characterName;
    private int _startEnergy;
    
    // 记录角色HP
    private int _maxHP = 100;
    private int _currHP = 100;

    public UIBattleWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base( model, wndName, prefabName )
    { 

    }

    public UIBattleComponent HudComp
    {
        get { return _battleComp; }
    }

    public override void Open()
    { 
        base.Open();

        // Runs after base.Open, so the stored max HP and name replace whatever the component
        // showed before opening.
        _SetValues();
    }

    public override void Close()
    {
        if( _battleComp != null )
        {
            _battleComp.Hide();
        }

        // Closing clears every cooldown, so none carry into the next battle.
        CDManager.Instance.Clear();

        base.Close();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        _battleComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBattleComponent>();
        // Adds a component only when the prefab lacks one, so the window never holds two battle
        // components.
        if (_battleComp == null)
        {
            _battleComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBattleComponent>();
        }
        

        // As a sub panel, the component is shown and hidden along with this window.
        AddSubPanel(_battleComp);
    }

    public void SetMaxHP(int maxHP)
    {
        // Stored even when there is no component yet, so _SetValues can apply it on the next Open.
        _maxHP = maxHP;
        if (_battleComp != null)
        {
            _battleComp.SetRoleMaxHP(maxHP);
        }
    }

    public void SetCharacterName(string name)
    {
        _characterName = name;
        if (_battleComp != null)
        {
            _battleComp.SetRoleName(name);
        }
    }

    private void _SetValues()
    {
        if (_battleComp != null)
        {
            _battleComp.SetRoleMaxHP(_maxHP);
            // The name stays null until SetCharacterName is called, and it is passed on as it is.
            _battleComp.SetRoleName(_characterName);
        }
    }

    public void SetHP(int hp)
    {
        // _SetValues does not reapply _currHP, so HP set before the component exists is not shown
        // on Open.
        _currHP = hp;
        if (_battleComp != null)
        {
            _battleComp.SetRoleHP(hp);
        }
    }

    public void OnPetDie(ulong id)
    {
        if (_battleComp != null)
        {
            _battleComp.PetDeath(id);
        }
    }
    /// <summary>
    /// 显示技能目标框
    /// </summary>
    /// <param name="bActive"></param>
    public void ShowTarget(bool bActive)
    {
        if (_battleComp != null)
        {
            // Calls AddReference again each time before showing the target frame.
            _battleComp.AddReference();
            _battleComp.ShowTarget(bActive);
        }
    }

	public void ShowTargetCom(bool bActive)
	{
		if (_battleComp != null)
		{
			_battleComp.ShowTargetCom(bActive);
		}
	}

    public void SetHeroHP(ulong id, int hp)
    {
        // HP updates are dropped while settlement runs so the bars keep their final values.
        if (UIBattleWndDAL.Instance.IsSettleIng())
        {
            return;
        }

        if (_battleComp != null)
        {
            _battleComp.SetHeroHP(id, hp);
        }
    }

    public void SetBossHPActive( bool bActive )
    {
        if (_battleComp != null)
        {
            _battleComp.SetBossHPActive(bActive);
        }
    }

    
    public void ShowBossTips(int textID, float time)
    {
        if (_battleComp != null)
        {
            _battleComp.ShowBossTips(textID, time);
        }
    }

    /// <summary>
    /// This overload also passes a hero ID along with the text ID and display time.
    /// </summary>
    public void ShowBossTips(int textID, ulong heroID, float time)
    {
        if (_battleComp != null)
        {
            _battleComp.ShowBossTips(textID, heroID, time);
        }
    }

    public void FinishBattle()
    {
        if (_battleComp != null)
        {
            // Only turns off the HP warning; the window stays open and other HUD state is
            // unchanged.
            _battleComp.SetHPWarning(false);
        }
    }

    public void ShowFunctionCom(bool bActive)
    {
        if (_battleComp != null)
        {
            _battleComp.ShowFunctionCom(bActive);
        }
    }

    /// <summary>
    /// 显示操作人物的动画
    /// </summary>
    /// <param name="id"></param>
    public void ShowAim(ulong id, float time)
    {
        if (_battleComp != null)
        {
            _battleComp.ShowAim(id, time);
        }
    }

    public int StartEnergy
    {
        get { return _startEnergy; }
        // Only stored here; nothing in this window passes the start energy to the component.
        set { _startEnergy = value;}
    }

    public void UI_FX_BattleStart()
    {
        if (_battleComp != null)
        {
            _battleComp.UI_FX_BattleStart();
        }
    }

    public void ShowSenceEffect(string strEffectName)
    {
        if (_battleComp != null)
        {
            _battleComp.ShowSenceEffect(strEffectName);
        }
    }

    public void SetCommandText(long playerID, string text)
    {
        if (_battleComp != null)
        {
            _battleComp.SetCommandText(playerID, text);
        }
    }

    public void SetSpriteAoYi(long playerID, int Point)
    {
        if (_battleComp != null)
        {
            _battleComp.SetSpriteAoYi(playerID, Point);
        }
    }
}
