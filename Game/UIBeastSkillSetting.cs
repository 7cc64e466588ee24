/*
 * Editor for the three beast fight slots. SetData reads the player's fight list into compareList,
 * the saved state, and into fightBeast, the working copy. SetIcon then draws each slot as locked,
 * empty or occupied, and count tallies the empty slots so the unlock hint hides when all three are
 * empty. Clicking an empty slot or an icon opens the main window's beast selector with the slot
 * index and fightBeast, and its callback BeastBack redraws that slot. Saving sends fightBeast and
 * closes the panel only when it still matches compareList.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIBeastSkillSetting : MonoBehaviour
{
    public GameObject goClose;
    public GameObject goBG;
    public GameObject goSaveSetting;

    public GameObject goOneBeast;
    public GameObject goTwoBeast;
    public GameObject goThreeBeast;
    public UILabel info;

    private UIAtlas GreyAtlasCommon;
    private UIAtlas AtlasCommon;
    
    /// <summary>
    /// Each SetIcon call rebinds these widget fields to the slot being drawn, so Add, Lock and
    /// SetSkillIcon act on whichever slot SetIcon bound last.
    /// </summary>
    private UISprite   spAddFlag;                  //添加图标
    private UISprite   spBorder;                   //编辑
    private UISprite   spLock;
    private UISprite   spBackground;               //编辑
    
    private Transform  goIcon;                     //icon
    private UILabel    lblName;
    private UILabel    lblSkillName;
    private GameObject goCancel;

    private VIPData vip;
    /// <summary>
    /// Number of slots drawn as empty since SetData reset it; only Add increments it.
    /// </summary>
    private int count;

    /// <summary>
    /// compareList keeps the fight list as read in SetData; fightBeast holds slots 1-3 at indices
    /// 0-2 and is edited by the UI, with 0 meaning an empty slot.
    /// </summary>
    List<int> compareList = new List<int>();
    List<int> fightBeast = new List<int>();
    /// <summary>
    /// Maps a clickable object (an empty slot frame or a loaded icon) to its slot root, whose name
    /// OnSelect parses as the slot index.
    /// </summary>
    private Dictionary<GameObject, GameObject> buttonlist = new Dictionary<GameObject, GameObject>();

    void Awake()
    {
        // Fills the hint with the VIP levels whose OpenBeastSkill equals 2 and 3.
        info.text = string.Format(UICommon.GetTextName(90095480), GetUnLockVIPLevel(2), GetUnLockVIPLevel(3));
        UIEventListener.Get(goClose).onClick = OnClose;
        UIEventListener.Get(goBG).onClick = OnClose;
        UIEventListener.Get(goSaveSetting).onClick = OnSaveSetting;
    }

    public void SetData()
    {
        transform.GetComponent<UIPanel>().depth = AllWndInstance.Instance.BeastController.UILogic.transform.parent.GetComponent<UIPanel>().depth + 10;
    
        // vip is the VIP table row for the player's current VIP level; SetIcon reads it to decide
        // whether slots 2 and 3 are locked.
        vip = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel);
        compareList.Clear();
        compareList.Add((int)Player.LocalPlayer.Property.DominateCommonProperty.BeastFightList.Element0.Value);
        compareList.Add((int)Player.LocalPlayer.Property.DominateCommonProperty.BeastFightList.Element1.Value);
        compareList.Add((int)Player.LocalPlayer.Property.DominateCommonProperty.BeastFightList.Element2.Value);

        fightBeast.Clear();
        fightBeast.Add((int)Player.LocalPlayer.Property.DominateCommonProperty.BeastFightList.Element0.Value);
        fightBeast.Add((int)Player.LocalPlayer.Property.DominateCommonProperty.BeastFightList.Element1.Value);
        fightBeast.Add((int)Player.LocalPlayer.Property.DominateCommonProperty.BeastFightList.Element2.Value);
        count = 0;
        //守护兽
        SetIcon(goOneBeast, 1, fightBeast[0]);
        SetIcon(goTwoBeast, 2, fightBeast[1]);
        SetIcon(goThreeBeast, 3, fightBeast[2]);
        info.gameObject.SetActive(count == 3 ? false : true);
    }

    /// <summary>
    /// 创建技能图标
    /// </summary>
    /// <param name="value">ID</param>
    private void SetIcon(GameObject go, int index, int value)
    { 
        spAddFlag   =  go.transform.Find("Empty/Add").GetComponent<UISprite>();
        spBorder    =  go.transform.Find("Empty/Border").GetComponent<UISprite>();
        spBackground =  go.transform.Find("Empty/Background").GetComponent<UISprite>();
        spLock = go.transform.Find("Empty/Lock").GetComponent<UISprite>();
        goIcon = go.transform.Find("Icon");
        lblName = go.transform.Find("lblName").GetComponent<UILabel>();
        lblSkillName = go.transform.Find("lblSkillName").GetComponent<UILabel>();
        goCancel = go.transform.Find("btnCancel").gameObject;

	    // Each case draws the slot and then writes value back at index-1 of fightBeast; the
	    // RemoveAt/Insert pair replaces that element, so the list keeps three entries.
	    switch (index)
	    {
		    case 1:
            {
                if (value == 0)
                    Add();
                else
                    SetSkillIcon(goIcon, value,1);
                fightBeast.RemoveAt(0);
                fightBeast.Insert(0, value);
                break;
            }
		    case 2:
            {
                // Slot 2 locks only when the VIP row opens fewer than 2 slots and the player's
                // level is below SecondBeastSkill; for example, OpenBeastSkill 1 at level 20 with
                // a threshold of 30 shows the lock with 30.
                if (vip.OpenBeastSkill < 2 && Player.LocalPlayer.Property.Level.Value < ConstValue.SecondBeastSkill.Value)
                    Lock(ConstValue.SecondBeastSkill.Value);
                else if (value == 0)
                    Add();
                else
                    SetSkillIcon(goIcon, value, 2);
                fightBeast.RemoveAt(1);
                fightBeast.Insert(1, value);
			    break;
            }
		    case 3:
            {
                if (vip.OpenBeastSkill < 3 && Player.LocalPlayer.Property.Level.Value < ConstValue.ThirdBeastSkill.Value)
                    Lock(ConstValue.ThirdBeastSkill.Value);
                else if (value == 0)
                    Add();
                else
                    SetSkillIcon(goIcon, value, 3);
                fightBeast.RemoveAt(2);
                fightBeast.Insert(2, value);
                break;
            }
		    default:
			    break;
	    }
    }

    /// <summary>
    /// Returns the VIPLevel of the first VIP row whose OpenBeastSkill equals index, or 0 when index
    /// is outside 1-3 or no row matches.
    /// </summary>
    private int GetUnLockVIPLevel(int index)
    {
        if (index < 1 || index > 3)
            return 0;
        var len = ViSealedXMLDB<VIPDatalist>.GetData(0).list.Count;
	    for (int i = 0; i < len; i++)
	    {
            if (ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].OpenBeastSkill == index)
                return ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].VIPLevel;
	    }
        return 0;
    }

    /// <summary>
    /// 添加
    /// </summary>
    private void Add()
    {
        spAddFlag.transform.parent.gameObject.SetActive(true);
        goCancel.gameObject.SetActive(false);
        goIcon.gameObject.SetActive(false);
        lblSkillName.gameObject.SetActive(false);
        spLock.gameObject.SetActive(false);
        spBorder.spriteName = "LingShouKuang";
        spBorder.gameObject.SetActive(true);
        spBackground.gameObject.SetActive(true);
        spAddFlag.gameObject.SetActive(true);
        lblName.color = new Color(255/255f, 232/255f, 202/255f);
        lblName.text = UICommon.GetTextName(90300160);
        
        // The guard keeps a slot frame from being added twice when the same slot is redrawn as
        // empty.
        if (!buttonlist.ContainsKey(spBorder.transform.parent.gameObject))
        {
            buttonlist.Add(spBorder.transform.parent.gameObject, spBorder.transform.parent.parent.gameObject);
        }
        UIEventListener.Get(spBorder.transform.parent.gameObject).onClick = OnSelect;
        count++;
    }

    /// <summary>
    /// 锁住
    /// </summary>
    private void Lock(int index)
    {
        spAddFlag.transform.parent.gameObject.SetActive(true);
        goCancel.gameObject.SetActive(false);
        goIcon.gameObject.SetActive(false);
        lblSkillName.gameObject.SetActive(false);
        spAddFlag.gameObject.SetActive(false);
        spBorder.spriteName = "LingShouKuang_Hui";
        spBorder.gameObject.SetActive(true);
        spBackground.gameObject.SetActive(true);
        spLock.gameObject.SetActive(true);
        lblName.gameObject.SetActive(true);
        lblName.text = string.Format(UICommon.GetTextName(90095140), index);
        lblName.color = new Color(255/255f, 66/255f, 66/255f);

        // A no-op handler replaces any earlier OnSelect, so a locked slot ignores clicks.
        UIEventListener.Get(spBorder.transform.parent.gameObject).onClick = a =>
        {
        };
    }

    /// <summary>
    /// 上阵
    /// </summary>
    private void SetSkillIcon(Transform Icon, int value, int index)
    {
        spAddFlag.transform.parent.gameObject.SetActive(false);
        goIcon.gameObject.SetActive(true);
        goCancel.gameObject.SetActive(true);
        lblName.gameObject.SetActive(true);
        lblSkillName.gameObject.SetActive(true);
        DominateBeastBaseData BeastData = UIDataMgr.Ins.BeastBusinessData.GetBeastBasicData(value);
        DominateBeastSkillData SkillData = UIDataMgr.Ins.BeastBusinessData.GetBeastSkill(value, -1);
        lblName.color = new Color(255/255f, 221/255f, 35/255f);
        lblName.text = BeastData.Note;
        lblSkillName.text = SkillData.Note;
        
        // Existing children under Icon are passed to the window's RemoveItemFromWnd before the new
        // icon is requested.
        for(int i=0; i<Icon.childCount; i++)
        {
            AllWndInstance.Instance.BeastController.RemoveItemFromWnd(Icon.GetChild(i).gameObject);
        }
        StartCoroutine(LoadIcon(BeastData.MonsterID, Icon));
        
        // The cancel handler captures index, zeroes that fightBeast entry and redraws the slot as
        // empty through SetIcon.
        UIEventListener.Get(goCancel).onClick = a =>
        {
            SoundManager.Instance.PlayBtnScrollCloseSound();
            switch (index)
            {
                case 1:
                    fightBeast[0] = 0;
                    SetIcon(goOneBeast, 1, fightBeast[0]);
                    break;
                case 2:
                    fightBeast[1] = 0;
                    SetIcon(goTwoBeast, 2, fightBeast[1]);
                    break;
                case 3:
                    fightBeast[2] = 0;
                    SetIcon(goThreeBeast, 3, fightBeast[2]);
                    break;                 
            }
        };
    }

    /// <summary>
    /// Waits a short delay, creates the item template for the beast's monster ID at 0.75 scale
    /// under parent, and makes it open the selector the same way an empty slot does.
    /// </summary>
    IEnumerator LoadIcon(int id, Transform parent)
    {
        yield return new WaitForSeconds(0.0001f);
        GameObject go = UIItemTempleteFactory.CreateItemTemplete(
            UICommon.GetConsumeItems(id, 105, 0, string.Empty), Vector3.one * 0.75f, Vector3.zero, 
            parent);
        if (!buttonlist.ContainsKey(go))
        {
            buttonlist.Add(go, parent.parent.gameObject);
        }
        UIEventListener.Get(go).onClick = OnSelect;
    }

    /// <summary>
    /// Opens the selector for the slot named by buttonlist[go]; the slot root's name must parse as
    /// a 16-bit integer, and BeastBack receives the chosen slot and ID.
    /// </summary>
    void OnSelect(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        AllWndInstance.Instance.BeastController.UILogic.scriptSlectBeast.gameObject.SetActive(true);
        AllWndInstance.Instance.BeastController.UILogic.scriptSlectBeast.SetData(Convert.ToInt16(buttonlist[go].name),BeastBack, fightBeast);
    }

    /// <summary>
    /// Redraws the chosen slot with the selected beast ID, and SetIcon also stores the ID in
    /// fightBeast. Indices outside 1-3 are ignored.
    /// </summary>
    void BeastBack(int index, int id)
    {
        switch (index)
        {
            case 1:
                SetIcon(goOneBeast, 1, id);
                break;
            case 2:
                SetIcon(goTwoBeast, 2, id);
                break;
            case 3:
                SetIcon(goThreeBeast, 3, id);
                break;
        }
    }

    public void OnClose(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        _Close();
    }

    private void _Close()
    {
        // Stopping coroutines cancels any pending LoadIcon, so no icon is created after the panel
        // hides.
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    private void OnSaveSetting(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The fight list is sent on every save; the panel then closes only when no slot differs
        // from compareList, and it stays open after a change.
        PlayerClientCellInvoker.DominateBeastFight(Player.LocalPlayer, fightBeast);
        var bol = false;
	    for (int i = 0; i < compareList.Count; i++)
	    {
            if (compareList[i] != fightBeast[i])
            {
                bol = true;
                break;
            }
	    }
        if(!bol)
            _Close();
    }


}
