/*
 * Prompts the player to download the first expansion pack entry, tracks the download and then
 * loads the pack. Show calls Init, which resets state to 0 and fills the texts. The sure button
 * moves state from 0 to 1 through BeginDownload, and DownloadDone moves it to 2. A second press in
 * state 2 closes the window and loads the package. Update polls progress while state is 1; after a
 * failure the player chose to retry, it waits waitTime seconds and calls BeginDownload again.
 * Cancel and back both quit the application.
 */
using UnityEngine;

public class ExpansionPackDownloadComponent : BaseSubPanelComp
{
    private GameObject backBtn;
    private GameObject cancelBtn;
    private GameObject sureBtn;
    private UILabel sureBtnTxt;
    private UISprite sureBtnImg;
    private GameObject downloadingPanelGo;
    private GameObject otherPanelGo;
    private UILabel descTxt;
    private UISlider slider;

    private DownLoadData currentExpansionPack;

    /// <summary>
    /// 0 = waiting for the player to start, 1 = downloading, 2 = finished; _OnSureBtnClicked
    /// ignores presses in state 1.
    /// </summary>
    private int state;
    /// <summary>
    /// Set by the retry choice in the failure message box; Update counts tryTime up to waitTime (3
    /// s) and then restarts the download.
    /// </summary>
    private bool isTry;
    private float tryTime = 0;
    private float time = 0.0f;
    private float waitTime = 3f;

    public ExpansionPackDownloadComponent()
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
        Transform center = base.transform.Find("Center");
        sureBtn = center.Find("Sure").gameObject;
        sureBtnTxt = center.Find("Sure/Label").GetComponent<UILabel>();
        sureBtnImg = center.Find("Sure/Background").GetComponent<UISprite>();
        cancelBtn = center.Find("Return").gameObject;
        backBtn = center.Find("BackBtn").gameObject;
        downloadingPanelGo = center.Find("DownloadingPanel").gameObject;
        otherPanelGo = center.Find("OtherPanel").gameObject;
        descTxt = center.Find("OtherPanel/Label").GetComponent<UILabel>();
        slider = center.Find("DownloadingPanel/ProgressBar").GetComponent<UISlider>();
    }

    void Init()
    {
        state = 0;

        // The first entry of the first ExtensionPackagesDatas record; every size text and the
        // download ID come from it.
        currentExpansionPack = ViSealedXMLDB<ExtensionPackagesDatas>.GetData(0).Datas[0];
        // Size is divided by 1024 twice before formatting, so a Size of 52,428,800 shows as 50.
        descTxt.text = string.Format(_GetTextName(90501120), currentExpansionPack.Size/1024/1024);
        downloadingPanelGo.SetActive(false);
        sureBtnTxt.text = _GetTextName(90501060);
        sureBtnImg.spriteName = "LingQuAnNiu";
        sureBtn.GetComponent<UIButton>().enabled = true;
        UICommon.SetLabEffectByType(sureBtnTxt, LabType.Button);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(cancelBtn).onClick = _OnCancelButtonClicked;
        UIEventListener.Get(backBtn).onClick = _OnCancelButtonClicked;
        UIEventListener.Get(sureBtn).onClick = _OnSureBtnClicked;
    }

    void _OnCancelButtonClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameApplication.Instance.Quit();
    }

    void _OnSureBtnClicked(GameObject go)
    {
        if (state == 0)
        {
            SoundManager.Instance.PlayButtonClickSound();
            // Off WiFi the player must first confirm a size warning; its confirm callback starts
            // the download, and the null cancel callback leaves state at 0.
            if (WWWDownLoadMng.GetNetworkType() != NetworkType.WiFi)
            {
                UICommon.ShowMessageBox(string.Format(UICommon.GetTextName(90501150), currentExpansionPack.Size / 1024 / 1024), () => { BeginDownload(); }, null, false, 2);
                AllWndInstance.Instance.ComTipIns.HideBG();
            }
            else
            {
                BeginDownload();
            }
        }
        else if (state == 2)
        {
            SoundManager.Instance.PlayBtnScrollCloseSound();
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UIExpansionPackDLWnd, true);
            ExtensionPackageModule.ForceLoadNewExtensionPackage();
            ExtensionPackageModule.LocalExtensionPackageAssetBundleIsCheckReady = true;
        }
    }

    void BeginDownload()
    {
        sureBtn.GetComponent<UIButton>().enabled = false;
        sureBtnImg.spriteName = "AnNiuHui";
        UICommon.SetLabEffectByType(sureBtnTxt, LabType.GreyButton);
        state = 1;
        sureBtnTxt.text = _GetTextName(183);
        cancelBtn.SetActive(false);
        backBtn.SetActive(false);
        // With cancel and back hidden, the sure button moves to world x 0; the two-argument
        // Vector3 also sets z to 0.
        sureBtn.transform.position = new Vector3(0, sureBtn.transform.position.y);
        otherPanelGo.SetActive(false);
        downloadingPanelGo.SetActive(true);
        // The lambda routes the status back into DownloadDone; state stays 1 until that reports
        // success.
        WWWDownLoadMng.HttpDownLoadCreate(DownLoadMng.DownLoadType.Login, currentExpansionPack.ID, (ss) => { DownloadDone(ss); });
    }

    void DownloadDone(DownLoadMng.HttpDownLoadStatus ss)
    {
        // On failure state stays 1, so progress polling continues; choosing retry sets isTry for
        // Update, and the other choice quits.
        if (ss == DownLoadMng.HttpDownLoadStatus.Exception)
        {
            UICommon.ShowMessageBox(_GetTextName(90501160), () => { isTry = true; }, () => { GameApplication.Instance.Quit(); }, false, 2);
            AllWndInstance.Instance.ComTipIns.HideBG();
            return;
        }

        state = 2;
        sureBtnImg.spriteName = "LingQuAnNiu";
        sureBtn.GetComponent<UIButton>().enabled = true;
        otherPanelGo.SetActive(true);
        downloadingPanelGo.SetActive(false);
        descTxt.text = string.Format(_GetTextName(90501140), currentExpansionPack.Size/1024/1024);
        UICommon.SetLabEffectByType(sureBtnTxt, LabType.Button);
    }

    void Update()
    {
        time += Time.deltaTime;
        // Throttles polling: at 60 frames per second time passes 0.2 after 13 frames, about five
        // polls a second.
        if (time > 0.2)
        {
            if(state == 1)
            {
                
                int cur;
                int total;
                float progress;
                DownLoadMng.ProgressStatus type = WWWDownLoadMng.GetProgress(out cur, out total, out progress);
                
                if (type == DownLoadMng.ProgressStatus.DownLoad)
                {
                    // Download fills the bar to 0.7 and unzipping fills the rest; if progress runs
                    // 0 to 100, half downloaded gives 0.35 and half unzipped gives 0.85.
                    slider.value =  progress * 0.007f;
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
            // The check is strictly greater than waitTime, so the retry fires on the first frame
            // after 3 s; resetting tryTime and isTry makes it fire once per failure.
            if (tryTime > waitTime)
            {
                BeginDownload();
                tryTime = 0;
                isTry = false;
            }
        }
    }
}
