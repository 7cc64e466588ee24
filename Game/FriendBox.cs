/*
 * Shows friend treasure boxes six to a page, with a box model, owner, player count, remaining time
 * and a HadReceive marker for each. Show hides the content and asks the data layer for the list.
 * FillContent (called through ReLingZangCpt.RefreshFriendBox) splits that flat list into pages and
 * draws the current page. A once-per-second TimeCutDown then keeps the time labels current and
 * reports the first expired box. Box models are pooled per kind by GameObject name. OnClickBox
 * stores the clicked slot so RefreshSingleBox can update it once the reward request is answered.
 */
using System.Collections.Generic;
using UnityEngine;
using HayUtil;

public class FriendBox : BaseSubPanelComp
{
    /// <summary>
    /// Box names are also pool keys. Get matches a monster prefab name against them and Recycle
    /// matches a GameObject name, so GetBox copies the template name onto clones to keep the two in
    /// step.
    /// </summary>
    const string _goldBoxName = "Box_Gold";
    const string _silverBoxName = "NPC_Bone98_BoxSliver";
    const string _copperBoxName = "NPC_Bone98_BoxCopper";
    const string _ironBoxName = "NPC_Bone98_BoxWood";

    /// <summary>
    /// Slots per page, which is also the length of every pool, so at most six boxes of one kind are
    /// kept for reuse.
    /// </summary>
    const int _perUiCount = 6;

    public GameObject[] _itemGos = new GameObject[_perUiCount];
    public UILabel _tipsLab;
    public GameObject _tipGo;
    public GameObject _contentGo;

    public GameObject _boxSilverGo;
    public GameObject _boxCopperGo;
    public GameObject _boxIronGo;

    public GameObject _leftGo;
    public GameObject _rightGo;

    public Transform _traParent;

    /// <summary>
    /// Slot 0 of the silver, copper and iron pools starts with the scene template (see Init); a
    /// null entry is a free slot.
    /// </summary>
    GameObject[] _goldBoxPool = new GameObject[_perUiCount];
    GameObject[] _silverBoxPool = new GameObject[_perUiCount];
    GameObject[] _copperBoxPool = new GameObject[_perUiCount];
    GameObject[] _ironBoxPool = new GameObject[_perUiCount];

    /// <summary>
    /// Maps a page number to its six slots and is filled by InitDataDic from the flat friend box
    /// list; for example, list entry 8 lands at page 1, slot 2.
    /// </summary>
    Dictionary<int,TreasureFriendBoxInfo[]> _boxDataDic = new Dictionary<int,TreasureFriendBoxInfo[]>();//<over key,treasure data info>

    /// <summary>
    /// Page currently shown; Hide resets it to 0.
    /// </summary>
    int _curKey = -0;
    /// <summary>
    /// _curBox and _curIndex remember the clicked item and its slot so RefreshSingleBox can update
    /// that one item.
    /// </summary>
    GameObject _curBox = null;
    int _curIndex = 0;

    public override void AddReference()
    {
        base.AddReference();
        Init();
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
        // Content stays hidden until the requested list arrives and FillContent runs.
        _contentGo.SetActive(false);
        UIDataMgr.Ins.LingZang.GetFriendBoxList();
    }

    public override void Hide()
    {
        base.Hide();
        UIDataMgr.Ins.LingZang.ResetBoxId();
        _curKey = 0;
    }

    void Init()
    {
        // Seeding slot 0 with the templates means the first box of each kind reuses the scene
        // object rather than a clone.
        _silverBoxPool[0] = _boxSilverGo;
        _copperBoxPool[0] = _boxCopperGo;
        _ironBoxPool[0] = _boxIronGo;

        _boxSilverGo.SetActive(false);
        _boxCopperGo.SetActive(false);
        _boxIronGo.SetActive(false);

        _tipsLab.text = _GetTextName((int)E_TEXTID.eTextId15619);

        for (int i = 0; i < _itemGos.Length; i++)
        {
            // Every HadReceive marker starts hidden; FillItems sets each one per slot.
            GameObject finish = GetGo(_itemGos[i], "HadReceive");
            finish.SetActive(false);
        }

        UIEventListener.Get(_leftGo).onClick = OnClickLeft;
        UIEventListener.Get(_rightGo).onClick = OnClickRight;
    }

