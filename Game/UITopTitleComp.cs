/*
 * Top bar that shows currency counters and a title sprite, and routes clicks on them to buy, Bank
 * and Recharge windows. SetTopInfo stores the callbacks, type and sprite name, then calls Init.
 * Init rebinds a ResValueList callback every time, but wires clicks, sets the title and runs the
 * first FillTop only once. FillTop chooses from mType which of the gold, ZuanShi, Tili and DaQian
 * slots are visible and what they show, and the ResValueList callback reruns it. ShowTitleMove and
 * HideTitleMove slide the bar between local y=60 and y=0 with iTween.
 */
using System.Runtime;
using System;
using ProtoBuf;
using Random = UnityEngine.Random;
using UnityEngine;

public class UITopTitleComp : BaseSubPanelComp
{
    /// <summary>
    /// Each slot is looked up through its "Label" child, and the Tili and DaQian slots also through
    /// an "Icon" child. The DaQian slot shows whichever extra currency mType selects.
    /// </summary>
    public GameObject _tiLiGo;
    public GameObject _goldGo;
    public GameObject _zuanShiGo;
    public GameObject _daQianGo;

    public GameObject _explainGo;

    public GameObject BackBtn; 

    public UISprite titleSprite;
    public UIAnchor anchor;

    public UISprite DaQianAddIcon;
    public BoxCollider DaQianCollider;

    /// <summary>
    /// Window under which Bank and Recharge are opened as children; while it is null, gold and
    /// ZuanShi clicks only play the click sound.
    /// </summary>
    [HideInInspector]
    public ViewController Owner = null;

    UIEventListener.VoidDelegate explainClick;

    UIEventListener.VoidDelegate backClick;

    ETopType mType;
    string mTitleSpriteName;

    //位置动效相关
    float _time;
    float _delay;

    /// <summary>
    /// Init calls End on this before every Attach, so each SetTopInfo call resets the resource
    /// binding before binding again.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _JinBiCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Limits Init's click wiring, title sprite and first FillTop to one run; OnDestroy clears it.
    /// </summary>
    bool mIsInit = false;

    void Awake()
    {
        anchor.enabled = true;
    }
    void OnDestroy()
    {
        mIsInit = false;
    }

    void Init()
    {
        _JinBiCallback.End();
        Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(_JinBiCallback, _On_JinBiCallback);

        if (!mIsInit)
        {
            mIsInit = true;
            // The click targets are each slot's "Label" child rather than the slot itself.
            UIEventListener.Get(GetGo(_tiLiGo, "Label")).onClick = OnClickAddTiLi;
            UIEventListener.Get(GetGo(_goldGo, "Label")).onClick = OnClickAddGold;
            UIEventListener.Get(GetGo(_zuanShiGo, "Label")).onClick = OnClickAddZuanShi;
            UIEventListener.Get(_explainGo).onClick = OnClickExplain;
            UIEventListener.Get(BackBtn).onClick = OnBackClick;

            //根据名字查找图标
            titleSprite.spriteName = mTitleSpriteName;
            titleSprite.MakePixelPerfect();

            FillTop();
        }
    }

    public void SetTopInfo(ETopType type, string titleSpriteName, UIEventListener.VoidDelegate backClick, UIEventListener.VoidDelegate explainClick = null)
    {
        this.explainClick = explainClick;

        this.backClick = backClick;

        mType = type;

        mTitleSpriteName = titleSpriteName;
        // Init must come after the assignments, since its first run reads mTitleSpriteName and
        // mType. Later calls only store the new type, sprite and callbacks without redrawing, so
        // call Refresh to apply them.
        Init();
    }

    public void Refresh()
    {
        //根据名字查找图标
        titleSprite.spriteName = mTitleSpriteName;
        titleSprite.MakePixelPerfect();

        FillTop();
    }

    /// <summary>
    /// Only the sprite changes and mTitleSpriteName is untouched, so a later Refresh puts the
    /// stored name back.
    /// </summary>
    public void SetTopSp(string titleSpriteName)
    {
        //根据名字查找图标
        titleSprite.spriteName = titleSpriteName;
        titleSprite.MakePixelPerfect();
    }

    public void SetTopType(ETopType type)
    {
        mType = type;
        FillTop();
    }    

