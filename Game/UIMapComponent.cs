/*
 * Builds the world-map panel. It creates one toggle button per map whose opening task the player
 * has finished, and for the shown map it places clickable region pictures and name sprites from
 * MapDatalist data. AddReference creates the buttons and picks the map containing the current
 * space, or else the first button. _MapBtnOnClick loads the map through _LoadMap, which reuses or
 * creates Pic- and Name- objects and marks the current region. Clicking an unlocked region selects
 * it and opens a tip panel whose transfer button sends the player to that region's first trigger
 * ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMapComponent : BaseSubPanelComp
{
    /// <summary>
    /// Currently shown map button; its name is the map ID as text, parsed back to index the map
    /// list as ID − 1.
    /// </summary>
    private GameObject _curMapBtn;

    private GameObject _arrowSign;
    /// <summary>
    /// Selected region object, named Pic-&lt;ID&gt;; it is enlarged to 1.05 while selected.
    /// </summary>
    private GameObject _curMapBlockBtn;
    private UIAtlas _uiMapWndAtlas;
    private List<GameObject> _mapBtnList = new List<GameObject>();
    /// <summary>
    /// Region pictures and name sprites created so far; they persist across map switches and are
    /// hidden by shared index at the start of each _LoadMap.
    /// </summary>
    private List<GameObject> _mapBlockList = new List<GameObject>();
    private List<GameObject> _mapBlockNameList = new List<GameObject>();

    private GameObject _tipPanel;
    private GameObject _transSpaceBtn;
    private GameObject _tipBackBtn;
    private GameObject _tipCancelBtn;

    public override void Show()
    {
        base.Show();
        UICommon.SetLabFormate(gameObject);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        NotifyCenter.FireEvent(IEventType.MoveToTrans, new IEventTalkID(1));

        // Atlas for the region name sprites; ConstValue.GameIPFlag chooses which prefab is loaded,
        // and _BackBtnOnClick destroys it.
        _uiMapWndAtlas = ResourceMoudle.LoadGameObject(ConstValue.GameIPFlag.Value == 1 ? "UIMapWndAtlas" : "UIMapWndAtlas1", ResType.T_UIWnd).GetComponent<UIAtlas>();
        _arrowSign = transform.Find("AnchorCenter/MapCover/ArrowSign").gameObject;
        _arrowSign.SetActive(false);
        _tipPanel = transform.Find("AnchorCenter/TipPanel").gameObject;
        _transSpaceBtn = transform.Find("AnchorCenter/TipPanel/TransSpaceBtn").gameObject;
        _tipBackBtn = transform.Find("AnchorCenter/TipPanel/BackBtn").gameObject;
        _tipCancelBtn = transform.Find("AnchorCenter/TipPanel/CancelBtn").gameObject;

        // The template button becomes the first map button and is cloned for the rest, so it stays
        // hidden if no map is unlocked.
        GameObject mapBtn = transform.Find("AnchorCenter/MapBtn/MapBtnPanel/MapBtnGrid/MapBtn").gameObject;
        mapBtn.SetActive(false);
        bool isMapFind = false;
        for (int i = 0; i < ViSealedXMLDB<MapDatalist>.GetData(0).list.Count; i++)
        {
            MapData data = ViSealedXMLDB<MapDatalist>.GetData(0).list[i];
            // Maps whose OpenTaskID task is unfinished get no button.
            if (LocalPlayerControler.Instance.HaveFinishTaskProperty(ViSealedXMLDB<MapDatalist>.GetData(0).list[i].OpenTaskID))
            {
                GameObject go;
                if (_mapBtnList.Count == 0)
                {
                    go = mapBtn;
                }
                else
                {
                    go = UnityEngine.Object.Instantiate(mapBtn) as GameObject;
                }
                // Each clone copies the template's parent and local transform, so every button
                // starts at the template's spot.
                go.transform.parent = mapBtn.transform.parent;
                go.transform.localPosition = mapBtn.transform.localPosition;
                go.transform.localRotation = mapBtn.transform.localRotation;
                go.transform.localScale = mapBtn.transform.localScale;
                go.transform.Find("Background/Label").GetComponent<UILabel>().text = data.Note;
                go.transform.Find("Checkmark/Label").GetComponent<UILabel>().text = data.Note;
                // Lookups use this ID as list index ID − 1, which holds only if map IDs run 1, 2,
                // 3 in list order.
                go.name = data.ID.ToString();
                go.SetActive(true);
                UIEventListener.Get(go).onClick = _MapBtnOnClick;
                _mapBtnList.Add(go);

                bool bSelectMap = false;
                // A map matches when any region trigger ID, integer-divided by 10000, equals the
                // current SpaceID: 120005 / 10000 = 12 matches space 12.
                for (int j = 0; j < data.Datas.Count; j++)
                {
                    string[] strArray = data.Datas[j].TriggerObjectStructID.Split(',');
                    for (int k = 0; k < strArray.Length; k++)
                    {
                        if (GameWorld.Instance.SpaceID == System.Convert.ToInt32(strArray[k]) / 10000)
                        {
                            isMapFind = true;
                            bSelectMap = true;
                            break;
                        }
                    }
                    if (bSelectMap)
                    {
                        break;
                    }
                }
                if (bSelectMap)
                {
                    // Several maps can match; each match calls _MapBtnOnClick, so the last
                    // matching map is the one left loaded.
                    _MapBtnOnClick(go);
                    go.GetComponent<UIToggle>().Set(true);
                }
                else
                {
                    go.GetComponent<UIToggle>().Set(false);
                }
            }
        }

        // If no map contains the current space, the first unlocked map is shown instead.
        if (!isMapFind && _mapBtnList.Count != 0)
        {
            _MapBtnOnClick(_mapBtnList[0]);
            _mapBtnList[0].GetComponent<UIToggle>().Set(true);
        }

        // The title bar's back button routes to _BackBtnOnClick.
        UICommon.LoadTopTitle(transform, ETopType.E_None, "DiTu", _BackBtnOnClick, null);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_transSpaceBtn).onClick = _TransSpaceBtnOnClick;
        UIEventListener.Get(_tipBackBtn).onClick = _TipBackBtnOnClick;
        UIEventListener.Get(_tipCancelBtn).onClick = _TipBackBtnOnClick;

    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

    }

    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Returns through the parent controller, then destroys the atlas loaded in AddReference.
        _GetController().GetParent().Back();
        UnityEngine.GameObject.Destroy(_uiMapWndAtlas.gameObject);
    }

    private void _MapBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Clicking the map already shown only plays the sound.
        if (_curMapBtn != go)
        {
            _curMapBtn = go;
            // The map title copies the button's Checkmark label, which AddReference filled with
            // the map's Note.
            transform.Find("AnchorCenter/MapCover/MapName/Label").GetComponent<UILabel>().text = _curMapBtn.transform.Find("Checkmark/Label").GetComponent<UILabel>().text;
            int id = int.Parse(go.name);
            _LoadMap(id);
        }
    }

    public void _MapBlockBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // A null object falls back to the region object named Pic-2 of the current map.
        if (go == null)
        {
            go = GetGo(gameObject, "AnchorCenter/MapInfo/Root/GameObject/Pic-2");
        }
        // The region index is the number after '-' in the object name minus one, so Pic-3 reads
        // Datas[2] of the current map. A region with an unfinished task shows text 465 and stops
        // here.
        if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(ViSealedXMLDB<MapDatalist>.GetData(0).list[int.Parse(_curMapBtn.name) - 1].Datas[int.Parse(go.name.Split('-')[1]) - 1].OpenTaskID))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(465));
            return;
        }
        _SelectMapBlock(go);
        NotifyCenter.FireEvent(IEventType.MoveToTrans, new IEventTalkID(3));
        _tipPanel.SetActive(true);
        // The {0} placeholder in text 466 is replaced with the selected region's Note.
        string str = _GetTextName(466);
        str = str.Replace("{0}", ViSealedXMLDB<MapDatalist>.GetData(0).list[int.Parse(_curMapBtn.name) - 1].Datas[int.Parse(_curMapBlockBtn.name.Split('-')[1]) - 1].Note);
        _tipPanel.transform.Find("Info").GetComponent<UILabel>().text = str;
    }

    private void _SelectMapBlock(GameObject go)
    {
        if (_curMapBlockBtn != null)
        {
            // Restores the previous region to normal scale before enlarging the new one.
            _curMapBlockBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
        _curMapBlockBtn = go;
        _curMapBlockBtn.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);

        Data data = ViSealedXMLDB<MapDatalist>.GetData(0).list[int.Parse(_curMapBtn.name) - 1].Datas[int.Parse(go.name.Split('-')[1]) - 1];
        // Only the region's first trigger ID is checked. The arrow moves to ArrowPos (x,y) when
        // that ID falls in the current space; otherwise the arrow keeps its previous state.
        int spaceid = System.Convert.ToInt32(data.TriggerObjectStructID.Split(',')[0]);
        if (GameWorld.Instance.SpaceID == spaceid / 10000)
        {
            string[] strArray = data.ArrowPos.Split(',');
            _arrowSign.SetActive(true);
            _arrowSign.transform.localPosition = new Vector3(float.Parse(strArray[0]), float.Parse(strArray[1]), 0);
        }
        NotifyCenter.FireEvent(IEventType.MoveToTrans, new IEventTalkID(2));
    }

    public void _TransSpaceBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Needs both a current map and a selected region; the full first trigger ID is passed as
        // the space ID.
        int spaceid = System.Convert.ToInt32(ViSealedXMLDB<MapDatalist>.GetData(0).list[int.Parse(_curMapBtn.name) - 1].Datas[int.Parse(_curMapBlockBtn.name.Split('-')[1]) - 1].TriggerObjectStructID.Split(',')[0]);
        PlayerClientCellInvoker.TransSpace(Player.LocalPlayer, (UInt32)spaceid);
    }

    public void CloseUI()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Map, true);
        NotifyCenter.FireEvent(IEventType.MoveToTrans, new IEventTalkID(4));
    }
    private void _TipBackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        _tipPanel.SetActive(false);
    }

    private void _LoadMap(int id)
    {
        // Hides every region object from earlier maps; those belonging to this map are reactivated
        // below.
        for (int i = 0; i < _mapBlockList.Count; i++)
        {
            _mapBlockList[i].SetActive(false);
            _mapBlockNameList[i].SetActive(false);
        }
        UITexture map = transform.Find("AnchorCenter/MapInfo/Root/GameObject/Map").GetComponent<UITexture>();
        map.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(ViSealedXMLDB<MapDatalist>.GetData(0).list[id - 1].MapPic), ResType.T_UIDynamicTexture);
        map.mbReleaseResWhenDestroyManualFlag = true; ;
        map.MakePixelPerfect();
        bool findMap = false;
        for (int i = 0; i < ViSealedXMLDB<MapDatalist>.GetData(0).list[id - 1].Datas.Count; i++)
        {
            Data data = ViSealedXMLDB<MapDatalist>.GetData(0).list[id - 1].Datas[i];
            GameObject go;
            UITexture uiTexture;
            // Region objects are found by name under the shared parent. A missing one is created
            // with a UITexture, a BoxCollider for clicks and the click handler, then tracked in
            // _mapBlockList.
            if (transform.Find("AnchorCenter/MapInfo/Root/GameObject/Pic-" + data.ID.ToString()) == null)
            {
                go = new GameObject();
                go.name = "Pic-" + data.ID.ToString();
                go.transform.parent = transform.Find("AnchorCenter/MapInfo/Root/GameObject");
                go.layer = go.transform.parent.gameObject.layer;
                uiTexture = go.AddComponent<UITexture>();
                go.AddComponent<BoxCollider>();
                UIEventListener.Get(go).onClick = _MapBlockBtnOnClick;
                _mapBlockList.Add(go);
            }
            else
            {
                go = transform.Find("AnchorCenter/MapInfo/Root/GameObject/Pic-" + data.ID.ToString()).gameObject;
                go.SetActive(true);
                uiTexture = go.GetComponent<UITexture>();
            }
            // PicPos is "x,y"; PicSize holds four integers: collider centre x and y, then size x
            // and y.
            string[] strArray = data.PicPos.Split(',');
            go.transform.localPosition = new Vector3(float.Parse(strArray[0]), float.Parse(strArray[1]), 0);
            uiTexture.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(data.Pic), ResType.T_UIDynamicTexture);
            uiTexture.mbReleaseResWhenDestroyManualFlag = true; ;
            string[] strArraySize = data.PicSize.Split(',');

            // Regions with an unfinished OpenTaskID are drawn with the greyed shader but remain
            // clickable; _MapBlockBtnOnClick rejects them.
            if (LocalPlayerControler.Instance.HaveFinishTaskProperty(data.OpenTaskID))
            {
                uiTexture.shader = Shader.Find("Unlit/Transparent Colored");
            }
            else
            {
                uiTexture.shader = Shader.Find("Unlit/Transparent Greyed");
            }

            uiTexture.MakePixelPerfect();
            // Scale is reset to one after MakePixelPerfect, leaving the texture's native size on
            // the widget.
            uiTexture.transform.localScale = Vector3.one;
            go.GetComponent<BoxCollider>().center = new Vector3(System.Convert.ToInt32(strArraySize[0]), System.Convert.ToInt32(strArraySize[1]), 0);
            go.GetComponent<BoxCollider>().size = new Vector3(System.Convert.ToInt32(strArraySize[2]), System.Convert.ToInt32(strArraySize[3]), 1);
            uiTexture.depth = data.PicDepth;
            GameObject mgo;
            UISprite uiSprite;
            if (transform.Find("AnchorCenter/MapInfo/Root/GameObject/Name-" + data.ID.ToString()) == null)
            {
                mgo = new GameObject();
                mgo.name = "Name-" + data.ID.ToString();
                mgo.transform.parent = transform.Find("AnchorCenter/MapInfo/Root/GameObject");
                mgo.layer = go.transform.parent.gameObject.layer;
                uiSprite = mgo.AddComponent<UISprite>();
                _mapBlockNameList.Add(mgo);
            }
            else
            {
                mgo = transform.Find("AnchorCenter/MapInfo/Root/GameObject/Name-" + data.ID.ToString()).gameObject;
                mgo.SetActive(true);
                uiSprite = mgo.GetComponent<UISprite>();
            }
            strArray = data.NamePos.Split(',');
            mgo.transform.localPosition = new Vector3(float.Parse(strArray[0]), float.Parse(strArray[1]), 0);
            uiSprite.atlas = _uiMapWndAtlas;
            uiSprite.spriteName = data.NamePic;
            // Name sprites always use depth 98 and are drawn at 0.6 scale.
            uiSprite.depth = 98;
            uiSprite.MakePixelPerfect();
            uiSprite.transform.localScale = Vector3.one * 0.6f;

            // Only the first region whose trigger IDs fall in the current space (ID / 10000 ==
            // SpaceID) gets selected.
            if (!findMap)
            {
                string[] strArrayPos = data.TriggerObjectStructID.Split(',');
                for (int j = 0; j < strArrayPos.Length; j++)
                {
                    if (GameWorld.Instance.SpaceID == System.Convert.ToInt32(strArrayPos[j]) / 10000)
                    {
                        findMap = true;
                        _SelectMapBlock(go);
                        break;
                    }
                }
            }

            // Set on every pass, so the arrow stays hidden until a matching region is found and
            // stays shown after it.
            _arrowSign.SetActive(findMap);
        }
    }

    private string _GetNumStr(long num)
    {
        // Values above 999999 are shown in units of 10000 with a w suffix, truncated: 1234567 /
        // 10000 = 123, so it shows "123w".
        if (num > 999999)
        {
            num /= 10000;
            return string.Format("{0}w", num);
        }
        else
        {
            return num.ToString();
        }
    }
}
