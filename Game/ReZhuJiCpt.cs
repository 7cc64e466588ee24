/*
 * Shows one hero's four enchant slots and drives selecting, unlocking and strengthening them. Show
 * loads the hero's enchant row, redraws every slot, then selects slot 0. Each slot is drawn grey
 * and locked or coloured with a level label, and gets chain lines and breath effects. Selecting a
 * slot fills the detail area and sets the main button's text, background atlas and click handler
 * from the slot's level, the hero's star and rank, and the base table. Unlocking sends a request
 * through PlayerClientCellInvoker; the resulting hero property update plays an unlock effect and
 * redraws everything after a delay, and strengthening hands the current state to DetailComp.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class ReZhuJiCpt : HeroSubUiBase, IUINohero 
{	
	public GameObject BtnView;
	
	public UILabel LblSimplyIntroduce;
	
	/// <summary>
	/// These slot arrays are all read at indices 0 to 3 by RefreshSlotInfoAll, so each needs at
	/// least four entries.
	/// </summary>
	public GameObject[] BtnSlots;
	public UISprite[] SlotBgs;
	public UISprite[] SlotSelects;
	public UISprite[] SlotLevelBgs;
	public UILabel[] LblSlotLevels;
	public GameObject[] LevelContainers;
	public UISprite[] SlotLocks;
	
	
	//详细选项
	public  ReZhuJiDetailComp DetailComp;
	
	
	
	public UISprite SelectIcon;
	public UITable SelectNameTable;
	public UILabel LblSelectName;
	public UILabel LblSelectLevel;
	public UILabel LblSelectDesc;
	public GameObject BtnStrength;
	public UILabel LblBtnStrength;
	public UISprite BtnStrengthBg;
	
	
	public UIPanel DescPanel;
	public UILabel LblTitleForDescPanel;
	public UILabel LblDescForDescPanel;
	public GameObject BtnMaskForDescPanel;
	
	
	/// <summary>
	/// Lines join neighbouring slots, so only indices 0 to 2 are used; empty entries are cloned
	/// from entry 0 in GetLineElement.
	/// </summary>
	public UISprite[] LineSprites;
	
	public GameObject[] EffectActiveds;
	public GameObject[] LineEffects;
	/// <summary>
	/// Only entry 0 has to be assigned; SetBreathState clones it for other slots when first needed.
	/// </summary>
	public GameObject[] BreathEffects;
	public GameObject[] EffectContainers;
	public GameObject ChooseEffect;

	public GameObject UnlockSlotEffect;
	
	/// <summary>
	/// Captured once in Show from the first two slot sprites and reused afterwards, even though
	/// slot refreshes later swap those sprites' atlases.
	/// </summary>
	UIAtlas mNormalAtlasReHeroMain;
	UIAtlas mGreyAtlasReHeroMain ;
	
	

	
	ReceiveDataHeroProperty mReceiveData;
	ReHero m_Rehero;
	
	EnchantHeroData mEnchantHeroItem;
	/// <summary>
	/// -1 means no slot is selected; SetSelectByIndex treats a repeat of this value as a second
	/// click.
	/// </summary>
	int mSelectIndex;
	/// <summary>
	/// Highest Level in the enchant base table; an active slot at or above it shows the max-level
	/// text and gets no click handler.
	/// </summary>
	int mBaseMaxLevel ;
	
	/// <summary>
	/// Fight number taken just before an unlock request, so RefreshFightPower can compare it with
	/// the value after the update.
	/// </summary>
	int _lastFightNum;
	
	//当前激活的东西
	int  mActiveIndex ;
	/// <summary>
	/// Carried from slot to slot while RefreshSlotInfoAll loops; true only while every slot checked
	/// so far is active.
	/// </summary>
	bool mIsActivePre;
	
	
	/// <summary>
	/// Keyed by slot icon name, the same string GetIconByIndex returns, and shared with DetailComp.
	/// </summary>
	Dictionary<string, string> mSlotNameDict = new Dictionary<string, string>();
	
	public ReZhuJiCpt()
	{
	}

    void IUINohero.FixNohero()
    {
        
    }

    public void SaveCurrFightNum()
    {
        if (_heroData != null)
        {
            _lastFightNum = _heroData.FightNum;
        }
    }

	/// <summary>
	/// Returns 0 for an empty table, and then every slot with a level of 1 or more takes the
	/// max-level branch in SetSelectByIndex.
	/// </summary>
	int GetBaseMaxLevel()
	{
        int result = 0;

        List<EnchantBaseData> list = ViSealedXMLHashDB<EnchantBaseData, EnchantBaseDataCollect>.Datas;
        for( int i = 0; i < list.Count; ++i )
        {
            var item = list[i];
            if (item.Level > result)
			{
                result = item.Level;
			}
        }
		
		return result;
	}
	
	/// <summary>
	/// Must run before any selection, or slot names are looked up in an empty dictionary and show
	/// as blank.
	/// </summary>
	public override  void Init()
	{
		mSlotNameDict["ShengMing"] = UICommon.GetTextName(90080040);
		mSlotNameDict["FaFang"] = UICommon.GetTextName(90080080);
		mSlotNameDict["FaGong"] = UICommon.GetTextName(90080060);
		mSlotNameDict["WuGong"] = UICommon.GetTextName(90080050);
		mSlotNameDict["WuFang"] = UICommon.GetTextName(90080070);
	}
	
	protected bool CheckEnable()
	{
		// Unity's overloaded equality makes a destroyed component compare equal to null, so this
		// also skips updates after destruction.
		if (this == null)
		{
			return false;
		}
		
		if (gameObject == null)
		{
			return false;
		}
		
		if (gameObject.activeSelf == false)
		{
			return false;
		}
		
		return true;
	}

    protected override void OnHeroPropertyUpdate(uint eventID, ViStreamInt32 Key, ReceiveDataHeroProperty Value)
	{
        base.OnHeroPropertyUpdate( eventID, Key, Value );
		
		if (CheckEnable() == false)
		{
            return;
		}
		UIDataMgr.Ins.HeroDataMgr.UpDateHeroList();
		_heroData = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo ;


		// A pending unlock moves UnlockSlotEffect under that slot and toggles it off and on to
		// restart it, then delays the refresh by 1.5 seconds so the effect is seen first.
		if( mActiveIndex != -1 )
		{
			UnlockSlotEffect.transform.parent = EffectContainers[mActiveIndex].transform ;
			UnlockSlotEffect.transform.localPosition = Vector3.zero;
			
			UnlockSlotEffect.SetActive(false);
			UnlockSlotEffect.SetActive(true);
			
			mActiveIndex = -1 ;
			// Invoke finds the method by its name string, so renaming ExecDataChange silently
			// stops this refresh.
			Invoke("ExecDataChange",1.5f);
		}
		else
		{
			ExecDataChange();
		}
	}		
	
	/// <summary>
	/// Redraws from fresh hero data: fight effect, every slot, then the selection, plus the detail
	/// panel when it is open.
	/// </summary>
	void ExecDataChange()
	{
		RefreshFightPower();
		if (mEnchantHeroItem == null)
		{
			return;
		}
		RefreshSlotInfoAll();		
		int index = mSelectIndex;
		// Clearing the index first makes SetSelectByIndex rebuild the selection instead of
		// treating it as a repeat click, which could open the detail panel.
		mSelectIndex = -1;
		SetSelectByIndex(index);		
		
		if( DetailComp.gameObject.activeSelf )
		{
			DetailComp.DataChange();
		}
	}
	
	public void RefreshFightPower()
    {
        UICommon.LoadFightEffect(_lastFightNum, _heroData.FightNum);
	}
	
	
	
	void HideEffect()
	{
		UnlockSlotEffect.SetActive(false);
		
	}
	
	
	/// <summary>
	/// Resets effects and the description panel, binds hero data, and stops early when the hero has
	/// no enchant row.
	/// </summary>
	public override void Show(ReHero reHero)
	{
		base.Show(reHero);
		m_Rehero = reHero;
		_topGo.SetActive(false);
		DescPanel.gameObject.SetActive(false);
		
		HideEffect();
		
		mActiveIndex = - 1;
		LblSimplyIntroduce.text = UICommon.GetTextName(90080010);
		
		mBaseMaxLevel = GetBaseMaxLevel();
		
		mSelectIndex = -1;
		// Slot 0's sprite must start in the normal atlas and slot 1's in the grey one, because
		// later refreshes overwrite both.
		if (mNormalAtlasReHeroMain == null)
		{
            mNormalAtlasReHeroMain = SlotBgs[0].atlas; 
		}
		if (mGreyAtlasReHeroMain == null)
		{
            mGreyAtlasReHeroMain = SlotBgs[1].atlas;	
		}
		
		
		
		
		_heroData = reHero;
		mReceiveData = Player.LocalPlayer.GetHero((int)_heroData.ID);
		
		DetailComp.mReceiveData = mReceiveData;
		DetailComp.gameObject.SetActive(false);
		
		
		mEnchantHeroItem = ReHeroHelper.GetEnchantItemByHeroID(reHero.PlayerProperty.TemplateId);
		
		if (mEnchantHeroItem == null)
		{
			// Returning here skips listeners and refresh, so the slots keep whatever was drawn
			// before.
			return;
		}
		
		AddEventListener();	
		
        RefreshSlotInfoAll();		
		
		// mSelectIndex was set to -1 above, so this always rebuilds slot 0 rather than acting as a
		// repeat click.
		SetSelectByIndex(0);
		
		
		
		
	}
	
	
	
	
	public override void Hide()
	{
		base.Hide();
		RemoveEventListener();
		
		// Clearing mReceiveData makes OnBtnActiveClick ignore clicks until the next Show.
		mEnchantHeroItem = null;
		mReceiveData = null;
	}
	
	protected override void OnDispose()
	{
		base.OnDispose();
		RemoveEventListener();
		
		if (mNormalAtlasReHeroMain != null)
		{
			mNormalAtlasReHeroMain = null;
		}
		if (mGreyAtlasReHeroMain != null)
		{
			mGreyAtlasReHeroMain = null;
		}
		
	}
	
	
	/// <summary>
	/// Writes the slot's stat key into type_str and returns its display label; an index outside 0
	/// to 3 leaves type_str as passed, and an unknown key returns empty but still sets type_str.
	/// </summary>
	string GetSlotDescByIndex(int index, ref string type_str)
	{
		
		
		if (index == 0)
			type_str = mEnchantHeroItem.Slot1;
		else if (index == 1)
			type_str = mEnchantHeroItem.Slot2;
		else if (index == 2)
			type_str = mEnchantHeroItem.Slot3;
		else if (index == 3)
			type_str = mEnchantHeroItem.Slot4;
		
		
		if (string.IsNullOrEmpty(type_str) == false)
		{
			if (type_str == "MaxHP")
			{
				return UICommon.GetTextName(90080090);
			}
			else if (type_str == "MagAttack")
			{
				return UICommon.GetTextName(90080120);
			}
			else if (type_str == "PhyAttack")
			{
				return UICommon.GetTextName(90080100);
			}
			else if (type_str == "PhyDefence")
			{
				return UICommon.GetTextName(90080110);
			}
			else if (type_str == "MagDefence")
			{
				return UICommon.GetTextName(90080130);
			}
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Picks the base row column matching the stat key from GetSlotDescByIndex; an unknown key
	/// gives 0.
	/// </summary>
	int GetSlotValueByIndex(string type_str, EnchantBaseData base_data)
	{
		if (type_str == "MaxHP")
		{
			return base_data.MaxHP;
		}
		else if (type_str == "MagAttack")
		{
			return base_data.MagAttack;
		}
		else if (type_str == "PhyAttack")
		{
			return base_data.PhyAttack;
		}
		else if (type_str == "PhyDefence")
		{
			return base_data.PhyDefence;
		}
		else if (type_str == "MagDefence")
		{
			return base_data.MagDefence;
		}
		
		return 0;
	}
	
	string  GetIconByIndex(int index)
	{
		
		if (index == 0)
		{
			return mEnchantHeroItem.Icon1 ;
		}
		else if (index == 1)
		{
			return mEnchantHeroItem.Icon2;
		}
		else if (index == 2)
		{
			return mEnchantHeroItem.Icon3;
		}
		else if (index == 3)
		{
			return mEnchantHeroItem.Icon4;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Shows the prompt text that SetSelectByIndex bound to the button for a slot whose star
	/// requirement is not met.
	/// </summary>
	void OnActivePromptClick(GameObject go)
	{
		string prompt_str = (string)UIBindData.GetData(go);
		if (string.IsNullOrEmpty(prompt_str))
		{
			HayUtil.Debug.LogError("OnActivePromptClick,string.IsNullOrEmpty(prompt_str)");
			return ;
		}
		
		UICommon.ShowMessage(prompt_str);
	}
	
	/// <summary>
	/// A new index rebuilds the whole detail area and button; the same index again opens the detail
	/// panel when the button offers strengthening.
	/// </summary>
	void SetSelectByIndex(int index)
	{
		if (mSelectIndex != index)
		{
			HeroProperty property = _heroData.PlayerProperty ;
			EnchantProperty enchant_property = property.EnchantList[index];
			
			
			
			//名字，描述	
			string icon_name = GetIconByIndex(index);
			
			SelectIcon.spriteName = icon_name;
			
			if (mSlotNameDict.ContainsKey(icon_name))
			{
				LblSelectName.text = mSlotNameDict[icon_name];
			}
			else
			{
				LblSelectName.text = string.Empty;
			}
			
			
			
			int level = enchant_property.Level;
			// A locked slot has Level 0, so it is shown as level 1 and previews the level 1 stats.
			level = Math.Max(level, 1);
			LblSelectLevel.text = string.Format(UICommon.GetTextName(15643), level.ToString());
			SelectNameTable.repositionNow = true;
			
			
			EnchantBaseData base_data = ReHeroHelper.GetBaseDataByLevel(level);
			
			
			
			if (base_data != null)
			{
				string type_str = string.Empty;
				// The value is wrapped in NGUI colour markup so it shows in white after the label.
				LblSelectDesc.text = GetSlotDescByIndex(index, ref type_str) +  "[ffffff]" + GetSlotValueByIndex(type_str, base_data)  + "[-]";
			}
			else
			{
				LblSelectDesc.text = string.Empty;
			}
			
			
			
			//按钮
			if (enchant_property.Level == 0)
			{
				int open_star = ReHeroHelper.GetOpenStarByIndex(index, mEnchantHeroItem);
				
				// Example: star 3 with open star 4 gives a grey button that only shows the star
				// prompt.
				if (_heroData.PlayerProperty.Star >= open_star)
				{
					LblBtnStrength.text = UICommon.GetTextName(15682);
					UIEventListener.Get(BtnStrength).onClick = OnBtnActiveClick ;
					BtnStrengthBg.atlas = _normalAtlasCommon;
				}
				else
				{
                    LblBtnStrength.text = UICommon.GetTextName(15682);
					string star_str = string.Empty;
					
					StarUp star_up_data = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(open_star);
					
					if (star_up_data != null)
					{
						star_str = string.Format( UICommon.GetTextName(90080250),star_up_data.Note);
					}
					
					UIEventListener.Get(BtnStrength).onClick = OnActivePromptClick ;
					UIBindData.AddData(BtnStrength, star_str);
					BtnStrengthBg.atlas = _greyAtlasCommon;
				}

				SelectIcon.atlas = mGreyAtlasReHeroMain;
			}
			else
			{
				SelectIcon.atlas = mNormalAtlasReHeroMain; 
				BtnStrengthBg.atlas = _normalAtlasCommon;
				// A level at or above the table maximum removes the click handler, so the button
				// does nothing.
				if (mBaseMaxLevel <= enchant_property.Level)
				{
					//如果是达到最大等级的
					
					LblBtnStrength.text = UICommon.GetTextName(90080230);

					UIEventListener.Get(BtnStrength).onClick =  null;
				}
				else
				{
					if (base_data != null)
					{
						LblBtnStrength.text = UICommon.GetTextName(90080240);
						
						// The current level's row sets the rank needed; below it, the button goes
						// grey and prompts for that rank.
						if (_heroData.PlayerProperty.Rank >= base_data.LimitBreak)
						{
							//已经达到相应的界限突破等级
							int max_level_for_rank = ReHeroHelper.GetMaxLevelForLimitBreak(_heroData.PlayerProperty.Rank) ;
							
							
							// The rank allows the row but the rank's level cap is reached, so the
							// prompt names the next limit break instead of strengthening.
							if (enchant_property.Level >= max_level_for_rank)
							{
								BtnStrengthBg.atlas = _greyAtlasCommon;
								//需要突破
								EnchantBaseData next_base_item = ReHeroHelper.GetNextBaseItem(_heroData.PlayerProperty.Rank);
								if (next_base_item != null)
								{
									RefreshStrengthLabelByRank(next_base_item.LimitBreak);
								}
								else
								{
									UIEventListener.Get(BtnStrength).onClick = null;
									HayUtil.Debug.LogError("SetSelectByIndex,next_base_item == null,Rank:" + _heroData.PlayerProperty.Rank);
								}
							}
							else
							{
								//强化
								UIEventListener.Get(BtnStrength).onClick =  OnBtnStrengthClick;
							}
						}
						else
						{
							BtnStrengthBg.atlas = _greyAtlasCommon;
							RefreshStrengthLabelByRank(base_data.LimitBreak);
						}
					}
					else
					{
						// With no base row for the level, strengthening is still offered.
						LblBtnStrength.text = UICommon.GetTextName(90080240);
						UIEventListener.Get(BtnStrength).onClick = OnBtnStrengthClick;
					}
					
				}				
			}
			
			
			// The new highlight is turned on before the old one is turned off, and the old one
			// only when something was selected.
			UISprite slot_select = SlotSelects[index];
			slot_select.gameObject.SetActive(true);
			if (mSelectIndex >= 0)
			{
				SlotSelects[mSelectIndex].gameObject.SetActive(false);
			}
			mSelectIndex = index;
			
			// ChooseEffect is moved under the selected slot and toggled off and on to restart it.
			ChooseEffect.transform.parent = EffectContainers[index].transform;
			ChooseEffect.transform.localPosition = Vector3.zero;
			ChooseEffect.transform.localScale = Vector3.one ;
			
			ChooseEffect.SetActive(false);
			ChooseEffect.SetActive(true);
			
			
		}
		else
		{
			// The repeat-click check compares the button label, so it only opens the detail panel
			// while the label contains the strengthen text.
			if (LblBtnStrength.text.Contains( UICommon.GetTextName(90080240)) )
			{
				OnBtnStrengthClick(null);
			}
		}
	}
	
	/// <summary>
	/// Binds the prompt text for the given rank to the button and routes clicks to show it.
	/// </summary>
	void RefreshStrengthLabelByRank(int rank)
	{
		string  base_prompt_text = ReHeroHelper.GetEnchantBasePromptTextByRank(rank);
		UIEventListener.Get(BtnStrength).onClick = OnBtnStrengthPromptClick;

        UIBindData.AddData(BtnStrength, base_prompt_text);
	}
	
	void OnBtnStrengthPromptClick(GameObject go)
	{
		string prompt_str = (string)UIBindData.GetData(go);
		if (string.IsNullOrEmpty(prompt_str))
		{
			HayUtil.Debug.LogError("OnBtnStrengthPromptClick,string.IsNullOrEmpty(prompt_str)");
			return ;
		}
		
		UICommon.ShowMessage(prompt_str);
	}
	
	/// <summary>
	/// Copies the selection, enchant row, hero data, atlases and name dictionary into DetailComp
	/// before showing it.
	/// </summary>
	void OnBtnStrengthClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		
		if (mSelectIndex == -1)
		{
			return;
		}
		DetailComp.mSelectIndex = mSelectIndex;
		DetailComp.mEnchantHeroItem = mEnchantHeroItem;
		DetailComp.mReceiveData = mReceiveData;
		
		DetailComp.mGreyAtlas = _greyAtlas;
		DetailComp.mNormalAtlas = _normalAtlas;
		
		DetailComp.mNormalAtlasCommon = _normalAtlasCommon;
		DetailComp.mGreyAtlasCommon = _greyAtlasCommon;
		
		DetailComp.mSlotNameDict = mSlotNameDict;
		DetailComp.Show();
	}
	
	void OnBtnActiveClick(GameObject go)
	{
		// Both values are cleared or unset outside a shown, selected state, so the click is
		// ignored then.
		if (mSelectIndex == -1 || mReceiveData == null)
		{
			return;
		}
		
		mActiveIndex = - 1;
		
		
		int open_star = ReHeroHelper.GetOpenStarByIndex(mSelectIndex, mEnchantHeroItem);
		
		// Checked against the received hero data; example: star 5 with open star 4 sends the
		// request, star 3 only shows a message with the needed star.
		if (mReceiveData.Star.Value >= open_star)
		{
			//发包
			SaveCurrFightNum(); 
			// Set only when the request is sent, so the next property update knows which slot to
			// play the unlock effect on.
			mActiveIndex = mSelectIndex ;
			SoundManager.Instance.PlayBtnScrollOpenSound();
            PlayerClientCellInvoker.OpenHeroEnchant(Player.LocalPlayer,(int)_heroData.ID, (sbyte)mSelectIndex );
			
		}
		else
		{
			SoundManager.Instance.PlayButtonClickSound();
            UICommon.ShowMessage(UICommon.GetTextName(90080200) + open_star);
		}
	}
	
	
	void RefreshSlotInfoAll()
	{
		// The slot count is fixed at four, matching the four Slot and Icon fields of the enchant
		// row.
		int count = 4;
		mIsActivePre = false;
		for (int i = 0; i < count; ++i)
		{
            HeroProperty property = _heroData.PlayerProperty;
			EnchantProperty enchant_property = property.EnchantList[i] ;
			
			RefreshSlotInfoByIndex(i, enchant_property);
			
			RefreshLineEffects( i, enchant_property);
			
			RefreshBreathEffects(i, enchant_property);
		}
		
	}
	
	void RefreshLineEffects(int index, EnchantProperty enchant_property)
	{
		if (index >= 3)
		{
			return;
		}
		
		GameObject line_obj = null;
		UISprite line_sprite = null;
		GetLineElement(index,   ref line_obj, ref line_sprite);
		if (line_obj == null || line_sprite == null)
		{
			return;
		}
		
		if (index == 0 || mIsActivePre)
		{
			if (enchant_property.Level > 0)
			{
				mIsActivePre = true;
				line_obj.SetActive(true);	
				// The flowing effect and the static sprite are exclusive; one is shown when the
				// other is hidden.
				line_sprite.enabled = false;
				return;
			}			
		}
		mIsActivePre = false;
		line_obj.SetActive(false);			
		line_sprite.enabled = true;
	}
	
	void GetLineElement(int index, ref GameObject line_obj, ref UISprite line_sprite)
	{
		line_obj = LineEffects[index];
		line_sprite = LineSprites[index];
		
		if (line_obj == null)
		{
			GameObject temp_obj = LineEffects[0];
			line_obj = NGUITools.AddChild(temp_obj.transform.parent.parent.gameObject,temp_obj.transform.parent.gameObject);
			LineEffects[index] = line_obj.transform.FindChild("Effect_ui_ZhuJi_LingLiFlow1").gameObject;
			LineSprites[index] = line_obj.GetComponent<UISprite>();
			if (index == 1)
			{
				line_obj.transform.localPosition = new Vector3(429.5f,-279.3f,0f);
				line_obj.transform.localRotation = Quaternion.Euler(0f,0f,74f);
			}
			else if (index == 2)
			{
				line_obj.transform.localPosition = new Vector3(521f,-239.5f,0f);
				line_obj.transform.localRotation = Quaternion.Euler(0f,0f,-45.9f);
			}	
		}
	}
	
	/// <summary>
	/// Breath is shown only for a locked slot whose open star the hero has already reached, marking
	/// it as ready to unlock.
	/// </summary>
	void RefreshBreathEffects(int index, EnchantProperty enchant_property)
	{
		if (enchant_property.Level == 0 && mEnchantHeroItem != null)
		{
			int open_star = ReHeroHelper.GetOpenStarByIndex(index, mEnchantHeroItem);
			if (_heroData.PlayerProperty.Star >= open_star)
			{
				SetBreathState(index, true);
			}
			else
			{
				SetBreathState(index, false);
			}
			
		}
		else
		{
			SetBreathState(index, false);
		}
	}
	
	/// <summary>
	/// A first-time show clones entry 0 into the slot's container with a fixed small scale and
	/// keeps the clone for reuse.
	/// </summary>
	void SetBreathState(int index, bool value)
	{
		GameObject breathEffect = BreathEffects[index];
		if (value)
		{
			if (breathEffect == null)
			{
				GameObject src = BreathEffects[0] ;
				breathEffect = NGUITools.AddChild(EffectContainers[index], src);
				breathEffect.transform.localScale = new Vector3(3.125e-3f,3.125e-3f,3.125e-3f);
				BreathEffects[index] = breathEffect ;
			}
			breathEffect.SetActive(true);
		}
		else if (breathEffect != null)
		{
			breathEffect.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Locked slots use the grey atlas, a lock icon and no level container; active ones use the
	/// normal atlas.
	/// </summary>
	void RefreshSlotInfoByIndex(int index, EnchantProperty enchant_property)
	{
		UISprite slot_bg = SlotBgs[index];
		slot_bg.spriteName = GetIconByIndex(index);
		
		UISprite slot_select = SlotSelects[index];
		UISprite slot_levelbg = SlotLevelBgs[index];
		if (enchant_property.Level == 0)
		{
			slot_bg.atlas = mGreyAtlasReHeroMain;		
			slot_select.atlas = mGreyAtlasReHeroMain;
			slot_levelbg.atlas = mGreyAtlasReHeroMain;
			LevelContainers[index].SetActive(false);
			SlotLocks[index].gameObject.SetActive(true);
		}
		else
		{
			slot_bg.atlas = mNormalAtlasReHeroMain;		
			slot_select.atlas = mNormalAtlasReHeroMain;
			slot_levelbg.atlas = mNormalAtlasReHeroMain;
			LevelContainers[index].SetActive(true);
			SlotLocks[index].gameObject.SetActive(false);
		}
		
		// The label reads current level over the cap for the hero's rank; with no base row for the
		// rank, the label's parent is hidden.
		EnchantBaseData base_data = ReHeroHelper.GetBaseDataByRank(m_Rehero.PlayerProperty.Rank);
		if (base_data == null)
		{
			LblSlotLevels[index].transform.parent.gameObject.SetActive(false); 
		}
		else
		{
			LblSlotLevels[index].transform.parent.gameObject.SetActive(true); 
			LblSlotLevels[index].text = enchant_property.Level + "/" + ReHeroHelper.GetMaxLevelForLimitBreak(base_data.LimitBreak)  ; 
			
			
		}
		
		// Every refresh clears the highlight; SetSelectByIndex turns it back on for the selected
		// slot.
		slot_select.gameObject.SetActive(false);
		
		
		
	}
	
	
	void AddEventListener()
	{
		// Handlers are assigned rather than added, so calling Show again does not stack them.
		for (int i = 0, count = BtnSlots.Length; i < count; i++)
		{
			UIEventListener.Get(BtnSlots[i]).onClick = OnBtnSlotsClick;
		}
		UIEventListener.Get(BtnView).onClick = OnBtnViewClick;
		
		UIEventListener.Get(BtnMaskForDescPanel).onClick = OnBtnMaskForDescPanelClick;
	}
	
	void RemoveEventListener()
	{
	}
	
	//说明按钮
	void OnBtnViewClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		DescPanel.gameObject.SetActive(true);
		LblTitleForDescPanel.text = UICommon.GetTextName(90080210);
		string rule_desc = UICommon.GetTextName(90080020);
		// Turns literal backslash-n pairs in the text into real line breaks.
		LblDescForDescPanel.text = 	rule_desc.Replace("\\n","\n");	
		
	}
	
	void OnBtnMaskForDescPanelClick(GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollCloseSound();
		DescPanel.gameObject.SetActive(false);
	}
	
	void OnBtnSlotsClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		// The slot is found by reference; an object not in BtnSlots selects nothing.
		for (int i = 0; i < BtnSlots.Length ; ++i )
		{
			if (BtnSlots[i] ==  go)
			{
				SetSelectByIndex(i);
				break;
			}
		}
	}
}
