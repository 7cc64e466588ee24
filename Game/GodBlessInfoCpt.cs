/*
 * Fills an info sub-panel for one of two level-based bonus tracks, chosen by calling
 * SetGodBlessData or SetTianYouData. Each setter sets the title, shows the attribute block and
 * fills five stat rows, a level row and a progress bar from config tables or the local player's
 * counters. The ControlIsMax field is set when no next-level entry exists and switches SetAttri
 * and the level row to a single-value layout. Clicking the exit label closes the window through
 * the window manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GodBlessInfoCpt : BaseSubPanelComp
{
	public enum InfoType
	{
		None,
		GodBless,
		TianYou,
	}

	public GameObject _texGo;
	public UILabel _titLab;
	public UILabel _exitLab;
	public GameObject _attriGo;
	public GameObject _effectGo;

	/// <summary>
	/// First material of the title mesh renderer, read from the materials array, which in Unity
	/// gives this renderer its own instances.
	/// </summary>
	Material _titTex;
	bool _plus;
	/// <summary>
	/// Set by the fill methods when the next level has no table entry; SetAttri then hides the Left
	/// column and the arrow and shows one value.
	/// </summary>
	bool ControlIsMax;

	public override void AddReference()
	{
		base.AddReference();
		_exitLab.text = _GetTextName(15196);
		_exitLab.gameObject.SetActive(true);
		_effectGo.SetActive(false);
		_titTex = _texGo.GetComponent<MeshRenderer>().materials[0];
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(_exitLab.gameObject).onClick = OnClickExit;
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

	public void SetGodBlessData(int level)
	{
		_SetTitle(15666);
		_titLab.gameObject.SetActive(true);
		_attriGo.SetActive(true);
		FillGodBlessAttribute(level);
	}

	public void SetTianYouData(int level)
	{
		_SetTitle(90004045);
		_titLab.gameObject.SetActive(true);
		_attriGo.SetActive(true);
		FillTianYouAttribute(level);
	}

	void _SetTitle(int lab)
	{
		_titLab.text = _GetTextName(lab);
		// Places the Left and Right decorations 10 units outside the label's edges; a label 200
		// wide puts them at -110 and 110.
		_titLab.transform.Find("Left").localPosition = new Vector3(-_titLab.width / 2 - 10, 0f, 0f);
		_titLab.transform.Find("Right").localPosition = new Vector3(_titLab.width / 2 + 10, 0f, 0f);
	}

	void FillTianYouAttribute(int level)
	{
		_plus = true;
		// The level is raised by one before the lookups, so cur reads entry level+1 and next reads
		// level+2; level 3 reads entries 4 and 5.
		level++;
		_attriGo.transform.Find("Sprite").gameObject.SetActive(true);
		GetElement<UILabel>(_attriGo, "TipLab").text = _GetTextName(90004046);
		DominateSkyBlessingData cur = ViSealedXMLHashDB<DominateSkyBlessingData, DominateSkyBlessingDataCollect>.GetData(level);
		DominateSkyBlessingData next = ViSealedXMLHashDB<DominateSkyBlessingData, DominateSkyBlessingDataCollect>.GetData(level + 1);
		// A result with both Level and ID at zero counts as no next level, so the current entry
		// fills both columns.
		if (next.Level == 0 && next.ID == 0)
		{
			next = cur;
			ControlIsMax = true;
		}

		GameObject go = GetGo(_attriGo, "One");
		SetAttri(go, _GetTextName(16022), cur.MaxHP, next.MaxHP);
		go = GetGo(_attriGo, "Two");
		SetAttri(go, _GetTextName(16023), cur.PhyAttack, next.PhyAttack);
		go = GetGo(_attriGo, "Three");
		SetAttri(go, _GetTextName(16024), cur.MagAttack, next.MagAttack);
		go = GetGo(_attriGo, "Four");
		SetAttri(go, _GetTextName(16025), cur.PhyDefence, next.PhyDefence);
		go = GetGo(_attriGo, "Five");
		SetAttri(go, _GetTextName(16026), cur.MagDefence, next.MagDefence);
		go = GetGo(_attriGo, "Level");
		GetElement<UILabel>(go, "Left").text = string.Format("{0}{1}", cur.Level, _GetTextName(16021));
		GetElement<UILabel>(go, "Right").text = string.Format("{0}{1}", next.Level, _GetTextName(16021));

		int curNum = Player.LocalPlayer.TianYouExp;
		UIProgressBar bar = GetElement<UIProgressBar>(_attriGo, "Progress Bar");
		// Fraction of the current entry's requirement, e.g. 30 of 120 gives 0.25.
		bar.value = (float)curNum / cur.NeedNum;
		GetElement<UILabel>(bar.gameObject, "lblValues").text = curNum + "/" + cur.NeedNum;
	}

	void FillGodBlessAttribute(int level)
	{
		_plus = true;
		_attriGo.transform.Find("Sprite").gameObject.SetActive(true);
		GetElement<UILabel>(_attriGo, "TipLab").text = _GetTextName(16020);
		// The left column takes the cumulative totals at this level and the right column takes the
		// next level's entry; a null next entry means the top level.
		Dictionary<PropertyIndex, int> dict = UIDataMgr.Ins.UIGodBless.GetTotalAttributeNum(level);
		GodBlessingData curBlessing = UIDataMgr.Ins.UIGodBless.GetGodBlessData(level);
		GodBlessingData nextBlessing = UIDataMgr.Ins.UIGodBless.GetGodBlessData(level + 1);
		if (nextBlessing == null)
		{
			nextBlessing = curBlessing;
			ControlIsMax = true;
		}
		GameObject go = GetGo(_attriGo, "One");
		SetAttri(go, _GetTextName(16022), dict[PropertyIndex.MaxHP], nextBlessing.Life);
		go = GetGo(_attriGo, "Two");
		SetAttri(go, _GetTextName(16023), dict[PropertyIndex.PhyAttack], nextBlessing.PhysicAttack);
		go = GetGo(_attriGo, "Three");
		SetAttri(go, _GetTextName(16024), dict[PropertyIndex.MagAttack], nextBlessing.MagicAttack);
		go = GetGo(_attriGo, "Four");
		SetAttri(go, _GetTextName(16025), dict[PropertyIndex.PhyDefence], nextBlessing.PhysicDef);
		go = GetGo(_attriGo, "Five");
		SetAttri(go, _GetTextName(16026), dict[PropertyIndex.MagDefence], nextBlessing.MagicDef);
		go = GetGo(_attriGo, "Level");
		GetElement<UILabel>(go, "Left").text = string.Format("{0}{1}", level, _GetTextName(16021));
		// At the top level both sides of the level row show the same number.
		if (ControlIsMax)
		{
			GetElement<UILabel>(go, "Right").text = string.Format("{0}{1}", level, _GetTextName(16021));
		}
		else
		{
			GetElement<UILabel>(go, "Right").text = string.Format("{0}{1}", level + 1, _GetTextName(16021));
		}

		UIProgressBar bar = GetElement<UIProgressBar>(_attriGo, "Progress Bar");
		int needNum = UIDataMgr.Ins.UIGodBless.GetGodBlessData(level).NeedNum;
		// A NeedNum of zero fills the bar and shows the count over itself, e.g. 7/7, instead of
		// dividing by zero.
		bar.value = needNum == 0 ? 1 : (float)Player.LocalPlayer.GoldBlessNum / needNum;
		GetElement<UILabel>(bar.gameObject, "lblValues").text = Player.LocalPlayer.GoldBlessNum + "/" + (needNum == 0 ? Player.LocalPlayer.GoldBlessNum : needNum);
	}

	/// <summary>
	/// Writes one stat row: Name always gets the label; in max layout only Right shows and it gets
	/// the right value, otherwise Left gets left and Right gets right.
	/// </summary>
	void SetAttri(GameObject go, string name, int left, int right)
	{
		UILabel lab = GetElement<UILabel>(go, "Name");
		lab.text = name;
		if (ControlIsMax)
		{
			GetGo(go, "Left").SetActive(false);
			GetGo(go, "Arrow").SetActive(false);
			lab = GetElement<UILabel>(go, "Right");
			if (_plus)
			{
				lab.text = string.Format("{0}", right);
			}
			else
			{
				lab.text = right.ToString();
			}
		}
		else
		{
			lab = GetElement<UILabel>(go, "Left");
			lab.text = left.ToString();
			if (_plus)
			{
				lab.text = string.Format("{0}", lab.text);
			}

			lab = GetElement<UILabel>(go, "Right");
			if (_plus)
			{
				lab.text = string.Format("{0}", right);
			}
			else
			{
				lab.text = right.ToString();
			}
		}
	}

	/// <summary>
	/// Counts the label up in steps of targetNum/15, at least 1, every 0.01 s, then writes the
	/// exact target to undo any overshoot; for 100 it steps by 6 to 102 and then shows 100. With
	/// _plus set, each value gets a '+' prefix.
	/// </summary>
	IEnumerator ShowNumEffect(UILabel lab, int targetNum)
	{
		yield return new WaitForSeconds(0.01f);
		int count = 0;
		int gap = targetNum / 15;
		if (gap == 0)
			gap = 1;
		while (count < targetNum)
		{
			yield return new WaitForSeconds(0.01f);
			count += gap;
			lab.text = count.ToString();
			if (_plus)
			{
				lab.text = string.Format("+{0}", lab.text);
			}
		}

		lab.text = targetNum.ToString();
		if (_plus)
		{
			lab.text = string.Format("+{0}", lab.text);
		}
	}

	void OnClickExit(GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollCloseSound();
		// Closing goes through the window manager with this window's module id rather than hiding
		// the component.
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_GodBlessInfo, true);
	}
}
