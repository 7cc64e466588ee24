/*
 * Scrollable list of a beast's star-up unlock entries. SetData feeds the entries to the drag
 * panel, which calls OnDataCallBack for each row, then scrolls near the current star. Rows above
 * the current star and the row being unlocked use the grey atlas and greyed shader. When an unlock
 * star ID is given, a cover is shown and that row's effect plays. The row turns colored after 0.7
 * seconds and the cover hides after 1.7 seconds, and closing the panel then plays the fight
 * effect.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 天由解锁界面
/// </summary>
public class UIBeastUnlockInfo:MonoBehaviour
{
    public GameObject goClose;
    public GameObject goBack;
    public UIDragPanelOptimise List;
    public UIAtlas atlas;
    public UIAtlas greyAtlas;

    public GameObject cover;

    /// <summary>
    /// _unlockStarID is -1 when no unlock is pending; OnDataCallBack resets it after drawing the
    /// matching row and keeps that row in _unlockGo for _UnlockGo.
    /// </summary>
    private int _starID;
    private int _index=-1;
    private bool _showFightEffect;
    private GameObject _unlockGo;
    private int _unlockStarID=-1;

    void Awake()
    {
        transform.GetComponent<UIPanel>().depth = AllWndInstance.Instance.BeastController.UILogic.transform.parent.GetComponent<UIPanel>().depth + 10;
        UIEventListener.Get(goClose).onClick = OnClose;
        UIEventListener.Get(goBack).onClick = OnClose;
    }

    void Start()
    {
    }
    void Update()
    {
    }

    public void SetData(List<DominateBeastStarUpDetailData> unlockBeastStarUpDetailDataList, int starID, int unlockStarID = -1)
    {
        _starID = starID;
	    _unlockStarID = unlockStarID;
	    _showFightEffect = (unlockStarID != -1);
	    cover.SetActive((unlockStarID != -1));
        List.Begin(unlockBeastStarUpDetailDataList, OnDataCallBack, 4);
        _index = -1;
        // Finds the first entry whose StarID is at or above the current star; for example, StarIDs
        // 1-6 with _starID 3 give _index 2.
        for (int i=0;i<unlockBeastStarUpDetailDataList.Count;i++)
        {
            //如果当前星级为已解锁过的，则显示到当前未解锁状态
            if (_starID <= unlockBeastStarUpDetailDataList[i].StarID)
            {
                _index = i;
                break;
            }
            else if (i == unlockBeastStarUpDetailDataList.Count - 1 && _starID == unlockBeastStarUpDetailDataList[i].StarID)
            {
                _index = i;
                break;
            }
        }
        //如果总列表个数小于4，则设置index=0
        if (unlockBeastStarUpDetailDataList.Count < 4)
        {
            _index = 0;
        }
        else if (_index > unlockBeastStarUpDetailDataList.Count-4)
        {
            _index = unlockBeastStarUpDetailDataList.Count - 1;
        }else
        {
            _index = _index == -1 ? 0 : _index;
        }
        List.ForceScroll(_index);
        if (_showFightEffect)
        {
            // Cancelling first keeps repeated SetData calls from queuing duplicate timers.
            CancelInvoke("_UnlockGo");
            Invoke("_UnlockGo", 0.7f);
            //关闭遮罩
            CancelInvoke("_UnlockCover");
            Invoke("_UnlockCover", 1.7f);
        }
    }

    /// <summary>
    /// Switches the saved unlock row to the colored atlas and shader; _unlockGo is set only once
    /// the row with the unlock star ID has been drawn.
    /// </summary>
    void _UnlockGo()
    {
        UISprite bgSprite = _unlockGo.transform.Find("Bg").GetComponent<UISprite>();
        UISprite frameSprite = _unlockGo.transform.Find("Frame").GetComponent<UISprite>();
        UITexture iconSprite = _unlockGo.transform.Find("Icon").GetComponent<UITexture>();
        bgSprite.atlas = atlas;
        frameSprite.atlas = atlas;
        iconSprite.shader = Shader.Find("Unlit/Transparent Colored");
    }

    void _UnlockCover()
    {
        cover.SetActive(false);
    }

    /// <summary>
    /// Called by the drag panel for each row, with dataElement holding a
    /// DominateBeastStarUpDetailData; it fills the title, content, frame, icon, stars and unlock
    /// effect.
    /// </summary>
    private void OnDataCallBack(UIDragPanelOptimise dragPanel,int index, GameObject go, object dataElement)
    {
        DominateBeastStarUpDetailData unlockBeastStarUpDetailData = (DominateBeastStarUpDetailData)dataElement;
        DominateBeastStarUpData starData =
            UIDataMgr.Ins.BeastBusinessData.GetBeastStarData(unlockBeastStarUpDetailData.StarID);
        
        UILabel label = go.transform.Find("Title").GetComponent<UILabel>();
	    label.text = string.Format("{0}{1}[-]", starData.Color, string.Format(UICommon.GetTextName(90096820), unlockBeastStarUpDetailData.Note, starData.Note));

        label = go.transform.Find("Content").GetComponent<UILabel>();
        if (unlockBeastStarUpDetailData.Decribe2 == 0)
        {
            label.text = string.Empty;
        }else
        {
			label.text = string.Format("{0}{1}[-]",UICommon.SuperDeepBrownStr,UICommon.GetTextName(unlockBeastStarUpDetailData.Decribe2));
        }

        UISprite bgSprite = go.transform.Find("Bg").GetComponent<UISprite>();
        UISprite frameSprite = go.transform.Find("Frame").GetComponent<UISprite>();
        UITexture iconSprite = go.transform.Find("Icon").GetComponent<UITexture>();
        int heroTypeValue = starData.Type+1;
        frameSprite.spriteName = UICommon.GetHeroSprNameByRank(heroTypeValue,SystemType.beast);
        iconSprite.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(ViSealedDB<MonsterBasic>.Data(
            ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.GetData(
                unlockBeastStarUpDetailData.BeastID).MonsterID).IconName),
                                                                           ResType.T_UIDynamicTexture);
        iconSprite.mbReleaseResWhenDestroyManualFlag = true;
        // The row is greyed when its star is above the current one, or when it is the row being
        // unlocked, so that _UnlockGo can later switch it to color.
        if (_starID < unlockBeastStarUpDetailData.StarID || (unlockBeastStarUpDetailData.StarID==_unlockStarID))
        {
            bgSprite.atlas = greyAtlas;
            frameSprite.atlas = greyAtlas;
            iconSprite.shader = Shader.Find("Unlit/Transparent Greyed");
        }else
        {
            bgSprite.atlas = atlas;
            frameSprite.atlas = atlas;
            iconSprite.shader = Shader.Find("Unlit/Transparent Colored");
        }
        List<GameObject> starList = UnityAssisstant.GetChildren(go.transform.Find("Stars").gameObject,"Star");
        for(int i=0;i<starList.Count;i++)
        {
            // Star sprites light up to starData.Star; for example, Star 3 with five children
            // lights the first three and gives the rest GetStarName(8).
            bool activeStar = i < starData.Star;

            if (activeStar)
            {
                starList[i].GetComponent<UISprite>().spriteName = UICommon.GetStarName(heroTypeValue);
            }else
            {
                starList[i].GetComponent<UISprite>().spriteName = UICommon.GetStarName(8);
            }
        }
        //播放天由解锁的粒子效果
        GameObject unlockGo = go.transform.Find("Effect_Ui_Flag").gameObject;
        unlockGo.SetActive(false);
        // Only the first row drawn with the unlock star ID is marked, because _unlockStarID is
        // reset to -1 right after.
        if (unlockBeastStarUpDetailData.StarID == _unlockStarID)
        {
            unlockGo.SetActive(true);
            //已执行解锁动作，后续不再执行操作
            _unlockStarID = -1;
            _unlockGo = go;
        }
    }

    void OnClose(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close,
                    150, 1f);
        // The fight effect plays only when the panel was opened for an unlock.
        if (_showFightEffect)
        {
            UICommon.ShowDominateFightEffect();
        }
        gameObject.SetActive(false);
    }
}
