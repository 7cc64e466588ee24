/*
 * Shows the expansion pack's size, contents and reward items, runs its download and then lets the
 * player claim a download reward. Show calls Init, which picks the starting state: 1 if a download
 * is already running, 2 if the pack needs no download, and otherwise the download prompt. The
 * button moves state from 0 to 1 through BeginDownload. DownloadDone then moves it to 2 or flags a
 * retry, and in state 2 the button requests the reward. Update polls progress every 0.2 s in state
 * 1 and, after a failure, returns the panel to state 0 once waitTime has passed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIExpansionPackComp : BaseSubPanelComp
{
    /// <summary>
    /// AddReference looks up only backBtnGo and shaderGo; the other public references must already
    /// be set before Show, since Init uses them.
    /// </summary>
    public GameObject backBtnGo;
    public GameObject shaderGo;
    public GameObject btnGo;
    public GameObject sliderGo;
    public UILabel btnTxt;
    public UILabel packNameSizeTxt;
    public UILabel tipsTxt;
    public UILabel packContentTxt;
    public UISlider slider;
    public UIGrid gc;

    /// <summary>
    /// 0 = ready to download, 1 = downloading (closing is refused), 2 = downloaded, and the button
    /// claims the reward.
    /// </summary>
    private int state;
    private bool isDone;
    /// <summary>
    /// Set when the window closes, so a download callback that arrives afterwards changes nothing.
    /// </summary>
    private bool isClose;
    private DownLoadData currentExpansionPack;

    private bool isTry;
    private float tryTime = 0;
    private float time = 0.0f;
    private float waitTime = 3f;

    public UIExpansionPackComp()
        : base()
    {

    }

    public override void Show()
    {
        base.Show();
        Init();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        backBtnGo = transform.FindChild("BackBtn").gameObject;
        shaderGo = transform.FindChild("Shader").gameObject;
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(backBtnGo).onClick = OnBackBtnClick;
        UIEventListener.Get(shaderGo).onClick = OnBackBtnClick;
        UIEventListener.Get(btnGo).onClick = OnBtnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void Init()
    {
        isClose = false;

        currentExpansionPack = ViSealedXMLDB<ExtensionPackagesDatas>.GetData(0).Datas[0];

        packNameSizeTxt.text = string.Format(_GetTextName(90501020), currentExpansionPack.Size/1024/1024);
        packContentTxt.text = _GetTextName(90501040);
        tipsTxt.text = string.Empty;
        sliderGo.SetActive(false);
        // Reopening the window during a download resumes the progress view instead of offering the
        // button again.
        if (WWWDownLoadMng.IsDownLoading())
        {
            isDone = false;
            tipsTxt.text = _GetTextName(90501070);
            btnGo.SetActive(false);
            sliderGo.SetActive(true);
            state = 1;
        }
        else
        {
            int flags = Player.LocalPlayer.Property.PacketFlag.Value;

            // If CheckHttpDownLoad reports false for the pack or expansion packs are disabled, the
            // pack counts as already downloaded and the panel goes straight to the reward state.
            if (PublishVersion.DisableExtensionPackageMode || !WWWDownLoadMng.CheckHttpDownLoad(currentExpansionPack.ID))
            {
                isDone = true;
                state = 2;
                btnGo.SetActive(true);
                tipsTxt.text = string.Empty;
                btnTxt.text = _GetTextName(90501090);
            }
            else 
            {
                btnTxt.text = _GetTextName(90501060);
            }
        }

        // When no reward matches, the grid is left as it was.
        List<Item> itemList = GetRewardByRewardID(currentExpansionPack.RewardID);
        if (itemList != null)
        {
            for (int i = 0; i < gc.transform.childCount; i++)
            {
                _GetController().RemoveItemFromWnd(gc.transform.GetChild(i).gameObject);
            }

            for (int i = 0; i < itemList.Count; i++)
            {
                // Type 106 items show a count of "1" and get no click handler; others show their
                // Num and open item details. The x offset of i * 60 is replaced below by i * 80,
                // so the third item sits at x 160.
                GameObject go = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(itemList[i]), Vector3.one * 0.7f, new Vector3(i * 60, 0, 0), gc.transform, 0, 0, false, "", "", "", (itemList[i].Type == 106 ? "1" : itemList[i].Num.ToString()));
                if (itemList[i].Type == 106)
                {
                    UIEventListener.Get(go).onClick = null;
                }
                else
                {
                    UIEventListener.Get(go).onClick = _ItemInfoOnClick;
                }
                go.transform.localPosition = new Vector3(i * 80, go.transform.localPosition.y, go.transform.localPosition.z);
            }
            gc.repositionNow = true;
        }
    }

    void OnBackBtnClick(GameObject go)
    {
        if(state == 1)
        {
            // Closing during a download only shows a message and keeps the window open.
            UICommon.ShowMessageBox(_GetTextName(90501200), null, null, false);
            return;
        }

        isClose = true;
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UIExpansionPackWnd, true);
    }

    void BeginDownload()
    {
        isDone = false;
        tipsTxt.text = _GetTextName(90501070);
        state = 1;
        btnGo.SetActive(false);
        sliderGo.SetActive(true);
        WWWDownLoadMng.HttpDownLoadCreate(DownLoadMng.DownLoadType.Unknown, currentExpansionPack.ID, DownloadDone);
    }

    void OnBtnClick(GameObject go)
    {
        if (state == 0)
        {
            if (WWWDownLoadMng.GetNetworkType() != NetworkType.WiFi)
            {
                UICommon.ShowMessageBox(string.Format(UICommon.GetTextName(90501150), currentExpansionPack.Size / 1024 / 1024), BeginDownload, null, false, 2);
                AllWndInstance.Instance.ComTipIns.HideBG();
            }
            else
            {
                BeginDownload();
            }
        }
        else if(state == 2)
        {
            // Bit 1 of the DOWNLOAD_REWARD flag blocks a second claim with a fixed-text message;
            // otherwise the reward request is sent with the same index 1.
            if(Player.LocalPlayer.GetBitFlag(FlagType.DOWNLOAD_REWARD, 1))
            {
                UICommon.ShowMessageBox("已经领取", null, null, false, 2);
                return;
            }
            PlayerClientCellInvoker.GainDownloadReward(Player.LocalPlayer, 1);
        }
    }

    void DownloadDone(DownLoadMng.HttpDownLoadStatus ss)
    {
        if (isClose)
        {
            return;
        }

        // Failure only sets isTry; after waitTime, Update resets the panel to state 0, so the
        // player must press the button again.
        if (ss == DownLoadMng.HttpDownLoadStatus.Exception)
        {
            isTry = true;
            return;
        }

        isDone = true;
        state = 2;
        btnGo.SetActive(true);
        sliderGo.SetActive(false);
        tipsTxt.text = string.Empty;
        btnTxt.text = _GetTextName(90501090);

        // Loads the package as soon as the download succeeds, while the window stays open for the
        // reward.
        ExtensionPackageModule.ForceLoadNewExtensionPackage();
    }

    void Update()
    {
        time += Time.deltaTime;
        if (time > 0.2)
        {
            if (state == 1)
            {
                int cur;
                int total;
                float progress;
                DownLoadMng.ProgressStatus type = WWWDownLoadMng.GetProgress(out cur, out total, out progress);

                if (type == DownLoadMng.ProgressStatus.DownLoad)
                {
                    // Same split as the download prompt: download maps to 0 to 0.7 of the bar,
                    // unzip to 0.7 to 1.0.
                    slider.value = progress * 0.007f;
                }
                else if (type == DownLoadMng.ProgressStatus.UnZip)
                {
                    slider.value = progress * 0.003f + 0.7f;
                }
            }
            time = 0;
        }

        if (isTry)
        {
            tryTime += Time.deltaTime;
            if (tryTime > waitTime)
            {
                isDone = false;
                UICommon.ShowMessageBox(_GetTextName(90501170), null, null, false);
                AllWndInstance.Instance.ComTipIns.HideBG();
                tipsTxt.text = _GetTextName(90501060);
                state = 0;
                tipsTxt.text = string.Empty;
                btnGo.SetActive(true);
                sliderGo.SetActive(false);
                tryTime = 0;
                isTry = false;
            }
        }
    }

    /// <summary>
    /// Linear scan of the first RewardDatalist record; the first entry with a matching ID wins, and
    /// null means no match.
    /// </summary>
    public List<Item> GetRewardByRewardID(int RewardId)
    {
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {
            if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].ID == RewardId)
            {
                return ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items;
            }
        }
        return null;
    }

    void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData data = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
    }
}
