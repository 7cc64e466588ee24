/*
 * Shows a beast's training panel and lets the player train it with diamonds or gold. SetData is
 * the entry point: it looks up the beast's level, training bonuses and level cost data, fills the
 * stat, level and experience labels, and switches between max-level and trainable views. The two
 * click handlers check currency and then material count, and either redirect the player or send a
 * level-up request. LoadIcon rebuilds the material icon from the cached levelData, so OnEnable
 * only draws it once SetData has stored that data.
 */
using UnityEngine;
using System;

public class UIBeastLevUP : MonoBehaviour {
	public UILabel lblMaxHeath; //生命上限
	public UILabel lblPhysicsAttack;//物攻
	public UILabel lblPhysicsDefence;//物防
	public UILabel lblMagicAttack;//法攻
    public UILabel lblMagicDefence;//法防

	public UILabel lblLev;//等级

	public UISlider spExp;//经验条
	public UILabel lblExp;//经验
																										 
    public GameObject goZSPeiYang;//钻石培养
    public GameObject goGoldPeiYang;//金钱培养
    public UILabel lblItemAmount;//精华数量
    public UILabel lblZSNeedAmount;//需要钻石数
    public UILabel lblGoldNeedAmount;//需要金钱数

    public Transform tfItemIconContainer;

    public GameObject goMaxEffect;
    public GameObject goNoMaxEffect;
    public GameObject LeveUpEffect;

    public GameObject goGetItem;
    private GameObject itemGo;
    /// <summary>
    /// Cost and experience data for the beast's current level; set by SetData and read by both
    /// click handlers and LoadIcon, which all do nothing while it is null.
    /// </summary>
    private DominateBeastLevelData levelData;
    /// <summary>
    /// Stat bonuses for the current training level; the click handlers also require this to be
    /// non-null.
    /// </summary>
    private DominateBeastPropertyData baseData;
    private DominateBeastBaseData basicData;
    /// <summary>
    /// Live property record (level, experience, template id) of the beast being shown.
    /// </summary>
    private ReceiveDataDominateBeastProperty Property;


    /// <summary>
    /// Handlers are bound once here; later SetData calls only refresh the labels and icon.
    /// </summary>
    private void Awake()
    {
        UIEventListener.Get(goZSPeiYang).onClick = OnZSPeiYang;
        UIEventListener.Get(goGoldPeiYang).onClick = OnGoldPeiYang;
    }
    /// <summary>
    /// On the first enable levelData is still null, so no icon is built until SetData has run.
    /// </summary>
    private void OnEnable()
    {
        InitItemIcon(); 
    }

    private void OnDisable()
    {
        transform.Find("Effect_UI_wupinbaoji_2").gameObject.SetActive(false);
    }

    /// <summary>
    /// IsFristLoad false means the refresh follows a level-up, so the level-up effect is shown. If
    /// either data lookup returns null, nothing on the panel changes.
    /// </summary>
    public void SetData(DominateBeastBaseData BeastInfo, bool IsFristLoad)
    {
        basicData = BeastInfo;
        Property = UIDataMgr.Ins.BeastBusinessData.GetBeastData(BeastInfo.ID);
        //获取培养等级数据
         baseData = UIDataMgr.Ins.BeastBusinessData.GetBeastPeiYangData(BeastInfo.ID, (int)Property.Level);
         levelData = UIDataMgr.Ins.BeastBusinessData.GetBeastLeveData(BeastInfo.ID, Property.Level.Value);
         if (baseData != null&&levelData!=null)
        {
            lblMaxHeath.text = "+" + baseData.MaxHP;
            lblPhysicsAttack.text = "+" + baseData.PhyAttack;
            lblPhysicsDefence.text = "+" + baseData.PhyDefence;
            lblMagicAttack.text = "+" + baseData.MagAttack;
            lblMagicDefence.text = "+" + baseData.MagDefence;
            lblLev.text = string .Format ( UICommon.GetTextName(94), Property.Level.Value);
            // The cast to float avoids integer division; e.g. Exp 30 and NeedExp 120 give a bar
            // value of 0.25 and the label "30/120".
            spExp.value = (float)Property.Exp.Value / Convert.ToSingle(levelData.NeedExp);
            lblExp.text = Property.Exp.Value.ToString () + "/" + levelData.NeedExp.ToString();
            //判断是否已经达到了满级
            DominateBeastLevelData nextdata = UIDataMgr.Ins.BeastBusinessData.GetNextBeastLevelData(BeastInfo.ID, Property.Level.Value);
            // A null next-level record marks max level; the cost labels and icon are then left as
            // they were.
            if (nextdata == null)
            {//满级
                goMaxEffect.SetActive(true);
                goNoMaxEffect.SetActive(false);
            }
            else
            {//未到满级
                goMaxEffect.SetActive(false);
                goNoMaxEffect.SetActive(true);

                UICommon.SetLabEffectByType(lblZSNeedAmount, LabType.ZuanShi);
                UICommon.SetLabEffectByType(lblGoldNeedAmount, LabType.JinBi);

                //把文字居中
                UICommon.SetFormatCenterPictureText(lblZSNeedAmount.transform.parent.gameObject, levelData.CostDiamond.ToString(), 3, string.Empty);
                UICommon.SetFormatCenterPictureText(lblGoldNeedAmount.transform.parent.gameObject, levelData.NeedGold.ToString(), 3, string.Empty);

                //装载图标
                InitItemIcon();
                // Turning the effect off before turning it on makes it pass from inactive to
                // active on each non-first refresh, even when it was already active.
                LeveUpEffect.SetActive(false);
                if (!IsFristLoad)
                {
                    LeveUpEffect.SetActive(true);
                }
             }
        }
    }