    public void FillContent()
    {
        // Order matters, because FillItems reads the pages that InitDataDic builds.
        InitDataDic();
        FillItems();
    }

    void FillItems()
    {
        // The left arrow hides on page 0 and the right arrow on the last page; with 8 boxes there
        // are 2 pages, so page 1 shows only the left arrow.
        _leftGo.SetActive(_curKey != 0);
        _rightGo.SetActive(_curKey != _boxDataDic.Count - 1);

        UILabel lab = null;
        GameObject boxPoint = null;

        if (null == _boxDataDic || _boxDataDic.Count == 0)
        {
            _contentGo.SetActive(false);
            _tipGo.SetActive(true);
            return;
        }
        else
        {
            _contentGo.SetActive(true);
            _tipGo.SetActive(false);
        }

        // Every box model shown is returned to its pool before new ones are placed, so each Box
        // point holds at most one child.
        for (int i = 0; i < _itemGos.Length; i++)
        {
            boxPoint = GetGo(_itemGos[i], "Box");
            if (boxPoint.transform.childCount > 0)
            {
                Recycle(boxPoint.transform.GetChild(0).gameObject);
            }
        }

        for (int i = 0; i < _itemGos.Length; i++)
        {
            if (!_boxDataDic.ContainsKey(_curKey))
            {
                _itemGos[i].SetActive(false);
            }
            else
            {
                TreasureFriendBoxInfo btsInfo = _boxDataDic[_curKey][i];
                // Placeholder slots on the last page are hidden and skipped.
                if (btsInfo.BoxIndex == 0)// not exist goto continue
                {
                    _itemGos[i].SetActive(false);
                    continue;
                }
                _itemGos[i].SetActive(true);

                boxPoint = GetGo(_itemGos[i], "TriggerGo");
                UIEventListener.Get(boxPoint).onClick = OnClickBox;

                lab = this.GetElement<UILabel>(_itemGos[i], "Finder");
                lab.text = string.Format("{0}{1}[-]{2}{3}[-]", UICommon.BrownStr, _GetTextName((int)E_TEXTID.eTextId636), UICommon.LightBrownStr, btsInfo.OwnerName);
                lab = this.GetElement<UILabel>(_itemGos[i], "HadTimes");
                lab.text = string.Format("{0}{1}[-]{2}{3}[-]", UICommon.BrownStr, _GetTextName((int)E_TEXTID.eTextId15390), UICommon.GreenStr, btsInfo.PlayerCount);
                // The time label is written only while FinishTime is still ahead of server time;
                // TimeCutDown keeps it current afterwards.
                if (btsInfo.FinishTime - ViTimerInstance.SeverTime > 0)
                {
                    lab = this.GetElement<UILabel>(_itemGos[i], "Time/Label");
                    lab.text = string.Format("{0}{1}[-]{2}{3}[-]", UICommon.GoldStr, UICommon.GetShowTime(btsInfo.FinishTime), UICommon.BrownStr, _GetTextName((int)E_TEXTID.eTextId77266));
                }
                GameObject finish = GetGo(_itemGos[i], "HadReceive");
                // The marker shows when SelfGain equals NoOpen (1), the same value OnClickBox
                // rejects and RefreshSingleBox writes.
                finish.SetActive(btsInfo.SelfGain == (int)OpenStatue.NoOpen);

                // The box rank selects a config, whose skin ID names a monster, whose prefab name
                // picks the pool.
                TreasureFirendBox firendBoxCfg = ViSealedXMLHashDB<TreasureFirendBox, TreasureFirendBoxDataCollect>.GetData((int)btsInfo.Rank);
                if (null != firendBoxCfg)
                {
                    Get(GetNameById(firendBoxCfg.FirendBoxSkin), GetGo(_itemGos[i], "Box"));
                }
                else
                {
                    HayUtil.Debug.Log("未找到此宝箱的配置数据");
                }
            }
        }

        // The old timer is cancelled before restarting, so only one countdown runs however often
        // the page is refilled.
        if (IsInvoking("TimeCutDown"))
        {
            CancelInvoke("TimeCutDown");
        }
        InvokeRepeating("TimeCutDown", 1f, 1f);
    }

