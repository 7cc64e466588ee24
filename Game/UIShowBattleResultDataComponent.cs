/*
 * Shows per-hero damage, damage taken and healing after a battle, with one tab per side or battle
 * group. SetData labels the tabs, then simulates a click on tab 0. _TabbedBtnOnClick fills the
 * character slots and rebuilds the parallel lists, totals and animation arrays. It then starts
 * _ShowCharacterData on a repeating invoke, which counts each bar and label up to its value and
 * cancels itself once all are done. When server records are given, tabs map to entries of
 * BattleGroupList. Otherwise tab 0 shows the player's pre-battle servants and tab 1 the enemies,
 * using level settle data.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIShowBattleResultDataComponent : BaseSubPanelComp
{
    private GameObject _backBtn;
    /// <summary>
    /// A button's index here is the index into BattleGroupList on the record path, and selects own
    /// side or enemy side on the fallback path.
    /// </summary>
    private List<GameObject> _tabbedBtnList;
    /// <summary>
    /// Kept parallel to _charactersData: entry k is the slot that displays record k. Both lists are
    /// appended together in _TabbedBtnOnClick.
    /// </summary>
    private List<GameObject> _characters = new List<GameObject>();
    private List<HeroBattleRecord> _charactersData = new List<HeroBattleRecord>();
    /// <summary>
    /// Sums of each stat over the shown heroes. They are the denominators for the slider shares, so
    /// a bar shows a hero's part of its side's total.
    /// </summary>
    private int _totalDamage = 0;
    private int _totalHurt = 0;
    private int _totalCure = 0;
    /// <summary>
    /// Currently displayed value per shown hero and stat. Each tick raises it toward the target
    /// value in _charactersData.
    /// </summary>
    private float[] _damage;
    private float[] _hurt;
    private float[] _cure;
    /// <summary>
    /// Set per hero and stat once the displayed value reaches its target. After that the slot is no
    /// longer updated, and the ticker stops once every flag is set.
    /// </summary>
    private bool[] _damageStop;
    private bool[] _hurtStop;
    private bool[] _cureStop;
    /// <summary>
    /// Null or empty selects the fallback path that reads settle data instead of records.
    /// </summary>
    private List<HeroBattleRecord> _heroBattleResult;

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
        _backBtn = transform.Find("AnchorCenter/BackBtn").gameObject;
        _tabbedBtnList = UnityAssisstant.GetChildren(transform.Find("AnchorCenter/TabbedBtn").gameObject, "Btn");
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // All tabs share one handler, which tells them apart by the clicked object.
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        for (int i = 0; i < _tabbedBtnList.Count; i++)
        {
            UIEventListener.Get(_tabbedBtnList[i]).onClick = _TabbedBtnOnClick;
        }
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowBattleResultData, true);
    }

    private void _TabbedBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Stops the previous tab's counter before the lists are cleared, so the InvokeRepeating
        // below never runs alongside an earlier one.
        CancelInvoke("_ShowCharacterData");
        _ResetData();
        List<GameObject> heroObjList = UnityAssisstant.GetChildren(transform.Find("AnchorCenter/CharactersData").gameObject, "CharacterData");
        // Record path. All slots are hidden first, and only heroes with a matching record are
        // shown again.
        if (_heroBattleResult != null && _heroBattleResult.Count != 0)
        {
            for (int i = 0; i < heroObjList.Count; i++)
            {
                heroObjList[i].SetActive(false);
            }

            // The clicked tab's position in _tabbedBtnList picks the battle group.
            BattleGroupStruct struc = LocalPlayerControler.Instance.BattleGroupList[_tabbedBtnList.IndexOf(go)];
            List<HeroProperty> list = AttributeControler.GetHero(struc.HeroInfo);
            for (int i = 0; i < list.Count; i++)
            {
                for (int j = 0; j < _heroBattleResult.Count; j++)
                {
                    // The slot used is the hero's position i in the group, not the record index j.
                    // A group hero with no record therefore leaves its slot hidden, and later
                    // heroes keep their own positions.
                    if ((long)_heroBattleResult[j].HeroIndex == list[i].ID)
                    {
                        #region 进行英雄头像创建
                        {
                            heroObjList[i].SetActive(true);
                            // The slot's default Icon and Frame are hidden because the item
                            // template built below under Photo replaces them.
                            heroObjList[i].transform.Find("Photo/Icon").gameObject.SetActive(false);
                            heroObjList[i].transform.Find("Photo/Frame").gameObject.SetActive(false);
                            int heroTemplate = list[i].TemplateId;
                            HeroProperty heroprop = (HeroProperty)Player.LocalPlayer.GetHero(heroTemplate);
                            UIItemTempleteFactory.CreateItemTemplete(
                                UICommon.GetConsumeItems(heroprop.TemplateId, 102),
                                Vector3.one * 0.6f,
                                Vector3.zero,
                                heroObjList[i].transform.Find("Photo"),
                                heroprop.Rank);
                            HeroBattleRecord heroBattleRecord = new HeroBattleRecord();
                            // The stored index is the hero's template id, not the record's
                            // HeroIndex.
                            heroBattleRecord.HeroIndex = (ulong)heroTemplate;
                            heroBattleRecord.Damage = _heroBattleResult[j].Damage;
                            heroBattleRecord.Hurt = _heroBattleResult[j].Hurt;
                            heroBattleRecord.Cure = _heroBattleResult[j].Cure;
                            _charactersData.Add(heroBattleRecord);
                            _totalDamage += (int)heroBattleRecord.Damage;
                            _totalHurt += (int)heroBattleRecord.Hurt;
                            _totalCure += (int)heroBattleRecord.Cure;
                            _characters.Add(heroObjList[i]);
                        }
                        #endregion
                    }
                }
            }
        }
        else
        {
            // Fallback path: one slot per entry, up to the slot count, and the remaining slots are
            // hidden. A click on any other tab changes nothing here and leaves the list empty.
            if (go == _tabbedBtnList[0])
            {
                for (int i = 0; i < heroObjList.Count; i++)
                {
                    if (i < LocalPlayerControler.Instance.servantsInfoBeforeBattle.Count)
                    {
                        #region 进行英雄头像创建
                        {
                            heroObjList[i].SetActive(true);
                            heroObjList[i].transform.Find("Photo/Icon").gameObject.SetActive(false);
                            heroObjList[i].transform.Find("Photo/Frame").gameObject.SetActive(false);
                            int heroTemplate = LocalPlayerControler.Instance.servantsInfoBeforeBattle[i].servantId;
                            HeroProperty heroprop = (HeroProperty)Player.LocalPlayer.GetHero(heroTemplate);
                            UIItemTempleteFactory.CreateItemTemplete(
                                UICommon.GetConsumeItems(heroprop.TemplateId, 102),
                                Vector3.one * 0.6f,
                                Vector3.zero,
                                heroObjList[i].transform.Find("Photo"),
                                heroprop.Rank);
                            // Settle data is looked up by the servant's template id.
                            HeroSettleData heroSettleData = LevelSettleDataMoudle.GetHeroSettleDataByTemplete(heroTemplate);
                            HeroBattleRecord heroBattleRecord = new HeroBattleRecord();
                            heroBattleRecord.HeroIndex = heroSettleData.HeroTemplate;
                            heroBattleRecord.Damage = (uint)heroSettleData.TotalExportDamaged;
                            heroBattleRecord.Hurt = (uint)heroSettleData.TotalImportDamaged;
                            heroBattleRecord.Cure = (uint)heroSettleData.TotalExportCure;
                            _charactersData.Add(heroBattleRecord);
                            _totalDamage += (int)heroBattleRecord.Damage;
                            _totalHurt += (int)heroBattleRecord.Hurt;
                            _totalCure += (int)heroBattleRecord.Cure;
                            _characters.Add(heroObjList[i]);
                        }
                        #endregion
                    }
                    else
                    {
                        heroObjList[i].SetActive(false);
                    }
                }
            }
            else if (go == _tabbedBtnList[1])
            {
                for (int i = 0; i < heroObjList.Count; i++)
                {
                    if (i < LocalPlayerControler.Instance.enemyInfo.Count)
                    {
                        #region 进行英雄头像创建
                        {
                            heroObjList[i].SetActive(true);
                            heroObjList[i].transform.Find("Photo/Icon").gameObject.SetActive(false);
                            heroObjList[i].transform.Find("Photo/Frame").gameObject.SetActive(false);
                            // Enemy entries are already HeroProperty objects, so no player lookup
                            // is needed.
                            HeroProperty heroprop = LocalPlayerControler.Instance.enemyInfo[i];
                            UIItemTempleteFactory.CreateItemTemplete(
                                UICommon.GetConsumeItems(heroprop.TemplateId, 102),
                                Vector3.one * 0.6f,
                                Vector3.zero,
                                heroObjList[i].transform.Find("Photo"),
                                heroprop.Rank);
                            HeroSettleData heroSettleData = LevelSettleDataMoudle.GetEnemySettleDataByTemplete(heroprop.TemplateId);
                            HeroBattleRecord heroBattleRecord = new HeroBattleRecord();
                            heroBattleRecord.HeroIndex = heroSettleData.HeroTemplate;
                            heroBattleRecord.Damage = (uint)heroSettleData.TotalExportDamaged;
                            heroBattleRecord.Hurt = (uint)heroSettleData.TotalImportDamaged;
                            heroBattleRecord.Cure = (uint)heroSettleData.TotalExportCure;
                            _charactersData.Add(heroBattleRecord);
                            _totalDamage += (int)heroBattleRecord.Damage;
                            _totalHurt += (int)heroBattleRecord.Hurt;
                            _totalCure += (int)heroBattleRecord.Cure;
                            _characters.Add(heroObjList[i]);
                        }
                        #endregion
                    }
                    else
                    {
                        heroObjList[i].SetActive(false);
                    }
                }
            }
        }
        // New arrays sized to the shown heroes start every displayed value at 0 with no stop
        // flags, so each tab switch replays the count-up from zero.
        _damage = new float[_characters.Count];
        _hurt = new float[_characters.Count];
        _cure = new float[_characters.Count];
        _damageStop = new bool[_characters.Count];
        _hurtStop = new bool[_characters.Count];
        _cureStop = new bool[_characters.Count];
        // The first tick runs immediately, and later ones follow at a 0.01-second interval.
        InvokeRepeating("_ShowCharacterData", 0, 0.01f);
    }

    public void SetData(uint spaceId, List<HeroBattleRecord> heroBattleResult)
    {
        // Kept for later tab clicks, which choose their path from it.
        _heroBattleResult = heroBattleResult;
        if (_heroBattleResult != null && _heroBattleResult.Count != 0)
        {
            // With two groups the tabs get the two side labels and the third tab is hidden. Group
            // counts other than 2 or 3 leave the labels unchanged.
            if (LocalPlayerControler.Instance.BattleGroupList.Count == 2)
            {
                _tabbedBtnList[0].transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(5012);
                _tabbedBtnList[1].transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(5013);
                _tabbedBtnList[2].SetActive(false);
            }
            else if (LocalPlayerControler.Instance.BattleGroupList.Count == 3)
            {
                // Three groups: the local player's group gets text 5012, the same text tab 0 gets
                // with two groups. Any other group at index 0 gets 5014, and the rest get 5015.
                for (int i = 0; i < LocalPlayerControler.Instance.BattleGroupList.Count; i++)
                {
                    if (LocalPlayerControler.Instance.BattleGroupList[i].PlayerID == (long)Player.LocalPlayerID)
                    {
                        _tabbedBtnList[i].transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(5012);
                    }
                    else if (i == 0)
                    {
                        _tabbedBtnList[i].transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(5014);
                    }
                    else
                    {
                        _tabbedBtnList[i].transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(5015);
                    }
                }
            }
        }
        else
        {
            _tabbedBtnList[0].transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(5012);
            _tabbedBtnList[1].transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(5013);
            _tabbedBtnList[2].SetActive(false);
            // With no enemies there is nothing for tab 1 to show, so the tab bar is hidden and the
            // panels are moved to fill its space.
            if (LocalPlayerControler.Instance.enemyInfo.Count == 0)
            {
                transform.Find("AnchorCenter/Background").localPosition = new Vector3(0, -4, 0);
                transform.Find("AnchorCenter/CharactersData").localPosition = new Vector3(0, -4, 0);
                transform.Find("AnchorCenter/Info").localPosition = new Vector3(0, -245, 0);
                transform.Find("AnchorCenter/TabbedBtn").gameObject.SetActive(false);
            }
        }
        // Fills the window with tab 0's data. This uses _tabbedBtnList, so AddReference must have
        // run before SetData.
        _TabbedBtnOnClick(_tabbedBtnList[0]);
    }

    private void _ShowCharacterData()
    {
        // Each tick adds one 300th of the target. For example, Damage 1500 adds 5 per tick and
        // reaches 1495 on tick 299. On tick 300, 1495+5 is not below 1500, so the value snaps to
        // 1500 and stops. A target of 0 stops on the first tick.
        for (int i = 0; i < _characters.Count; i++)
        {
            if (!_damageStop[i])
            {
                if (_damage[i] + _charactersData[i].Damage / 300f < _charactersData[i].Damage)
                {
                    _damage[i] += _charactersData[i].Damage / 300f;
                }
                else
                {
                    _damageStop[i] = true;
                    _damage[i] = _charactersData[i].Damage;
                }
                // The slider shows the hero's share of that stat's total. A zero total would
                // divide by zero, so the slider is set to 0 instead.
                if (_totalDamage != 0)
                {
                    _characters[i].transform.Find("Damage/Slider").GetComponent<UISlider>().value = _damage[i] / _totalDamage;
                }
                else
                {
                    _characters[i].transform.Find("Damage/Slider").GetComponent<UISlider>().value = 0;
                }
                _characters[i].transform.Find("Damage/Label").GetComponent<UILabel>().text = ((int)_damage[i]).ToString();
            }
            if (!_hurtStop[i])
            {
                if (_hurt[i] + _charactersData[i].Hurt / 300f < _charactersData[i].Hurt)
                {
                    _hurt[i] += _charactersData[i].Hurt / 300f;
                }
                else
                {
                    _hurtStop[i] = true;
                    _hurt[i] = _charactersData[i].Hurt;
                }
                if (_totalHurt != 0)
                {
                    _characters[i].transform.Find("Hurt/Slider").GetComponent<UISlider>().value = _hurt[i] / _totalHurt;
                }
                else
                {
                    _characters[i].transform.Find("Hurt/Slider").GetComponent<UISlider>().value = 0;
                }
                _characters[i].transform.Find("Hurt/Label").GetComponent<UILabel>().text = ((int)_hurt[i]).ToString();
            }
            if (!_cureStop[i])
            {
                if (_cure[i] + _charactersData[i].Cure / 300f < _charactersData[i].Cure)
                {
                    _cure[i] += _charactersData[i].Cure / 300f;
                }
                else
                {
                    _cureStop[i] = true;
                    _cure[i] = _charactersData[i].Cure;
                }
                if (_totalCure != 0)
                {
                    _characters[i].transform.Find("Cure/Slider").GetComponent<UISlider>().value = _cure[i] / _totalCure;
                }
                else
                {
                    _characters[i].transform.Find("Cure/Slider").GetComponent<UISlider>().value = 0;
                }
                _characters[i].transform.Find("Cure/Label").GetComponent<UILabel>().text = ((int)_cure[i]).ToString();
            }
        }
        // When _characters is empty the loop never runs, so the ticker cancels itself on its first
        // call.
        bool isComplete = true;
        for (int i = 0; i < _characters.Count; i++)
        {
            if (_damageStop[i] == false)
            {
                isComplete = false;
                break;
            }
            if (_hurtStop[i] == false)
            {
                isComplete = false;
                break;
            }
            if (_cureStop[i] == false)
            {
                isComplete = false;
                break;
            }
        }
        if (isComplete)
        {
            CancelInvoke("_ShowCharacterData");
        }
    }

    private void _ResetData()
    {
        // Only the lists and totals are cleared here; the caller reallocates the per-hero arrays
        // after refilling the lists.
        _charactersData.Clear();
        _characters.Clear();
        _totalDamage = 0;
        _totalHurt = 0;
        _totalCure = 0;
    }
}
