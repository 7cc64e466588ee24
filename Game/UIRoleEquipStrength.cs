/*
 * Equipment enhancement panel built on UIRoleBoardLeftBase. AddReference caches the left and right
 * equipment displays, the cost labels and the effect objects. It then clones three material slots
 * from a template, wires the enhance button and resets everything to the empty "no equipment"
 * state. An enhance click checks, in order, the level cap, the three material counts, gold and
 * whether an effect is still playing; on the first failure it shows a notice and returns. The
 * success sequence restarts the enhance effect, scales in the success object a second later, and
 * finally shows burst particles and a sound before hiding the effects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// UI equip strength.
/// </summary>

public class StrengMat
{
	public int ID;
	public string MatName;
	public string MatIcon;
	/// <summary>
	/// Number of this material needed for one enhancement.
	/// </summary>
	public int NeedCnt;
}

public class UIRoleEquipStrength : UIRoleBoardLeftBase {
	UISprite _leftEquipIcon;
	UISprite _leftQuality;
	UILabel _leftEquipLv;
	UILabel _leftEquipTitle;
	UILabel _leftEquipName;
	UILabel _leftEquipAttr;
	
	UISprite _rightEquipIcon;
	UISprite _rightQuality;
	UILabel _rightEquipLv;
	UILabel _rightEquipTitle;
	UILabel _rightEquipName;
	UILabel _rightEquipAttr;

	UILabel _strengNeedMoney;
	UILabel _strengNeedValue;

	GameObject _matItem;
	GameObject _enhanceBtn;
	GameObject _noEquipTip;
	GameObject _enhanceEffect;
	GameObject _brokenEffect;
	GameObject _enhanceSucceed;

	GameObject _leftPurpleEffect;
	GameObject _leftYellowEffect;
	GameObject _rightPurpleEffect;
	GameObject _rightYellowEffect;
	
	ReceiveDataItemProperty _info;
	GameObject _matRoot;
	/// <summary>
	/// Gold needed for an enhancement, compared with Player.LocalPlayer.JinBi.
	/// </summary>
	int _needJnbi;
	/// <summary>
	/// Held counts for the three materials; each must reach the matching need count below, so a
	/// need of 0 never blocks.
	/// </summary>
	int _item1Cnt;
	int _item2Cnt;
	int _item3Cnt;
	int _item1NeedCnt;
	int _item2NeedCnt;
	int _item3NeedCnt;
	/// <summary>
	/// When _curEnhanceLv &gt;= _maxEnhanceLv, enhancing is refused with the cap notice.
	/// </summary>
	int _curEnhanceLv;
	int _maxEnhanceLv;
	List<GameObject> _mats = new List<GameObject>();
	/// <summary>
	/// Maps a material slot object to its material, so _OnClickMat can find what was clicked.
	/// </summary>
	Dictionary<GameObject, StrengMat> _materials = new Dictionary<GameObject, StrengMat>();

    public ReceiveDataItemProperty EqInfo
    {
        get { return _info; }
        set { _info = value; }
    }

	/// <summary>
	/// Reads activeSelf, so it stays true while a parent object is inactive.
	/// </summary>
	public bool IsActive {
		get {
			return gameObject.activeSelf;
		}
		set {
			gameObject.SetActive(value);
		}
	}

	public override void AddEventListener()
	{
        base.AddEventListener();
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}

	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void AddReference()
	{
		base.AddReference();
		// "MateriaItem" is only a template: _AddMats clones it and _Init then hides the template,
		// so only the clones show.
		_matItem = transform.FindChild ("MateriaItem").gameObject;
		_leftEquipIcon = transform.FindChild ("LeftEquipShow/Icon").GetComponent<UISprite> ();
		_leftQuality = transform.FindChild ("LeftEquipShow/QualityBg").GetComponent<UISprite> ();
		_leftEquipLv = transform.FindChild ("LeftEquipShow/StrengLv").GetComponent<UILabel> ();
		_leftEquipTitle = transform.FindChild ("LeftEquipShow/LabName").GetComponent<UILabel> ();
		_leftEquipName = transform.FindChild ("LeftEquipShow/EquipName").GetComponent<UILabel> ();
		_leftEquipAttr = transform.FindChild ("LeftEquipShow/Attr").GetComponent<UILabel> ();
		_rightEquipIcon = transform.FindChild ("RightEquipShow/Icon").GetComponent<UISprite> ();
		_rightQuality = transform.FindChild ("RightEquipShow/QualityBg").GetComponent<UISprite> ();
		_rightEquipLv = transform.FindChild ("RightEquipShow/StrengLv").GetComponent<UILabel> ();
		_rightEquipTitle = transform.FindChild ("RightEquipShow/LabName").GetComponent<UILabel> ();
		_rightEquipName = transform.FindChild ("RightEquipShow/EquipName").GetComponent<UILabel> ();
		_rightEquipAttr = transform.FindChild ("RightEquipShow/Attr").GetComponent<UILabel> ();
		_strengNeedMoney = transform.FindChild("BackBg/StrengNeedMoney").GetComponent<UILabel>();
		_strengNeedValue = transform.FindChild("BackBg/StrengNeedValue").GetComponent<UILabel>();
		_enhanceBtn = transform.FindChild("StrengBtn").gameObject;
		_noEquipTip = transform.FindChild("NoEquip").gameObject;
		_enhanceEffect = transform.FindChild("EnhanceEffect").gameObject;
		_brokenEffect = transform.FindChild ("BurstParticles").gameObject;
		_enhanceSucceed = transform.FindChild ("EnhanceSucced").gameObject;
		_leftPurpleEffect = transform.FindChild ("LeftEquipShow/Effect_RareQuality_Purple").gameObject;
		_leftYellowEffect = transform.FindChild ("LeftEquipShow/Effect_RareQuality_Yellow").gameObject;
		_rightPurpleEffect = transform.FindChild ("RightEquipShow/Effect_RareQuality_Purple").gameObject;
		_rightYellowEffect = transform.FindChild ("RightEquipShow/Effect_RareQuality_Yellow").gameObject;
		_matRoot = transform.FindChild ("MatRoot").gameObject;
		// Slots must exist before _Init, because _Init clears the labels on each slot in _mats.
		_AddMats ();
		UIEventListener.Get (_enhanceBtn).onClick = _OnBtnEnhance;
		_Init ();
	}
	
	void _AddMats()
	{
		// Clearing the old slots first keeps repeated calls from piling up extra slots.
		_DelMats ();
		for (int i=0; i<3; ++i) {
			GameObject matItem = NGUITools.AddChild(_matRoot, _matItem);
			matItem.SetActive (true);
			matItem.transform.localScale = Vector3.one;
			// Three slots are spaced 105 units apart, at x = -105, 0 and 105.
			matItem.transform.localPosition = new Vector3(-105f+i*105f, 0, 0);
			_mats.Add (matItem);
		}
	}
	
	void _DelMats()
	{
		for(int i=_mats.Count-1;i>=0;i--)
		{
			NGUITools.Destroy(_mats[i]);
		}
		// Clear after destroying so the list holds no references to destroyed objects.
		_mats.Clear ();
	}

	void Awake()
	{

	}

	public void SetData(ReceiveDataItemProperty info, bool isFirst)
	{

	}

	/// <summary>
	/// Resets to the empty state: all labels are blank, the "no equipment" tip is shown, and every
	/// effect, both icons and the slot template are hidden.
	/// </summary>
	void _Init()
	{
		_leftEquipLv.text = string.Empty;
		_leftEquipTitle.text = string.Empty;
		_leftEquipName.text = string.Empty;
		_leftEquipAttr.text = string.Empty;
		_rightEquipLv.text = string.Empty;
		_rightEquipTitle.text = string.Empty;
		_rightEquipName.text = string.Empty;
		_rightEquipAttr.text = string.Empty;
		_noEquipTip.SetActive (true);
		_enhanceEffect.SetActive (false);
		_brokenEffect.SetActive (false);
		_enhanceSucceed.SetActive (false);
		_leftPurpleEffect.SetActive (false);
		_leftYellowEffect.SetActive (false);
		_rightPurpleEffect.SetActive (false);
		_rightYellowEffect.SetActive (false);
		_leftEquipIcon.gameObject.SetActive (false);
		_rightEquipIcon.gameObject.SetActive (false);
		_matItem.SetActive (false);
		foreach (GameObject matItem in _mats) {
			matItem.transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
			matItem.transform.FindChild("NeedCnt").GetComponent<UILabel>().text = string.Empty;
		}
	}

	void _StartEffect()
	{
		// Turning the effect off then on makes Unity disable and re-enable it, so an effect that
		// is already active starts over.
		_enhanceEffect.SetActive (false);
		_enhanceEffect.SetActive (true);
	}

	void _HideEffect()
	{
		_enhanceSucceed.SetActive (false);
		_enhanceEffect.SetActive (false);
		_brokenEffect.SetActive (false);
	}

	void _StartObjScale(GameObject obj, float time)
	{
		obj.SetActive (true);
		// Starting from zero scale keeps the object from showing at full size until the scale
		// animation takes over.
		obj.transform.localScale = Vector3.zero;
		obj.SetActive (true);
		UIScaleItem scale = obj.GetComponent<UIScaleItem> ();
		if (scale == null) {
			scale = obj.AddComponent<UIScaleItem>();
		}
		// Scales from three times size down to normal over the given time; the end callback then
		// shows burst particles, plays a UI sound and hides all three effects 0.5 s later.
		scale.StartScale (Vector3.one * 3f, Vector3.one, time);
		scale.OnScaleEnd = delegate(){
			_brokenEffect.SetActive(true);
			SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[65], 150, 1f);
			Invoke("_HideEffect", 0.5f);
		};
	}

	void _OnClickMat(GameObject go)
	{
		if (_materials.ContainsKey (go)) {

		}
	}
	
	void _OnBtnEnhance(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		// For example, with the current and maximum level both at 10, only the cap notice is shown
		// and the material and gold checks are never reached.
		if (_curEnhanceLv >= _maxEnhanceLv) {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "强化等级已达上限");
			return;
		}
		// A shortage in any one of the three materials blocks the enhancement.
		if (_item1Cnt < _item1NeedCnt || _item2Cnt < _item2NeedCnt || _item3Cnt < _item3NeedCnt) {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "材料不足");
			return;
		}
        if (Player.LocalPlayer.JinBi < _needJnbi)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "金币不足");
            return;
        }
		// This check returns while the enhance effect is still active.
		if (_enhanceEffect.activeSelf) {
			return;
		}
	}

	/// <summary>
	/// Timeline: the effect restarts at 0 s, the success object scales in at 1 s over 0.2 s, and
	/// the burst, the sound and a further 0.5 s delay before hiding follow.
	/// </summary>
	void _ShowSuccessEffect()
	{
		_StartEffect ();
		StartCoroutine (_DelayShow ());
	}
	
	IEnumerator _DelayShow()
	{
		yield return new WaitForSeconds(1f);
		_StartObjScale(_enhanceSucceed, 0.2f);
	}
}