    /// <summary>
    /// 钻石培养
    /// </summary>
    /// <param name="go"></param>
    private void OnZSPeiYang(GameObject go)
    {
        // Both data records must be loaded, so clicks before the first SetData are ignored.
        if (baseData != null && levelData != null)
        {
            // Currency is checked before materials, so a player short of both is sent to recharge
            // rather than to the material source.
            if (Player.LocalPlayer.YuanBao < levelData.CostDiamond)
            {   //元宝不足，无法培养
                SoundManager.Instance.PlayButtonClickSound();
                AllWndInstance.Instance.BeastController.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Recharge);
            }
            else if(Player .LocalPlayer .GetItemCount (levelData .NeedPieceID)<levelData .NeedPiece)
            {//道具不足，前往获取
                SoundManager.Instance.PlayButtonClickSound();
                OnGetItem(null);
            }
            else
            {
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[32], 150, 1);
                // Mode 2 marks a diamond training request; the gold handler sends 1 for the same
                // beast template.
                PlayerClientCellInvoker.DominateBeastLevelUp(Player.LocalPlayer, (int)Property.TemplateID, 2);
            }
        }
    }

    /// <summary>
    /// 金钱培养
    /// </summary>
    /// <param name="go"></param>
    private void OnGoldPeiYang(GameObject go)
    {
        if (baseData != null && levelData != null)
        {
            // Unlike the diamond path, a gold shortage first shows a message box, and only its
            // confirm callback opens the bank window.
            if (Player.LocalPlayer.JinBi < levelData.NeedGold)
            {   //银两不足，无法培养
                SoundManager.Instance.PlayButtonClickSound();
                UICommon.ShowMessageBox(UICommon.GetTextName(90095450), () => {
                    AllWndInstance.Instance.BeastController.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Bank);
                });
            }
            else if (Player.LocalPlayer.GetItemCount(levelData.NeedPieceID) < levelData.NeedPiece)
            {//道具不足，前往获取
                SoundManager.Instance.PlayButtonClickSound();
                OnGetItem(null);
            }
            else
            {
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[25], 150, 1);
                // Mode 1 marks a gold training request.
                PlayerClientCellInvoker.DominateBeastLevelUp(Player.LocalPlayer, (int)Property.TemplateID, 1);
            }
        }
    }

    /// <summary>
    /// 初始化培养材料图标
    /// </summary>
    public void InitItemIcon()
    {
        //如果等级数据为空，证明已经满级
        if (levelData!=null)
        {
            LoadIcon();
        }
    }

    /// <summary>
    /// 装载图标
    /// </summary>
    private void LoadIcon()
    {
        // An existing icon child under the container is passed to the factory when one is found;
        // otherwise null is passed.
        Transform tfP_UIRoleItemIcon = tfItemIconContainer.Find("P_UIRoleItemIcon");
        itemGo = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(levelData.NeedPieceID, 101, 0, string.Empty), Vector3.one * 0.75f, Vector3.zero, tfItemIconContainer, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, tfP_UIRoleItemIcon == null ? null : tfP_UIRoleItemIcon.gameObject, false);
        // The icon's own collider is turned off, so clicks are handled only through goGetItem.
        itemGo.GetComponent<BoxCollider>().enabled = false;
        //如果背包中不存在道具，变灰
        if (Player .LocalPlayer .GetItemCount (levelData .NeedPieceID)<levelData .NeedPiece)
        {
            goGetItem.transform.Find("Background").gameObject.SetActive(true);
            UIItemTempleteFactory.GetIcon(itemGo).atlas = AllWndInstance.Instance.BeastController.UILogic.ItemGreyAtlas;
            UIItemTempleteFactory.SetFrameGrey(itemGo);
            UIItemTempleteFactory.SetDiGrey(itemGo);
            UIEventListener.Get(goGetItem).onClick = OnGetItem;
            // The held count is wrapped in colored markup, then "/" and the required amount, e.g.
            // 3/10.
            lblItemAmount.text = "[ff2424]" + Player.LocalPlayer.GetItemCount(levelData.NeedPieceID) + "[-]/" + levelData.NeedPiece;
        }
        else
        {
            goGetItem.transform.Find("Background").gameObject.SetActive(false);
            UIItemTempleteFactory.GetIcon(itemGo).atlas = AllWndInstance.Instance.BeastController.UILogic.ItemAtlas;
            UIItemTempleteFactory.ResetFrame(itemGo);
            UIItemTempleteFactory.ResetDi(itemGo);
            UIEventListener.Get(goGetItem).onClick = _ItemInfoOnClick;
            lblItemAmount.text = "[87f34b]" + Player.LocalPlayer.GetItemCount(levelData.NeedPieceID) + "[-]/" + levelData.NeedPiece;
        }
    }

    /// <summary>
    /// 获取道具
    /// </summary>
    /// <param name="go"></param>
    private void OnGetItem(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1);
        // Looks up the material's item record by NeedPieceID, so levelData must already be set.
        ItemStruct item = ViSealedDB<ItemStruct>.Data(levelData.NeedPieceID);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData(item, AllWndInstance.Instance.BeastController);
    }

    /// <summary>
    /// 道具的本身点击
    /// </summary>
    /// <param name="go"></param>
    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        UIItemTempleteData m_UIItemTempleteData = itemGo.GetComponent<UIItemTempleteData>();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        // Details come from the icon created by the last LoadIcon, placed relative to the clicked
        // object.
        AllWndInstance.Instance.ItemDataWndInstance.SetData(m_UIItemTempleteData, (go).transform);
    }
}