    /// <summary>
    /// Rewrites the time label of each slot on the current page. On the first expired box it stops
    /// the timer and asks the data layer to drop that box by its flat list index; for example, page
    /// 1 slot 2 gives 1*6+2 = 8.
    /// </summary>
    void TimeCutDown()
    {
        if (null == _boxDataDic || _boxDataDic.Count == 0)
            return;

        UILabel lab = null;
        for (int i = 0; i < _itemGos.Length; i++)
        {
            if (!_boxDataDic.ContainsKey(_curKey))
                continue;
            TreasureFriendBoxInfo btsInfo = _boxDataDic[_curKey][i];
            // Placeholders only follow the real boxes on the last page, so the first empty slot
            // ends the pass.
            if (btsInfo.BoxIndex == 0)// not exist goto return
                return;
            if (btsInfo.FinishTime <= ViTimerInstance.SeverTime)
            {
                CancelInvoke("TimeCutDown");
                UIDataMgr.Ins.LingZang.RemoveFriendBox(_curKey * _perUiCount + i);
                return;
            }
            lab = this.GetElement<UILabel>(_itemGos[i], "Time/Label");
            lab.text = string.Format("{0}{1}[-]{2}{3}[-]", UICommon.GoldStr, UICommon.GetShowTime(btsInfo.FinishTime), UICommon.BrownStr, _GetTextName((int)E_TEXTID.eTextId77266));
        }
    }

    /// <summary>
    /// Index i goes to page i/6, slot i%6. A page is created when its slot 0 entry arrives, and the
    /// other five slots get new TreasureFriendBoxInfo placeholders that later entries overwrite.
    /// With 8 entries, page 0 is full and page 1 has slots 0 and 1 set.
    /// </summary>
    void InitDataDic()
    {
        _boxDataDic.Clear();
        int key = 0;

        for (int i = 0; i < UIDataMgr.Ins.LingZang.FriendBoxInfoList.Count; i++)
        {
            key = i / _perUiCount;
            if (_boxDataDic.ContainsKey(key))
            {
                _boxDataDic[key][i % _perUiCount] = UIDataMgr.Ins.LingZang.FriendBoxInfoList[i];
            }
            else
            {
                _boxDataDic.Add(key, new TreasureFriendBoxInfo[] { UIDataMgr.Ins.LingZang.FriendBoxInfoList[i], new TreasureFriendBoxInfo(), new TreasureFriendBoxInfo(),
                new TreasureFriendBoxInfo(),new TreasureFriendBoxInfo(),new TreasureFriendBoxInfo()});
            }
        }
    }

    /// <summary>
    /// Returns the monster's prefab name, or an empty string when the monster table lacks the ID,
    /// which Get then matches to no pool.
    /// </summary>
    string GetNameById(int id)
    {
        string name = string.Empty;
        if (ViSealedDB<MonsterBasic>.HasData(id))
        {
            MonsterBasic ms = ViSealedDB<MonsterBasic>.GetData(id);
            name = ms.PrefabName;
        }
        return name;
    }

    /// <summary>
    /// Only the silver, copper and iron names are served; any other name is logged and null is
    /// returned.
    /// </summary>
    GameObject Get(string name,GameObject parent)
    {
        GameObject bxGo = null;

        switch (name)
        {
            case _silverBoxName:
                bxGo = GetBox(_silverBoxPool, parent, _boxSilverGo);
                break;
            case _copperBoxName:
                bxGo = GetBox(_copperBoxPool, parent, _boxCopperGo);
                break;
            case _ironBoxName:
                bxGo = GetBox(_ironBoxPool, parent, _boxIronGo);
                break;
        }
        if (bxGo == null)
        {
            HayUtil.Debug.Log("获取宝箱对象失败，请检查代码！script Name: friendBox");
        }
        return bxGo;
    }

    /// <summary>
    /// The pool is chosen by object name, which GetBox keeps equal to the template name; an object
    /// with an unknown name is left where it is.
    /// </summary>
    void Recycle(GameObject go)
    {
        if (go == null)
            return;

        switch (go.name)
        {
            case _goldBoxName:
                RecycleBox(_goldBoxPool, go);
                break;
            case _silverBoxName:
                RecycleBox(_silverBoxPool, go);
                break;
            case _copperBoxName:
                RecycleBox(_copperBoxPool, go);
                break;
            case _ironBoxName:
                RecycleBox(_ironBoxPool, go);
                break;
        }
    }

