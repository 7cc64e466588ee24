/*
 * Runs the hero level-up sub-panel. It shows the current and next level, an experience bar, five
 * attributes with their next-level values, and a grid of experience items. It sends level-up
 * requests for one level or for up to five levels. Show calls SetData, which reloads the current
 * hero and then runs Init and FillContent. A click checks the player level and the owned
 * experience, records _lastExp and _isLevelUp, and sends the request. The two callbacks attached
 * in AddEventListener then refresh the data, animate the bar, and run the effect and the floating
 * text on timers.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHeroLevelUpCpt : BaseSubPanelComp
{
    					/// <summary>
    					/// _isLevelUp is set only by a click that sends a request, and SetFlayWord
    					/// reads it to decide whether to show the floating text. _lastExp holds the
    					/// hero's experience from before that request and is the starting point of
    					/// the bar animation.
    					/// </summary>
    					bool _isInThisPage=false;
    					bool _isLevelUp=false;
    					long _lastExp=0;
    					/// <summary>
    					/// _isFirst is true after SetData, so the first FillExp sets the bar
    					/// directly; every later FillExp animates it instead.
    					/// </summary>
    					bool _isFirst = true;
    
    					HeroComInfo _heroInfo;
    
    					/// <summary>
    					/// Runs parallel to the grid entries: entry i is named i, and
    					/// OnClickExpItem uses that name to index this list.
    					/// </summary>
    					List<ItemStruct> itemStructs= new List<ItemStruct>();
    					List<GameObject> _itemGos= new List<GameObject>();
    
    					/// <summary>
    					/// Click guard shared by both level-up buttons. A click clears it and
    					/// SetValue sets it again one second later, whether or not the request was
    					/// sent.
    					/// </summary>
    					bool _mesIsBack = true;
    
    					public UILabel _maxTip;
    					public UILabel _maxLevel;
    					public UILabel _curLevel;
    					public UILabel _nextLevel;
    					public UILabel _expNum;
    					public UISlider _expSlider;
    
    					public GameObject _hpGo;
    					public GameObject _phyAttack;
    					public GameObject _magAttack;
    					public GameObject _phyDefence;
    					public GameObject _magDefence;
    
    					public UIGrid _grid;
    					public GameObject _itemGo;
    					public UILabel _titleLab;
    
    					public GameObject _levelUpOenBtn;
    					public GameObject _levelUpFiveBtn;
    
    					public UILabel _piaoZiLab;
    					public TweenScale _piaoZiTs;
    					public TweenPosition _piaoZiTp;
    					public TweenAlpha _piaoZiTa;
    
    					public GameObject _effectGo;
    
    					UIAtlas greyAtlas;
    					UIAtlas normalAtlas;
    					UIAtlas greyAtlasCommon;
    					UIAtlas normalAtlasCommon;
    
    					AttributeList kAllAttr;
    					AttributeList attr;
    
    					/// <summary>
    					/// Each callback handle is attached in AddEventListener and stopped with
    					/// End() in RemoveEventListener.
    					/// </summary>
    					ViAsynCallback<ViReceiveDataNode , object> _packageSlotUpdateCallBack = new ViAsynCallback<ViReceiveDataNode , object>();
    					ViAsynCallback<ViStreamInt32 , ReceiveDataHeroProperty> _ServantCallback = new ViAsynCallback<ViStreamInt32 , ReceiveDataHeroProperty>();
    
    					public override void AddReference()
    					{
    								base.AddReference();
    					}
    					public override void AddEventListener()
    					{
    								base.AddEventListener();
    								// 经验道具更改，UI刷新
    								_packageSlotUpdateCallBack.End();
    								_ServantCallback.End();
    								Player.LocalPlayer.Property.ItemList.CallbackList.Attach(_packageSlotUpdateCallBack , _PackageSlotUpdateCallBack);
    								Player.LocalPlayer.Property.HeroPropertyList.UpdateArrayCallbackList.Attach(_ServantCallback , _OnServantUpdate);
    					}
    
    					public override void RemoveEventListener()
    					{
    								base.RemoveEventListener();
    								_packageSlotUpdateCallBack.End();
    								_ServantCallback.End();
    					}
    					public override void Show()
    					{ 
    								_effectGo.SetActive(false);

    								base.Show();
    
    								SetData();
    					}
    
    					public override void Hide()
    					{
    								base.Hide();
    
    
    					}
    					
    					/// <summary>
    					/// True once the hero reaches ConstValue.HeroMaxLevel. FillExp, FillAttri
    					/// and SetAttribute switch their layout on this value.
    					/// </summary>
    					bool IsMax
    					{
    								get
    								{
    											return _heroInfo.CurLevel >= ConstValue.HeroMaxLevel.Value;
    								}
    					}
    					
    					/// <summary>
    					/// Sums count times effect value over the owned experience items. For
    					/// example, 3 items worth 100 and 2 worth 500 give 1300. The sum is
    					/// recomputed from UIDataMgr on every read.
    					/// </summary>
    					long HadTotalExpNum
    					{
    								get
    								{
    											int totalExp = 0;
    											for (int i = 0; i < UIDataMgr.Ins.HeroData.HeroExpItemList.Count; i++)
    											{
    														HeroExpItem expItem = UIDataMgr.Ins.HeroData.HeroExpItemList[i];
    														totalExp += expItem.Num * expItem.Item.m_EffectValue;
    											}
    											return totalExp;
    								}
    					}

    					
    					/// <summary>
    					/// The four atlas properties load their atlas on first use and cache it.
    					/// OnDestroy destroys only the atlases that were actually loaded.
    					/// </summary>
    					UIAtlas _greyAtlas
    					{
    								get
    								{
    											if (greyAtlas == null)
    											{
    														greyAtlas = ResourceMoudle.LoadGameObject("UIItemGreyAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
    											}
    											return greyAtlas;
    								}
    					}

    					UIAtlas _normalAtlas
    					{
    								get
    								{
    											if (normalAtlas == null)
    											{
    														normalAtlas = ResourceMoudle.LoadGameObject("UIItemAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
    											}
    											return normalAtlas;
    								}
    					}

    					UIAtlas _greyAtlasCommon
    					{
    								get
    								{
    											if (greyAtlasCommon == null)
    											{
    														greyAtlasCommon = ResourceMoudle.LoadGameObject("UICommonGrayAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
    											}
    											return greyAtlasCommon;
    								}
    					}

    					UIAtlas _normalAtlasCommon
    					{
    								get
    								{
    											if (normalAtlasCommon == null)
    											{
    														normalAtlasCommon = ResourceMoudle.LoadGameObject("UICommonAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
    											}
    											return normalAtlasCommon;
    								}
    					}
    					
    					
    					
    					
    					#region Content
    
    					/// <summary>
    					/// Refreshes the hero list before reading CurHeroInfo, so the panel shows
    					/// the latest hero data each time it is shown.
    					/// </summary>
    					void SetData()
    					{
    								_isFirst = true;
    								UIDataMgr.Ins.HeroData.UpDateHeroList();
    								_heroInfo = UIDataMgr.Ins.HeroData.CurHeroInfo;
    								Init();
    								FillContent();
    					}
    
    					void Init()
    					{
    								// Init runs on every Show, so a finished handler is added each
    								// time. SetFlayWord clears the list and adds it back before
    								// playing.
    								_piaoZiTa.AddOnFinished(new EventDelegate(OnPiaoZiEnd));
    								_piaoZiTa.gameObject.SetActive(false);

    								// onClick is assigned, not added, so repeated Init calls do
    								// not stack handlers.
    								UIEventListener.Get(_levelUpOenBtn).onClick = OnClickLevelUpOne;
    								GetElement<UILabel>(_levelUpOenBtn , "Label").text = _GetTextName(20006);
    								UIEventListener.Get(_levelUpFiveBtn).onClick = OnClickLevelUpFive;
    								GetElement<UILabel>(_levelUpFiveBtn , "Label").text = _GetTextName(15189);
    
    								_maxTip.text = _GetTextName(15190);
    					}
    
    					void FillContent()
    					{
    								FillExp();
    								FillAttri();
    								FillExpItem();
    					}
    
    					void FillExp()
    					{
    								if (!IsMax)
    								{
    											_levelUpOenBtn.SetActive(true   );
    											_levelUpFiveBtn.SetActive(true);
    											_maxTip.gameObject.SetActive(false);
    											// The parent of _curLevel holds the current-to-next
    											// level row. At max level that row is hidden and
    											// _maxLevel is shown instead.
    											_curLevel.transform.parent.gameObject.SetActive(true);
    											_curLevel.text = string.Format(_GetTextName(15192) , _heroInfo.CurLevel);
    											_nextLevel.text = string.Format(_GetTextName(15192) , _heroInfo.CurLevel + 1);

    											_maxLevel.gameObject.SetActive(false);
    								}
    								else
    								{
    											_levelUpOenBtn.SetActive(false);
    											_levelUpFiveBtn.SetActive(false);
    											_maxTip.gameObject.SetActive(true);
    											_curLevel.transform.parent.gameObject.SetActive(false);
    											_maxLevel.gameObject.SetActive(true);
    											_maxLevel.text = string.Format(_GetTextName(15192) , _heroInfo.CurLevel);
    								}

    								if (_isFirst)
    								{
    											_isFirst = false;
    											// The bar fill is current experience divided by the
    											// experience needed for the next level. For example,
    											// 40 of 160 gives 0.25.
    											_expSlider.value = (float)_heroInfo.CurExp / (float)_heroInfo.NeedExpToNextLevel;
    											_expNum.text = string.Format(_GetTextName(15182) , _heroInfo.CurExp , _heroInfo.NeedExpToNextLevel);
    								}
    								else
    								{
    											// After the first fill, each hero update runs the
    											// two-stage animation instead of setting the bar
    											// directly.
    											ShowBarEffect1();
    								}
    					}


    					void ShowBarEffect1()
    					{
    								// Stage one fills the bar from the pre-request ratio to full
    								// in 0.5 s. The denominator uses the level just below the new
    								// current level. For example, _lastExp 30 with 100 needed
    								// gives a fill from 0.3 to 1.
    								float from = (float)_lastExp/(float)_heroInfo.GetNeedExpByLevel(_heroInfo.CurLevel - 1);
    								float to = 1;
    								iTween.ValueTo(gameObject , iTween.Hash("from" , from , "to" , to , "time" , 0.5f , "onupdatetarget" , gameObject , "onupdate" , "SetSliderValue"));
    								// Invoke waits the same 0.5 s as the tween, so stage two
    								// starts when the bar is full.
    								Invoke("ShowBarEffect2" , 0.5f);
    					}
    
    					void ShowBarEffect2()
    					{
    								float from = 0;
    								// Stage two restarts the bar from 0 and fills it to the new
    								// ratio in 0.2 s. For example, 20 of 200 gives 0.1. The number
    								// label updates at the same time.
    								float to = (float)_heroInfo.CurExp/(float)_heroInfo.NeedExpToNextLevel;
    								iTween.ValueTo(gameObject , iTween.Hash("from" , from , "to" , to , "time" , 0.2f , "onupdatetarget" , gameObject , "onupdate" , "SetSliderValue"));
    								_expNum.text = string.Format(_GetTextName(15182) , _heroInfo.CurExp , _heroInfo.NeedExpToNextLevel);
    					}
    
    					/// <summary>
    					/// iTween calls this by name through "onupdate" on every tween step.
    					/// </summary>
    					void SetSliderValue(float value)
    					{
    								_expSlider.value = value;
    					}
    
    					void FillAttri()
    					{
    								// kAllAttr holds the current attributes. attr holds the values
    								// for the next level and stays null at max level.
    								HeroAttrControler ctrol = new HeroAttrControler(_heroInfo.Hero.ID);
    								kAllAttr = ctrol.GetAttr();
    								attr = null;
    								if (!IsMax)
    								{
    											attr = ctrol.GetLevelDiff(_heroInfo.CurLevel + 1);
    								}

    								SetAttribute(_hpGo , PropertyIndex.MaxHP , IsMax);
    								SetAttribute(_phyAttack , PropertyIndex.PhyAttack , IsMax);
    								SetAttribute(_magAttack , PropertyIndex.MagAttack , IsMax);
    								SetAttribute(_phyDefence , PropertyIndex.PhyDefence , IsMax);
    								SetAttribute(_magDefence , PropertyIndex.MagDefence , IsMax);
    					}

    					/// <summary>
    					/// The IsMax parameter shadows the property of the same name. Each
    					/// attribute row has children Word, Cur, Next and Arrow.
    					/// </summary>
    					void SetAttribute(GameObject go , PropertyIndex type , bool IsMax)
    					{
    								UILabel lab = GetElement<UILabel>(go , "Word");
    								lab.text = UICommon.GetAttriNameByPropertyIndex(type);
    								lab = GetElement<UILabel>(go , "Cur");
    								lab.text = kAllAttr.Get(type).ToString();
    								lab = GetElement<UILabel>(go , "Next");
    								if (!IsMax)
    								{
    											// attr is read only on this non-max path, which is
    											// the only case where FillAttri assigned it.
    											lab.text = attr.Get(type).ToString();
    								}
    								else
    								{
    											lab.text = _GetTextName(15188);
    								}

    								go = GetGo(go , "Arrow");
    								if (!IsMax)
    								{
    											go.SetActive(true);
    								}
    								else
    								{
    											go.SetActive(false);
    								}
    					}
    
    					/// <summary>
    					/// Reuses pooled grid entries. All pooled entries are hidden first, and new
    					/// clones are made only when the item list is longer than the pool.
    					/// </summary>
    					void FillExpItem()
    					{
    								itemStructs.Clear();

    								_titleLab.text = _GetTextName(15183);
    								_itemGo.SetActive(false);
    								for (int i = 0; i < _itemGos.Count; i++)
    								{
    											_itemGos[i].SetActive(false);
    								}
    								for (int i = 0; i < UIDataMgr.Ins.HeroData.HeroExpItemList.Count; i++)
    								{
    											GameObject itemGoClone;
    											if (i < _itemGos.Count)
    											{
    														itemGoClone = _itemGos[i];
    											}
    											else
    											{
    														itemGoClone = (GameObject)GameObject.Instantiate(_itemGo);
    														itemGoClone.transform.parent = _grid.transform;
    														_itemGos.Add(itemGoClone);
    											}

    											itemGoClone.transform.localPosition = Vector3.zero;
    											itemGoClone.transform.localEulerAngles = Vector3.zero;
    											itemGoClone.transform.localScale = Vector3.one;
    											// The name is the list index. OnClickExpItem parses
    											// it back to find the matching ItemStruct.
    											itemGoClone.name = i.ToString();
    											itemGoClone.SetActive(true);

    											HeroExpItem item = UIDataMgr.Ins.HeroData.HeroExpItemList[i];
    											itemStructs.Add(item.Item);
    											// The entry's own icon, frame and count are hidden.
    											// An item template created under the entry shows
    											// them instead.
    											GetElement<UISprite>(itemGoClone , "Icon").gameObject.SetActive(false);
    											GetElement<UISprite>(itemGoClone , "Kuang").gameObject.SetActive(false);
    											GetElement<UILabel>(itemGoClone , "Num").gameObject.SetActive(false);
    											
    											Transform itemGo = itemGoClone.transform.Find("P_UIRoleItemIcon");
    											// When the entry already holds a template from an
    											// earlier fill, it is passed in. Otherwise null is
    											// passed and a new template is created.
    											itemGo = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(item.Item.ID , 101 , 0 , string.Empty) , Vector3.one * 0.6f , Vector3.zero , itemGoClone.transform , 0 , 0 , false , string.Empty , string.Empty , string.Empty , item.Num.ToString() , itemGo == null ? null : itemGo.gameObject , false).transform;
    											// The template's collider is disabled, which leaves
    											// clicks to the entry's own listener.
    											itemGo.GetComponent<BoxCollider>().enabled = false;
    											
    											// 根据道具数量，变色。不存在置灰
    											if (item.Num <= 0)
    											{
    														UIItemTempleteFactory.GetIcon(itemGo.gameObject).atlas = _greyAtlas;
    														UIItemTempleteFactory.SetFrameGrey(itemGo.gameObject);
    											}
    											else
    											{
    														UIItemTempleteFactory.GetIcon(itemGo.gameObject).atlas = _normalAtlas;
    														UIItemTempleteFactory.ResetFrame(itemGo.gameObject);
    											}
    											GetElement<UILabel>(itemGoClone , "ExpNum").text = string.Format("EXP:{0}" , item.Item.m_EffectValue);
    											UIEventListener.Get(itemGoClone).onClick = OnClickExpItem;
    								}
    								// Sets the flag and calls Reposition so the grid lays out the
    								// re-enabled entries in the same frame.
    								_grid.repositionNow = true;
    								_grid.Reposition();
    								
    								//如果经验道具到达指定数量，则让升级按钮闪烁。
    								GetGo(_levelUpOenBtn , "Effect_Anniu").SetActive(HadTotalExpNum >= _heroInfo.NeedExpToNextLevel && _heroInfo.CurLevel < Player.LocalPlayer.Property.Level.Value);
    								GetGo(_levelUpFiveBtn , "Effect_Anniu").SetActive(HadTotalExpNum >= _heroInfo.NeedExpToNextLevel && _heroInfo.CurLevel < Player.LocalPlayer.Property.Level.Value);
    								
    					}

    
    					public void OnClickLevelUpOne(GameObject go)
    					{
    								if(!_mesIsBack)
    								{
    										return;
    								}
    											
    								// The guard is cleared before the checks. A rejected click
    								// therefore also blocks clicks for one second.
    								_mesIsBack = false;
    								Invoke("SetValue" , 1);
    								
    								SoundManager.Instance.PlayButtonClickSound();

    								_effectGo.SetActive(false);

    								// A hero cannot go above the player's level. The notice window
    								// is activated, then the message is shown in it.
    								if (_heroInfo.CurLevel + 1 > Player.LocalPlayer.Property.Level.Value)
    								{
    											cWndManager.Instance.OutCallActiveResidentWnd((WndModuleDefine.WNDMODULE.WND_TouchNotice));
    											AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty , _GetTextName(15186));
    											return;
    								}
    								if (HadTotalExpNum < _heroInfo.NeedExpToNextLevel)
    								{
    											cWndManager.Instance.OutCallActiveResidentWnd((WndModuleDefine.WNDMODULE.WND_TouchNotice));
    											AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty , _GetTextName(15184));
    											return;
    								}

    								_isLevelUp = true;
    								// Stores the experience from before the request so
    								// ShowBarEffect1 can animate from it after the server update.
    								_lastExp = _heroInfo.CurExp;
    								// The last argument is the number of levels to gain.
    								PlayerClientCellInvoker.LevelUpHero(Player.LocalPlayer , (ushort)_heroInfo.Hero.ID , 1);
    					}

    					void OnClickLevelUpFive(GameObject go)
    					{
    								if(!_mesIsBack)
    								{
    										return;
    								}
    								
    								_mesIsBack = false;
    								Invoke("SetValue" , 1);

    								SoundManager.Instance.PlayButtonClickSound();

    								_effectGo.SetActive(false);

    								// Gives the same result as the one-level check: the hero must
    								// be below the player's level.
    								if (_heroInfo.CurLevel >= Player.LocalPlayer.Property.Level.Value)
    								{
    											cWndManager.Instance.OutCallActiveResidentWnd((WndModuleDefine.WNDMODULE.WND_TouchNotice));
    											AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty , _GetTextName(15186));
    											return;
    								}

    								long totalExp = HadTotalExpNum;
    								int maxLevel = 0;
    								// Not enough experience for five levels: GetMaxLevel(totalExp)
    								// gives the level count that is sent. Zero means not even one
    								// level is affordable.
    								if (totalExp < _heroInfo.GetNeedExpByLevel(_heroInfo.CurLevel + 5))
    								{
    											maxLevel = _heroInfo.GetMaxLevel(totalExp);
    											// 剩下的经验依次还不能升级
    											if (maxLevel == 0)
    											{
    														cWndManager.Instance.OutCallActiveResidentWnd((WndModuleDefine.WNDMODULE.WND_TouchNotice));
    														AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty , _GetTextName(15185));
    														return;
    											}

    											_isLevelUp = true;
    											_lastExp = _heroInfo.CurExp;
    											PlayerClientCellInvoker.LevelUpHero(Player.LocalPlayer , (ushort)_heroInfo.Hero.ID , (short)maxLevel);
    											return;
    								}
    												
    												_isLevelUp = true;
    												_lastExp = _heroInfo.CurExp;
    												// Enough experience for five levels: the count is
    												// capped by the gap to the player's level. For
    												// example, player 30 and hero 27 give min(5, 3) = 3.
    												int oneTimeLevel = Mathf.Min(5 , Player.LocalPlayer.Property.Level.Value - _heroInfo.CurLevel);
    												PlayerClientCellInvoker.LevelUpHero(Player.LocalPlayer , (ushort)_heroInfo.Hero.ID , (short)oneTimeLevel);
    					}

    					void OnClickExpItem(GameObject go)
    					{
    								SoundManager.Instance.PlayButtonClickSound();

    								// Relies on the entry name set in FillExpItem. It indexes
    								// itemStructs, which FillExpItem rebuilds in the same order.
    								ItemStruct item = itemStructs[int.Parse(go.name)];
    								cWndManager.Instance.OutCallActiveResidentWnd((WndModuleDefine.WNDMODULE.WND_ItemSourceWnd));
    								AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData(item , null);
    					}

    					/// <summary>
    					/// Hides the floating text and rewinds its three tweens so the next
    					/// level-up can play them again.
    					/// </summary>
    					void OnPiaoZiEnd()
    					{
    								_piaoZiTa.gameObject.active = false;
    								_piaoZiTs.ResetToBeginning();
    								_piaoZiTp.ResetToBeginning();
    								_piaoZiTa.ResetToBeginning();
    								_piaoZiTs.enabled = true;
    								_piaoZiTp.enabled = true;
    								_piaoZiTa.enabled = true;
    					}

    					void SetValue()
    					{
    								_mesIsBack = true;
    					}
    
    					#endregion
    					
    					#region 服务器推送
    
    					//等级升级
    					void _PackageSlotUpdateCallBack(uint eventID , ViReceiveDataNode node , object val)
    					{
    								// Item-list changes reload both lists and the hero, so
    								// _heroInfo is current even when the early return below is
    								// taken.
    								UIDataMgr.Ins.HeroData.UpDateExpItemList();
    								UIDataMgr.Ins.HeroData.UpDateHeroList();
    								_heroInfo = UIDataMgr.Ins.HeroData.CurHeroInfo;

    												// While the audio manager is still waiting to be
    												// ready, the data is refreshed but no sound, effect
    												// or timers run.
    												if (AudioClipManager.AudioClipManagerIsWaitReady)
    														return;
    
    	
    												SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName_UI.UI_WorldMap_Hero_LevelUp] , 150 , 1);
    												_effectGo.SetActive(false);
    												// Pending timers from an earlier update are
    												// cancelled, so only the latest update's timers run.
    												// The effect is turned off and on again so it is
    												// reactivated.
    												if (IsInvoking("UpDataData"))
    												{
    														CancelInvoke("UpDataData");
    												}
    												if (IsInvoking("SetFlayWord"))
    												{
    														CancelInvoke("SetFlayWord");
    												}
    												_effectGo.SetActive(true);
    												CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroUpLevel);
    												// The floating text appears after 1.5 s. The item
    												// and attribute refresh follows at 2.5 s and hides
    												// the effect.
    												Invoke("UpDataData" , 2.5f);
    												Invoke("SetFlayWord" , 1.5f);
    					}

    					//神将数据同步
    					public void _OnServantUpdate(uint eventID , ViStreamInt32 Key , ReceiveDataHeroProperty Value)
    					{
    								// Hero property updates refresh only the level and experience
    								// area. The item grid and the attributes wait for UpDataData.
    								UIDataMgr.Ins.HeroData.UpDateHeroList();
    								_heroInfo = UIDataMgr.Ins.HeroData.CurHeroInfo;
    								FillExp();
    								CornerMaskManager.Instance.SetTargetActive();
    					}

    					void UpDataData()
    					{
    								_effectGo.SetActive(false);
    								FillExpItem();
    								FillAttri();
    					}

    					void SetFlayWord()
    					{
    								// Runs only after a level-up this panel requested, and the
    								// flag is cleared so a later update does not repeat the text.
    								if (_isLevelUp)
    								{
    											_piaoZiTs.ResetToBeginning();
    											_piaoZiTp.ResetToBeginning();
    											_piaoZiTa.ResetToBeginning();
    											_piaoZiTs.enabled = true;
    											_piaoZiTp.enabled = true;
    											_piaoZiTa.enabled = true;
    											// Clearing first leaves exactly one OnPiaoZiEnd
    											// handler, whatever Init added on earlier Shows.
    											_piaoZiTa.onFinished.Clear();
    											_piaoZiTa.AddOnFinished(new EventDelegate(OnPiaoZiEnd));

    											_piaoZiLab.text = string.Format(_GetTextName(15209) , _heroInfo.CurLevel);
    											_piaoZiLab.gameObject.SetActive(true);

    											_isLevelUp = false;
    								}
    					}
    
    					#endregion
    					
    					#region Destroy
    
    					void OnDestroy()
    					{
    								// Each atlas field is non-null only if its property loaded it.
    								// The loaded GameObject is destroyed immediately with the
    								// panel.
    								if (greyAtlas != null)
    								{
    											DestroyImmediate(greyAtlas.gameObject);
    								}
    
    								if (normalAtlas != null)
    								{
    											DestroyImmediate(normalAtlas.gameObject);
    								}

    								if (greyAtlasCommon != null)
    								{
    											DestroyImmediate(greyAtlasCommon.gameObject);
    								}

    								if (normalAtlasCommon != null)
    								{
    											DestroyImmediate(normalAtlasCommon.gameObject);
    								}
    					}
    					
    					#endregion
}
