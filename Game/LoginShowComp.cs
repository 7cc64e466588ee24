/*
 * Shows a sequence of pop-up images, one per close click. The image names come from the
 * comma-separated ConstValue.PopBar setting, and each name is loaded as a texture when the panel
 * is shown. Every click on the close button or the background advances to the next image. After
 * the last image, the next click destroys the window and tells PopupShowManager it has finished.
 * AddReference must run before Show, since it sizes BGs from the parsed names.
 */
using System.Collections.Generic;
using UnityEngine;
public class LoginShowComp : BaseSubPanelComp
{
    public GameObject goClose;
    public GameObject goBackGround;
    public UITexture ShowTexture;


    int currentindex;
    string[] Datas;

    private UIPanel mainpanel;
    /// <summary>
    /// AddReference resizes this to one slot per entry in Datas; OnDestroy unloads every texture
    /// still held.
    /// </summary>
    private Texture2D[] BGs = new Texture2D[2];

    void OnDestroy()
    {
        if (null != ShowTexture)
        {
            ShowTexture.mainTexture = null;
            ShowTexture = null;
        }
        for (int i = 0; i < BGs.Length; i++)
        {
            if (null != BGs[i])
            {
                Resources.UnloadAsset(BGs[i]);
                BGs[i] = null;
            }
        }

        Datas = null;
    }

    public override void AddReference()
    {
        base.AddReference();
        UIEventListener.Get(goClose).onClick = OnClose;
        UIEventListener.Get(goBackGround).onClick = OnClose;
        mainpanel = transform.parent.GetComponent<UIPanel>();
        if (mainpanel != null) mainpanel.depth = 800;

        Datas = ConstValue.PopBar.Value.Split(',');
         BGs = new Texture2D[Datas.Length];
    }

    public override void Show()
    {
        base.Show();
        currentindex = 0;

        SetTexture();

        ShowItem();

    }

    void SetTexture()
    {
        for (int i = 0; i < BGs.Length; i++)
        {
            BGs[i] = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(Datas[i]), ResType.T_UIDynamicTexture);
        }
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    void ShowItem()
    {
        if (BGs.Length - 1 < currentindex)
        {
            return;
        }
        ShowTexture.mainTexture = BGs[currentindex];
        // After each call, currentindex equals the number of images shown so far.
        currentindex++;
    }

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

    void OnClose(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // With two images, Show displays image 0 and sets the index to 1, and the first click
        // displays image 1 and sets it to 2. The second click finds the index equal to Length and
        // closes the window.
        if (currentindex == BGs.Length)
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_LoginShow, true);
            PopupShowManager.Instance.Finish(0f);
        }
        else
        {
            ShowItem();
        }
    }
}