    /// <summary>
    /// Takes the first non-null pool entry and clears its slot. With none free it instantiates the
    /// template and copies its name, because Unity adds a "(Clone)" suffix that Recycle would not
    /// match. The box is then placed under the slot with a fixed offset, scale and a 180 degree
    /// turn about Y.
    /// </summary>
    GameObject GetBox(GameObject[] pool, GameObject parentGo, GameObject templete)
    {
        GameObject tempBx = null;
        if (null != pool && pool.Length > 0)
        {
            for (int i = 0; i < pool.Length; i++)
            {
                if (null != pool[i])
                {
                    tempBx = pool[i];
                    pool[i] = null;
                    break;
                }
            }
        }
        if (tempBx == null)
        {
            tempBx = GameObject.Instantiate(templete);
            tempBx.name = templete.name;
        }

        tempBx.transform.parent = parentGo.transform;
        tempBx.transform.localPosition = new Vector3(0f, 0f, -500f);
        tempBx.transform.localScale = Vector3.one * 120f;
        tempBx.transform.localEulerAngles = new Vector3(0f, 180f, 0f);

        tempBx.SetActive(true);

        return tempBx;
    }

    /// <summary>
    /// Parks the object, hidden, under _traParent, then stores it in the first empty pool slot;
    /// when all six slots are taken it stays parked without a pool reference.
    /// </summary>
    void RecycleBox(GameObject[] pool, GameObject targetGo)
    {
        if (targetGo == null)
            return;

        targetGo.transform.parent = _traParent;
        targetGo.SetActive(false);
        if (null == pool || pool.Length == 0)
            return;
        for (int i = 0; i < pool.Length; i++)
        {
            if (null == pool[i])
            {
                pool[i] = targetGo;
                break;
            }
        }
    }

    /// <summary>
    /// The arrow handlers only move the page; FillItems hides the arrow at each end.
    /// </summary>
    void OnClickRight(GameObject go)
    {
        _curKey++;
        FillItems();
    }

    void OnClickLeft(GameObject go)
    {
        _curKey--;
        FillItems();
    }

    /// <summary>
    /// The trigger's parent item must be named with its slot number (0 to 5); any other name is
    /// logged and the click stops.
    /// </summary>
    void OnClickBox(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1f);
        _curIndex = 0;
        if (!int.TryParse(go.transform.parent.name, out _curIndex))
        {
            HayUtil.Debug.Log(string.Format("id 不存在！go.name = {0},parentName = {1}", go.name, go.transform.parent.name));
            return;
        }

        if (_boxDataDic[_curKey][_curIndex].SelfGain == (int)OpenStatue.NoOpen)
        {
            UICommon.ShowMessage(_GetTextName(15650));
            return;
        }
        // Remembered for RefreshSingleBox, which updates this item after the reward call.
        _curBox = go.transform.parent.gameObject;
        UIDataMgr.Ins.LingZang.GetFriendBoxReward(_boxDataDic[_curKey][_curIndex].BoxIndex);
    }

    /// <summary>
    /// Stops the countdown and resets the box id in the data layer, as Hide does.
    /// </summary>
    void OnDestroy()
    {
        if (IsInvoking("TimeCutDown"))
        {
            CancelInvoke("TimeCutDown");
        }
        UIDataMgr.Ins.LingZang.ResetBoxId();
    }

    /// <summary>
    /// Shows the HadReceive marker on the remembered item, stores NoOpen in its cached data and
    /// lowers its player count by one; for example, 3 becomes 2 in the HadTimes label.
    /// </summary>
    public void RefreshSingleBox()
    {
        GameObject tempGo = GetGo(_curBox, "HadReceive");
        tempGo.SetActive(true);
        _boxDataDic[_curKey][_curIndex].SelfGain = (int)OpenStatue.NoOpen;
        _boxDataDic[_curKey][_curIndex].PlayerCount--;
        this.GetElement<UILabel>(_curBox, "HadTimes").text = string.Format("{0}{1}[-]{2}{3}", UICommon.LightBrownStr, _GetTextName((int)E_TEXTID.eTextId15390), UICommon.GreenStr, _boxDataDic[_curKey][_curIndex].PlayerCount);
    }

    /// <summary>
    /// Values compared with TreasureFriendBoxInfo.SelfGain.
    /// </summary>
    enum OpenStatue
    {
        HadOpen = 0,
        NoOpen = 1,
    }
}
