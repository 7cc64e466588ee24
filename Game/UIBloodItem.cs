/*
 * Shows one fate entry for a hero: its required heroes as item icons, its attribute bonus text
 * and, when every required hero is owned and the fate is not yet active, a button that asks the
 * server to activate it. Initial builds everything and must run first. It calls AddHeroImg, whose
 * result in m_bEnoughHero picks one of three layouts, and then SetFateValue. Clicking activate
 * stores Fix as the owning UIBloodNewComponent's refresh callback, so on that panel's next hero
 * property update Fix rereads the hero's fate bit flags and runs Initial again. Grey and colour
 * atlas swaps come from the UIBloodNewComponent singleton.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIBloodItem : MonoBehaviour
{
    /// <summary>
    /// Parent slots for the required-hero icons; slot i, mFiveElement[i] and mFiveJob[i] all belong
    /// to the i-th id from GetHeroIDs, so each array needs at least as many entries as the fate has
    /// required heroes.
    /// </summary>
    public GameObject[] m_pFiveHero;
    public GameObject m_pBtnActive;
    public GameObject m_pImgActive;

    public UILabel m_pLblName;
    public UILabel m_pLblNeedHero;

    public UISprite m_pImgBg;

    public UISprite[] mFiveElement;
    public UISprite[] mFiveJob;

    private NewFateData m_pFateData;

    /// <summary>
    /// Icon objects per slot. The array is allocated on the first AddHeroImg call with that call's
    /// length and kept for later calls, so each slot's icon is built once and afterwards only
    /// re-greyed and re-wired.
    /// </summary>
    private GameObject[] m_pHeros;

    /// <summary>
    /// True only when the last AddHeroImg found every required hero in the owned list; it stays
    /// true for an empty requirement list.
    /// </summary>
    private bool m_bEnoughHero = true;

    private int m_iHeroID = -1;

    public int m_iFateIndex = -1;

    /// <summary>
    /// Seconds left in the activate-click cooldown; -1 or any value at or below zero means a click
    /// is accepted. Update counts it down.
    /// </summary>
    private float m_fClickActiveFlag = -1;

    public NewFateData _FateData { get { return m_pFateData; } }

    public void Initial(NewFateData data, int heroID, bool bActive)
    {
        m_fClickActiveFlag = -1;
        m_pFateData = data;
        m_iHeroID = heroID;

        if (null != m_pImgActive)
            m_pImgActive.SetActive(bActive);

        List<ReHero> heroOwnList = UIDataMgr.Ins.HeroDataMgr.HeroInfoList;

        // AddHeroImg has to run before the branch below, because it sets m_bEnoughHero.
        AddHeroImg(data.GetHeroIDs(), heroOwnList);

        // Des holds a numeric text id, as Name does in SetFateValue; int.Parse throws if either is
        // not a number.
        string strText = UICommon.GetTextName(int.Parse(data.Des));
        m_pLblNeedHero.text = string.Format(strText, _FateData._NeddHeroNames_Color);

        // bActive ? 已激活
        if (bActive)
        {
            ColorOrGray_Bg(m_pImgBg, true);
            m_pLblNeedHero.gameObject.SetActive(true);            
            m_pBtnActive.SetActive(false);
        }
        else if (m_bEnoughHero)
        {
            m_pLblNeedHero.gameObject.SetActive(false);            
            m_pBtnActive.SetActive(true);
            UIEventListener.Get(m_pBtnActive).onClick = ActiveHeroFate;

            ColorOrGray_Bg(m_pImgBg, true);
        }
        else
        {
            // Some required hero is missing: show the requirement text and grey the background.
            m_pLblNeedHero.gameObject.SetActive(true);
            m_pBtnActive.SetActive(false);

            ColorOrGray_Bg(m_pImgBg, false);
        }

        SetFateValue();
    }

    public void Fix()
    {
        // Bit _Index of FateFlag marks that fate as active. For example, with _Index 2 and
        // FateFlag 5 (binary 101), 1 << 2 is 4 and 4 & 5 is 4, so the entry is redrawn as active.
        // _Index is the order assigned in UIBloodNewComponent.AddItem.
        int fateFlag = (int)Player.LocalPlayer.GetHero(m_iHeroID).FateFlag;        
        Initial(m_pFateData, m_iHeroID, (0 != ((0x1 << m_pFateData._Index) & fateFlag)));
    }

    private void AddHeroImg(int[] heroNeedIds, List<ReHero> heroOwnList)
    {
        if (m_pHeros == null)
        {
            m_pHeros = new GameObject[heroNeedIds.Length];
        }

        m_bEnoughHero = true;

        for (int i = 0; i < heroNeedIds.Length; i++)
        {
            // 是否具有英雄
            bool enoughHero = false;
            for (int j = 0; j < heroOwnList.Count; j++)
            {
                if (heroOwnList[j].ID == heroNeedIds[i])
                {
                    enoughHero = true;
                    break;
                }
            }

            // Icons are built only for empty slots; on a repeat Initial the existing icon is kept
            // and only the greying and listener below are applied again.
            if (null == m_pHeros[i])
            {
                string lv = string.Empty;
                int hufuLv = 0, starLv = 0;
                if (enoughHero)
                {
                    // A second scan over the owned list fetches that hero's level, star count and
                    // rank for the icon, plus its element and class sprites.
                    for (int j = 0; j < heroOwnList.Count; j++)
                    {
                        if (heroOwnList[j].ID == heroNeedIds[i])
                        {
                            ReHero owner = heroOwnList[j];
                            lv = owner.CurLevel.ToString();
                            starLv = owner.StarUpData.StarNum;
                            hufuLv = owner.StarUpData.Rank;

                            mFiveElement[i].spriteName = UICommon.GetHeroElementSpr(owner.Hero.ElementType);
                            mFiveJob[i].spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)owner.Hero.DefinitionType);

                            break;
                        }
                    }
                }

                m_pFiveHero[i].gameObject.SetActive(true);

                // Owned heroes get a label of "Lv." plus their level; missing ones keep rank and
                // stars at 0 and get no level text.
                if (enoughHero)
                {
                    m_pHeros[i] = UIItemTempleteFactory.CreateItemTemplete(
                                UICommon.GetConsumeItems(heroNeedIds[i], ItemEnumeration.ConsumeItemTypeEnum.CIT_Normal), 
                                Vector3.one *0.62f, 
                                new Vector3(0, 0, 0), 
                                m_pFiveHero[i].transform,
                                hufuLv,
                                starLv,
                                false, "", "", "Lv."+lv.ToString(), "");
                }
                else
                {
                    ColorOrGray(mFiveElement[i], enoughHero);
                    ColorOrGray(mFiveJob[i], enoughHero);

                    m_pHeros[i] = UIItemTempleteFactory.CreateItemTemplete(
                        UICommon.GetConsumeItems(heroNeedIds[i], ItemEnumeration.ConsumeItemTypeEnum.CIT_Normal),
                        Vector3.one *0.62f,
                        new Vector3(0, 0, 0),
                        m_pFiveHero[i].transform, hufuLv, starLv);
                }
            }

            // A missing hero greys every sprite in its icon through the grey atlas and every
            // texture through a greyed shader. It also clears m_bEnoughHero, so Initial hides the
            // activate button.
            if (!enoughHero)
            {
                UISprite[] tmpSpts = m_pHeros[i].GetComponentsInChildren<UISprite>();
                for (int j = 0; j < tmpSpts.Length; j++)
                {
                    ColorOrGray(tmpSpts[j], enoughHero);
                }

                UITexture[] tmpTures = m_pHeros[i].GetComponentsInChildren<UITexture>();
                for (int j = 0; j < tmpTures.Length; j++)
                {
                    tmpTures[j].shader = Shader.Find("Unlit/Transparent Greyed");
                }

                m_bEnoughHero = false;
            }

            // The icon is named after the hero id because OnClickZhuanJiBtn parses the id back
            // from go.name.
            UIEventListener.Get(m_pHeros[i]).onClick = OnClickZhuanJiBtn;
            m_pHeros[i].name = heroNeedIds[i].ToString();
        }   
    }

    /// <summary>
    /// Switches the sprite between the grey and normal atlas held by UIBloodNewComponent; that
    /// singleton must already be set by its Start, and its getters load each atlas on first use.
    /// </summary>
    private void ColorOrGray(UISprite sprite, bool bColor)
    {
        if (false == bColor)
        {
            sprite.atlas = UIBloodNewComponent._Instance._greyAtlas;
        }
        else
        {
            sprite.atlas = UIBloodNewComponent._Instance._normalAtlas;
        }
    }

    private void ColorOrGray_Bg(UISprite texture, bool bColor)
    {
        if (!bColor)
        {
            texture.atlas = UIBloodNewComponent._Instance._greyAtlas;
        }
        else
        {
            texture.atlas = UIBloodNewComponent._Instance._normalAtlas;
        }
    }
    
    private void ActiveHeroFate(GameObject go)
    {   
        // The click sound plays even when the cooldown then ignores the click.
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[40]);

        // 当前已经点击过了
        if (m_fClickActiveFlag > 0)
            return;
        // Further clicks are ignored for 1.5 seconds so one activation request is not sent twice.
        m_fClickActiveFlag = 1.5f;

        // Fix is registered before the request is sent; the panel calls it once on the next hero
        // property update and then drops it.
        UIBloodNewComponent._Instance.SetClickItemCallback(Fix);

        PlayerClientCellInvoker.ActiveHeroFate(Player.LocalPlayer, m_iHeroID, (sbyte)m_pFateData._Index);
    }

    private void OnClickZhuanJiBtn(GameObject go)
    {
        // go.name holds the hero id written in AddHeroImg; if that hero is not owned, the loop
        // finds no match and nothing opens.
        int tmpID = int.Parse(go.name);
        List<ReHero> heroOwnList = UIDataMgr.Ins.HeroDataMgr.HeroInfoList;
        for (int i = 0; i < heroOwnList.Count; i++)
        {
            if (heroOwnList[i].Hero.ID == tmpID)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroZhuanJi);
                AllWndInstance.Instance.HeroZhuanJiIns.Comp.SetData(heroOwnList[i]);
                break;
            }
        }  
    }

    private void SetFateValue()
    {
        HeroProperty hero = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty((ulong)m_iHeroID);

        string strName = m_pFateData.Name;
        KeyValuePair<string, List<object>>[] fateAttributes = m_pFateData._AddAttributes;
        StringBuilder str_add_suffix = new StringBuilder();

        // Builds "name : bonuses" with the bonuses wrapped in a colour tag that the trailing [-]
        // closes.
        str_add_suffix.Append(UICommon.GetTextName(int.Parse(m_pFateData.Name)));
        str_add_suffix.Append(" : [87f34b]");
        foreach (var item in fateAttributes)
        {
            PropertyIndex index = UICommon.GetPropertyIndexByAttriName(item.Key);
            string attName = UICommon.GetAttriNameByPropertyIndex(index);            
            string strTemp = string.Empty;
            // Each attribute's value list holds the amount at [0], a type string at [1] and, for
            // the other type, a text id at [2]. For the value type the amount is scaled down, so
            // 150 with a multiple of 100 gives 1.5, which the property's suffix format renders
            // after the attribute name.
            if ((string)item.Value[1] == NewFateData.m_sTYPE_VALUE)
            {
                float value = (int)item.Value[0] / (float)UICommon.GetAttriMultipleByPropertyIndex(index);
                string strSuffix = UICommon.GetAttriSuffixByPropertyIndex(index);

                strTemp = string.Format(strSuffix, value);
                str_add_suffix.Append(attName);
                str_add_suffix.Append(" ");
            }
            else
            {
                // The other type shows the text from Value[2] followed by the amount as a
                // percentage, with no attribute name.
                strTemp = string.Format("{0}+ {1}%", UICommon.GetTextName((int)item.Value[2]), (int)item.Value[0]);
            }           
            str_add_suffix.Append(strTemp);
            str_add_suffix.Append(" ");
        }

        // Trim drops the space left after the last attribute before the colour tag is closed.
        m_pLblName.text = str_add_suffix.ToString().Trim() + "[-]";
    }

    void Update()
    {
        if (m_fClickActiveFlag > 0)
            m_fClickActiveFlag -= Time.deltaTime;
    }
}
