/*
 * Fills the hero info tab with name and level labels, five talent sliders, attribute rows with
 * dominate bonuses, fate entries with progress, and a benefit icon. Show and OnHeroPropertyUpdate
 * run the same fill sequence. The fate steps run in the order GetFateDatas, GetNameProgress,
 * FillFateData, because each reads the output of the one before. m_bShowLessDetail, toggled by the
 * detail button, limits the attribute rows to three and disables the scroll collider. The fate,
 * talent and benefit buttons open other windows or the talent popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroNewInfoCpt : HeroSubUiBase, IUINohero
{
	/// <summary>
	/// Fate records for the current hero template, in the template's FateIDs order; rebuilt on
	/// every GetFateDatas call.
	/// </summary>
	List<NewFateData> needFateDataList;
	public UITexture m_pHero;
	public UILabel m_pName;
	public UILabel m_pLevel;

	public UILabel m_pLDJ;
	public UILabel m_pFightNum;
	public UISlider m_pSLLife;
	public UISlider m_pSLPhy;
	public UISlider m_pSLMag;
	public UISlider m_pSLFuzhu;
	public UISlider m_pSLDif;
	public UILabel[] m_pFateDatas;
	/// <summary>
	/// Name and progress text for each fate, parallel to needFateDataList; null when the hero has
	/// no fates.
	/// </summary>
	public KeyValuePair<string/*name*/, string/*progress*/>[] m_pFateNameProgress;
	public UISprite m_pMianAddition;
	public HeroNewInfo_Detail_OneLabel[] m_pDetails;
	public UITable m_pDynamicDetailTable;
	public UIGrid m_pDynamicDetailGrid;

	public GameObject m_pFateBtn;
	public GameObject m_pBtnLessDetail;
	public GameObject m_pBtnFiveProperity;
	public GameObject m_pBtnMainAddition;
	public UISprite m_pMainAddition;

	public HeroNewInfo_5Detai_Wnd m_pFiveProperityDetail;
	public UIScrollView m_pView;
	public CornerMaskComp m_pFateRedpoint;

	public Transform mMoveControl;
	/// <summary>
	/// True for the compact layout: only the first three attribute rows show and the scroll
	/// collider is off.
	/// </summary>
	private bool m_bShowLessDetail = true;

	/// <summary>
	/// Blanks the bonus column of every detail row.
	/// </summary>
	void IUINohero.FixNohero()
	{
        for (int i = 0; i < m_pDetails.Length; i++)
        {
            m_pDetails[i].m_pAdditionValue.text = string.Empty;
        }
	}

	protected override void OnHeroPropertyUpdate(uint eventID, ViStreamInt32 Key, ReceiveDataHeroProperty Value)
	{
		base.OnHeroPropertyUpdate(eventID, Key, Value);
		// The hero is read again from the data manager, so the refill uses whatever hero it
		// currently holds.
		_heroData = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
		FillContent();
		FateAction();
		SetFiveProperity();
		Set16Properity();
		SetMainAddition();
	}

	public override void Show(ReHero hero)
	{
		_heroData = hero;
        base.Show(hero);
	    _topGo.SetActive(true);
		for (int i = 0; i < m_pFateDatas.Length; i++)
		{
			m_pFateDatas[i].text = string.Empty;
		}
		UIEventListener.Get(m_pFateBtn).onClick = OnBtnFate;
		UIEventListener.Get(m_pBtnLessDetail).onClick = OnBtnLessDetail;
		UIEventListener.Get(m_pBtnFiveProperity).onClick = OnBtnFiveProperity;
		UIEventListener.Get(m_pBtnMainAddition).onClick = OnBtnMainAddition;
			
		FillContent();
		FateAction();
		SetFiveProperity();
		Set16Properity();
		SetMainAddition();

		// The fate button pulses and the fate corner mark is set only in the compact layout, and
		// only when a fate slot can be activated.
		if(m_bShowLessDetail)
		{
			mMoveControl.GetComponent<BoxCollider>().enabled = false;

			if (ReHeroHelper.IsCanActiveSlotForFate(-1))
			{
				m_pFateBtn.transform.GetComponent<TweenAlpha>().enabled = true;
				CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroFate);
			}
			else
			{
				m_pFateBtn.transform.GetComponent<TweenAlpha>().enabled = false;
			}
		}
		else
		{
			mMoveControl.GetComponent<BoxCollider>().enabled = true;
		}
	}

	public void Reshow()
	{
		// Unlike Show, this updates the pulse in either layout and sets the fate corner mark
		// unconditionally.
		Show(UIDataMgr.Ins.HeroDataMgr.CurHeroInfo);
		if (ReHeroHelper.IsCanActiveSlotForFate(-1))
		{
			m_pFateBtn.transform.GetComponent<TweenAlpha>().enabled = true;
		}
		else
		{
			m_pFateBtn.transform.GetComponent<TweenAlpha>().enabled = false;
		}
		CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroFate);
	}

	void SetFiveProperity()
	{
		ReHero hero = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
		AttributeList list = hero.BaseAttrList;
		// Talents are scaled against 15000 for the sliders, e.g. 7500 gives 0.5.
		m_pSLLife.value = list.Get(PropertyIndex.MaxHPTelent) / 15000f;
		m_pSLPhy.value = list.Get(PropertyIndex.PhyAtkTelent) / 15000f;
		m_pSLMag.value = list.Get(PropertyIndex.MagAtkTelent) / 15000f;
		m_pSLFuzhu.value = list.Get(PropertyIndex.PhyDefTelent) / 15000f;
		m_pSLDif.value = list.Get(PropertyIndex.MagDefTelent) / 15000f;
	}

	void Set16Properity()
	{
		List<NameData> nameData = ViSealedXMLHashDB<NameData, AttributeNameCollect>.Datas;
		ReHero hero = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
		AttributeList list = AttributeList.HeroBaseAttr(hero.PlayerProperty);
		AttributeList dominateList = AttributeControler.Instance.HeroDominateAttr(hero.PlayerProperty);
		List<KeyValuePair<string, string[]>> pairs = new List<KeyValuePair<string, string[]>>();
		// One entry per attribute name in config order; each pairs the base value with a '+'
		// dominate bonus, or with an empty bonus when the hero is not owned.
		foreach (var v in nameData)
		{
			PropertyIndex index = UICommon.GetPropertyIndexByAttriName(v.Name);
			string des = UICommon.GetAttriNameByPropertyIndex(index);
			int value = list.Get(index);
			int dominateValue = dominateList.Get(index);
			string[] pairStrs = new string[2] {
				value.ToString(),
				_heroData.IsOwn ? string.Format("+{0}",dominateValue) : string.Empty
			};

			KeyValuePair<string, string[]> pair = new KeyValuePair<string, string[]>(des, pairStrs);
			pairs.Add(pair);
		}

		for(int index =0;index<m_pDetails.Length;index++)
		{
			m_pDetails[index].gameObject.SetActive(false);
		}

		// Rows are indexed by entry position, so when the list is expanded m_pDetails needs at
		// least as many rows as the name table has entries.
		for (int k = 0; k < pairs.Count; k++)
		{
			if (!m_bShowLessDetail || k < 3)
			{
				m_pDetails[k].gameObject.SetActive(true);
				m_pDetails[k].SetContent(pairs[k].Key, pairs[k].Value[0], pairs[k].Value[1]);
			}
		}

        m_pDynamicDetailGrid.repositionNow = true;
        m_pDynamicDetailTable.repositionNow = true;
	}

	void FateAction()
	{
		GetFateDatas();
		GetNameProgress();
		FillFateData();
	}

	void GetFateDatas()
	{
		// Uses the first fate row whose ID equals the template id, collects the records named in
		// its FateIDs in that order, and numbers each one with _Index.
		int tid = _heroData.PlayerProperty.TemplateId;
		List<HeroFateData> heroFateData = ViSealedXMLHashDB<HeroFateData, HeroFateDataList>.Datas;
		List<NewFateData> fateDatas = ViSealedXMLHashDB<NewFateData, NewFateDataList>.Datas;
		needFateDataList = new List<NewFateData>();

		for (int index = 0; index < heroFateData.Count; index++)
		{
			if (heroFateData[index].ID == tid)
			{
				HeroFateData data = heroFateData[index];
				int _index = 0;
				foreach (int i in data.FateIDs)
				{
					foreach (NewFateData j in fateDatas)
					{
						if (i == j.ID)
						{
							j._Index = _index;
							needFateDataList.Add(j);
							_index++;
						}
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// With an empty list m_pFateNameProgress is cleared.
	/// </summary>
	void GetNameProgress()
	{
		m_pFateNameProgress = null;
		if (needFateDataList != null && needFateDataList.Count > 0)
		{
			List<KeyValuePair<string/*name*/, string/*progress*/>> pairs = new List<KeyValuePair<string, string>>();
			foreach (var i in needFateDataList)
			{
				// Fate names hold numeric text ids and are parsed before lookup; a name that is
				// not a number makes int.Parse throw.
				string name = UICommon.GetTextName(int.Parse(i.Name));
				i.FixState(_heroData.PlayerProperty.TemplateId);
				int[] progress = i.GetProgress();
				// Progress text reads (have/need), e.g. (2/4).
				pairs.Add(new KeyValuePair<string, string>(name, string.Format("({0}/{1})", progress[0], progress[1])));
			}
			m_pFateNameProgress = pairs.ToArray();
		}
	}

	void FillFateData()
	{
		if (m_pFateNameProgress != null && m_pFateNameProgress.Length > 0)
		{
			int needCount = needFateDataList.Count;//需要的fateData
			for (int index = 0; index < m_pFateNameProgress.Length; index++)
			{
				// Stops once every label is used; fates past the label count are not shown.
				if (index > m_pFateDatas.Length - 1)
					return;
				string fateName = string.Empty;
				if (index < needCount)
				{
					// Activated fates show the name only, fates in the Enough state add the
					// progress in the same color, and all others show name and progress in grey.
					if (needFateDataList[index]._FateState == EFateState.EFS_Actived)
					{
						fateName = string.Format("[dfbe86]{0}[-]", m_pFateNameProgress[index].Key);
					}
					else if (needFateDataList[index]._FateState == EFateState.EFS_Enough)
					{
						fateName = string.Format("[DFBE86]{0} {1}[-]", m_pFateNameProgress[index].Key, m_pFateNameProgress[index].Value);
					}
					else
					{
						fateName = string.Format("[B4B4B4]{0} {1}[-]", m_pFateNameProgress[index].Key, m_pFateNameProgress[index].Value);
					}
				}
				else
				{
					fateName = string.Format("[B4B4B4]{0} {1}[-]", m_pFateNameProgress[index].Key, m_pFateNameProgress[index].Value);
				}
				m_pFateDatas[index].text = fateName;
			}
		}
	}

	void SetMainAddition()
	{
		List<Benefits> list = ViSealedXMLHashDB<Benefits, BenefitCollect>.Datas;
		for (int index = 0; index < list.Count; index++)
		{
			// Uses the first benefit whose ID equals the template id; with no match the sprite
			// keeps its previous icon.
			if (list[index].ID == _heroData.PlayerProperty.TemplateId)
			{
				m_pMainAddition.spriteName = list[index].Icon;
				break;
			}
		}
	}

	public override void Hide()
	{
		base.Hide();
	}

	void OnBtnFate(GameObject go)
	{
        SoundManager.Instance.PlayButtonClickSound();
		// The template id is stored in the data buffer under HERO_INFO_TID before the fate window
		// opens.
		DataBuffer.Instance.SetData("HERO_INFO_TID", _heroData.PlayerProperty.TemplateId);
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BloodNew);
        m_pFateRedpoint.target.SetActive(false);
	}

	void OnBtnLessDetail(GameObject go)
	{
        SoundManager.Instance.PlayButtonClickSound();
		// The rotation is chosen before the flag flips: leaving compact mode turns the button to
		// 180, and returning to compact sets it back to 0.
		m_pBtnLessDetail.transform.localRotation = Quaternion.Euler(new Vector3(m_bShowLessDetail ? 180 : 0, 0, 0));
		m_bShowLessDetail = !m_bShowLessDetail;
		Set16Properity();
		// The scroll view is reset after the row count changes.
		m_pView.ResetPosition();

		if(m_bShowLessDetail)
		{
			mMoveControl.GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			mMoveControl.GetComponent<BoxCollider>().enabled = true;
		}
	}

	void OnBtnFiveProperity(GameObject go)
	{
		m_pFiveProperityDetail.gameObject.SetActive(true);
		m_pFiveProperityDetail.Reshow();
	}

	void OnBtnMainAddition(GameObject go)
	{
        SoundManager.Instance.PlayButtonClickSound();
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroBenifit);
		// Benefit data is looked up by Hero.ID here, while SetMainAddition matches on the template
		// id.
		if (AllWndInstance.Instance.HeroBenifitIns.Comp != null)
		{
			AllWndInstance.Instance.HeroBenifitIns.Comp.SetData(ViSealedXMLHashDB<Benefits, BenefitCollect>.GetData(_heroData.Hero.ID), _GetTextName(_heroData.Hero.NameID));
		}
	}
}
