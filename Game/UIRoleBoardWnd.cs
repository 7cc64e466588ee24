/*
 * Window controller for the role board. AddReference finds or creates the UIRoleBoardComponent on
 * the "Anchors" child and registers it as a sub panel. SetData and equip-info responses are passed
 * on to that component once it exists, and Destroy destroys the component before the base window.
 * The class also has helpers for spell points, whether the player can equip anything, and the
 * sprite name for a rank.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRoleBoardWnd : ViewController 
{
    UIRoleBoardComponent _comp;

    

    /// <summary>
    /// Set by SetData even when the component does not exist yet.
    /// </summary>
    ulong _id;
    public UIRoleBoardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        :base(model, wndName, prefabName)
    {
    }

    public UIRoleBoardComponent Comp
    {
        get {
            return _comp;
        }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

    public void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }

    public override void AddReference()
    {
        // If "Anchors" has no UIRoleBoardComponent, one is added, so _comp is non-null after
        // AddReference.
        _comp = WndRootGameobject.transform.FindChild("Anchors").GetComponent<UIRoleBoardComponent>();
        if (_comp == null) {
            _comp = WndRootGameobject.transform.FindChild("Anchors").gameObject.AddComponent<UIRoleBoardComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetActive(bool bActive)
    {
        _comp.gameObject.SetActive(bActive);
    }

    //----------------
    public void AddItem(ReceiveDataItemProperty data)
    {

    }

    public void UserItem(ReceiveDataItemProperty data)
    {

    }

    public void DelItem(ReceiveDataItemProperty data)
    {

    }

    //用于只是代表的id
    public void SetData(ulong id)
    {
        _id = id;
        // SetData may run before AddReference; the id is then kept only in _id and is not
        // forwarded later by this class.
        if (_comp != null) {
            _comp.SetData(id);
        }
    }


    public void OnResponePlayerEquipInfo(ulong uiEquipID)
    {
        if (_comp != null) {
            _comp.OnResponePlayerEquipInfo(uiEquipID);
        }
    }

    public override void Destroy()
    {
        _comp.Destroy();
        base.Destroy();
    }


    /// <summary>
    /// The sum of spell points and the cooldown value is capped at 5; for example 4 + 3 = 7 gives
    /// 5, and 2 + 1 gives 3.
    /// </summary>
    public int SpellSpoint()
    {
        int CDtime = LocalPlayerControler.GetSpellPointCDTime();
        
        if (Player.LocalPlayer.SpellPoint + CDtime > 5)
            return 5;

        return Player.LocalPlayer.SpellPoint + CDtime;
    }

    //能否装备
    public bool CanArm()
    {
        // These dictionaries are only out-parameters for IsEnableWear; whatever it fills in is
        // discarded, and only its bool result is returned.
        Dictionary <EquipSlotType, ReceiveDataItemProperty> _equipDic = new Dictionary<EquipSlotType,ReceiveDataItemProperty>();
        Dictionary<EquipSlotType, List<ReceiveDataItemProperty>> _packageItemSlotsInfo = new Dictionary<EquipSlotType, List<ReceiveDataItemProperty>>();
        if (Player.LocalPlayer.IsEnableWear(ref _equipDic,ref _packageItemSlotsInfo))
            return true;
        else
            return false;
    }

	/// <summary>
	/// Ranks map in bands: 0 Hui, 1 Bai, 2–4 Lv, 5–7 Lan, 8–10 Zi, 11–13 Cheng, 14–16 Jin, 17–19
	/// Hong; for example 9 gives "Zi". Any other value, including negatives and values above 19,
	/// falls back to "Bai".
	/// </summary>
	public string GetSpriteNameByRank(int rank)
	{
		
		switch(rank)
		{
		case 0:
			return "Hui";
		case 1:
			return "Bai";
		case 2:
		case 3:
		case 4:
			return "Lv";
		case 5:
		case 6:
		case 7:
			return "Lan";
		case 8:
		case 9:
		case 10:
			return "Zi";
		case 11:
		case 12:
		case 13:
			return "Cheng";
		case 14:
		case 15:
		case 16:
			return "Jin";
		case 17:
		case 18:
		case 19:
			return "Hong";
		}
		return "Bai";

	}
}