    void FillTop()
    {
        UILabel label = null;

        // Gold shows for every E_Diamond_Gold type. ZuanShi below also shows for plain E_Diamond,
        // so E_Diamond displays only the ZuanShi counter.
        if (mType == ETopType.E_Diamond_Gold_Tili || mType == ETopType.E_Diamond_Gold_Daqian || mType == ETopType.E_Diamond_Gold ||
            mType == ETopType.E_Diamond_Gold_LingLu || mType == ETopType.E_Diamond_Gold_Tower || mType == ETopType.E_Diamond_Gold_SoulStone || mType == ETopType.E_Diamond_Gold_TelvarelLi|| mType == ETopType.E_Diamond_Gold_Element)
        {
            _goldGo.SetActive(true);
            label = GetElement<UILabel>(_goldGo, "Label");
            label.text = UICommon.GetFormateNumStr(Player.LocalPlayer.JinBi);
        }
        else
        {
            _goldGo.SetActive(false);
        }

        if (mType == ETopType.E_Diamond || mType == ETopType.E_Diamond_Gold_Tili || mType == ETopType.E_Diamond_Gold_Daqian || mType == ETopType.E_Diamond_Gold ||
            mType == ETopType.E_Diamond_Gold_LingLu || mType == ETopType.E_Diamond_Gold_Tower || mType == ETopType.E_Diamond_Gold_SoulStone || mType == ETopType.E_Diamond_Gold_TelvarelLi || mType == ETopType.E_Diamond_Gold_Element)
        {
            _zuanShiGo.SetActive(true);
            label = GetElement<UILabel>(_zuanShiGo, "Label");
            label.text = UICommon.GetFormateNumStr(Player.LocalPlayer.YuanBao);
        }
        else
        {
            _zuanShiGo.SetActive(false);
        }

        // The stamina slot doubles as the TelvarelLi slot, and its label turns green once the value
        // reaches its maximum.
        if (mType == ETopType.E_Diamond_Gold_Tili)
        {
            _tiLiGo.SetActive(true);

            // The cap is read from the level table row for the player's current Level.
            PlayerLevelStruct tempPlayerLevel = ViSealedDB<PlayerLevelStruct>.Data((int)Player.LocalPlayer.Property.Level.Value);
            label = GetElement<UILabel>(_tiLiGo, "Label");
            if (Player.LocalPlayer.Tili < tempPlayerLevel.m_iStrengthMax)
            {
                label.text = string.Format("{0}/{1}", UICommon.GetFormateNumStr(Player.LocalPlayer.Tili),
                    UICommon.GetFormateNumStr(tempPlayerLevel.m_iStrengthMax));
            }
            else
            {
                label.text = string.Format("[00ff00]{0}[-]/{1}", UICommon.GetFormateNumStr(Player.LocalPlayer.Tili), UICommon.GetFormateNumStr(tempPlayerLevel.m_iStrengthMax));
            }
            UISprite tili = GetElement<UISprite>(_tiLiGo, "Icon");
            tili.spriteName = "TiLi";
            tili.MakePixelPerfect();
        }
        // 精力
        else if (mType == ETopType.E_Diamond_Gold_TelvarelLi)
        {
            _tiLiGo.SetActive(true);
            label = GetElement<UILabel>(_tiLiGo, "Label");

            // The cap here comes from ConstValue.TelvarelLiMax, not from the level table used for
            // Tili.
            if (Player.LocalPlayer.TelvarelLi < (int)ConstValue.TelvarelLiMax)
            {
                label.text = string.Format("{0}/{1}", UICommon.GetFormateNumStr(Player.LocalPlayer.TelvarelLi),
                    UICommon.GetFormateNumStr(ConstValue.TelvarelLiMax.Value));
            }
            else
            {
                label.text = string.Format("[00ff00]{0}[-]/{1}", UICommon.GetFormateNumStr(Player.LocalPlayer.TelvarelLi), UICommon.GetFormateNumStr(ConstValue.TelvarelLiMax.Value));
            }
            UISprite telvarelLi = GetElement<UISprite>(_tiLiGo, "Icon");
            telvarelLi.spriteName = "TelvarelLiTuBiao";
            telvarelLi.MakePixelPerfect();
        }
        else
        {
            _tiLiGo.SetActive(false);
        }

        UISprite icon = GetElement<UISprite>(_daQianGo, "Icon");

        // The collider is re-enabled on every fill so that only the LingLu type leaves it off.
        DaQianCollider.enabled = true;

        if (mType == ETopType.E_Diamond_Gold_Daqian)
        {
            _daQianGo.SetActive(true);
            // These types all hide the Tili slot above, so the DaQian slot takes over its
            // position.
            _daQianGo.transform.localPosition = _tiLiGo.transform.localPosition;

            label = GetElement<UILabel>(_daQianGo, "Label");
            label.text = UICommon.GetFormateNumStr(Player.LocalPlayer.DaQian);
            icon.spriteName = "DaQianBi";
        }
        else if (mType == ETopType.E_Diamond_Gold_LingLu)
        {
            _daQianGo.SetActive(true);
            _daQianGo.transform.localPosition = _tiLiGo.transform.localPosition;

            label = GetElement<UILabel>(_daQianGo, "Label");
            label.text = UICommon.GetFormateNumStr(Player.LocalPlayer.ExpeditionCoin);
            icon.spriteName = "LingLuBi_1";
            DaQianAddIcon.gameObject.SetActive(false);
            DaQianCollider.enabled = false;
        }
        else if (mType == ETopType.E_Diamond_Gold_Tower)
        {
            _daQianGo.SetActive(true);
            _daQianGo.transform.localPosition = _tiLiGo.transform.localPosition;

            label = GetElement<UILabel>(_daQianGo, "Label");
            label.text = UICommon.GetFormateNumStr(Player.LocalPlayer.TowerCoin);
            icon.spriteName = "JiuTianTiBi_1";
        }
        else if (mType == ETopType.E_Diamond_Gold_SoulStone)
        {
            _daQianGo.SetActive(true);
            _daQianGo.transform.localPosition = _tiLiGo.transform.localPosition;

            label = GetElement<UILabel>(_daQianGo, "Label");
            label.text = UICommon.GetFormateNumStr(Player.LocalPlayer.SoulStone);
            icon.spriteName = "xuantie";
        }
        else if (mType == ETopType.E_Diamond_Gold_Element)
        {
            _daQianGo.SetActive(true);
            _daQianGo.transform.localPosition = _tiLiGo.transform.localPosition;

            label = GetElement<UILabel>(_daQianGo, "Label");
            // Element shows the player's RANK_ELEMENT_DAILY activity rank value rather than a
            // stored currency.
            label.text = UICommon.GetFormateNumStr(Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ELEMENT_DAILY));
            icon.spriteName = "YuanSuLing";
        }
        else
        {
            _daQianGo.SetActive(false);
        }
    }

    void OnClickAddTiLi(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        // Under the TelvarelLi type the stamina slot buys TelvarelLi instead.
        if (mType == ETopType.E_Diamond_Gold_TelvarelLi)
        {
            AllWndInstance.Instance.BuyWndInstance.TryBuyTelvarelLi();
            return;
        }

        AllWndInstance.Instance.BuyWndInstance.TryBuyTiLi();

        HayUtil.Debug.Log("OnClickAddTiLi");
    }

    void OnClickAddGold(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
		
        // Does nothing while the Bank window is already open, so repeated clicks don't switch to
        // it again.
        if (AllWndInstance.Instance.BankController.IsOpen())
        {
            return;
        }
		
        if (null != Owner)
        {
            Owner.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Bank);
        }
    }

    void OnClickAddZuanShi(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
		
        if(AllWndInstance.Instance.RechargeWnd.IsOpen())
        {
            return;
        }

        if (Owner != null)
        {
            // From the VipWnd, Recharge opens as a child of VipWnd's parent rather than of VipWnd
            // itself.
            if (Owner == AllWndInstance.Instance.VipWnd)
            {
                Owner.GetParent().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Recharge);
            }
            else
            {
                Owner.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Recharge);
            }
        }
    }

	/// <summary>
	/// 点击大钱的Icon.
	/// </summary>
	/// <param name='go'>Go.</param>
    void OnClickAddDaQian(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));

        HayUtil.Debug.Log("OnClickAddDaQian");
    }

    void OnClickExplain(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        // Shows the same touch notice as the DaQian click, then forwards to the explainClick given
        // to SetTopInfo, if there is one.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));

        HayUtil.Debug.Log("OnClickExplain");

        if (explainClick != null)
        {
            explainClick(go);
        }
    }

    void OnBackClick(GameObject go)
    {
        // Back plays no click sound of its own and only forwards to backClick.
        if (backClick != null)
        {
            backClick(go);
        }
    }

    //绑定
    void _On_JinBiCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
		// FillTop touches every slot, so a missing _tiLiGo skips the redraw, whether it was never
		// assigned or was destroyed under Unity's null check.
		if ( _tiLiGo == null )
		{
            HayUtil.Debug.Log("_On_JinBiCallback,_tiLiGo == null");
			return;
		}
        FillTop();
	}

    public void ShowTitleMove(float time = 0.5f, float delay = 0.1f)
    {
        _time = time;
        _delay = delay;
        // Invoke cannot pass arguments, so time and delay are stored in fields first; a zero delay
        // defers the move instead of running it inline.
        Invoke("_ShowTitleMove", 0);
    }

    void _ShowTitleMove()
    {
        iTween.Stop(gameObject);

        // Snaps the bar to local y=60, then tweens it to local y=0. The target goes through the
        // parent's TransformPoint because iTween's position is in world space by default.
        transform.localPosition = new Vector3(0, 60, transform.localPosition.z);
        iTween.MoveTo(gameObject, iTween.Hash("position", transform.parent.TransformPoint(transform.localPosition + new Vector3(0, -60, 0)), "time", _time, "delay", _delay));
    }

    public void HideTitleMove(float time, float delay = 0.1f)
    {
        _time = time;
        _delay = delay;
        Invoke("_HideTitleMove", 0);
    }

    void _HideTitleMove()
    {
        // Stopping first cancels a show tween that is still running, so the two moves don't fight.
        iTween.Stop(gameObject);

        // Starts at local y=0 and tweens to local y=60, the reverse of the show move.
        transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
        iTween.MoveTo(gameObject, iTween.Hash("position", transform.parent.TransformPoint(transform.localPosition + new Vector3(0, 60, 0)), "time", _time, "delay", _delay));
    }
}
