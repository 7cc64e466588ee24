/*
 * Lets the player toggle up to MaxValue decompose categories and shows the total that the data
 * manager computes for the current selection. After confirmation it sends the chosen category
 * codes to InscriptionDecomposeAll. OnClickOK turns the selection array into TypeList, and the
 * confirmation callback sends that list. Any change on the player's InscriptionItemList closes the
 * panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIResolveShowCpt : BaseSubPanelComp
{
    private const int MaxValue = 4;
    public GameObject[] m_Buttons;
    public GameObject[] m_Flags;
    public UILabel[] m_Infos;
    public GameObject m_BtnOK;
    public UILabel m_Value;
    public UILabel m_Title;
    public UILabel m_ValueName;
    public GameObject m_Close;

    private int m_iValue = 0;
    /// <summary>
    /// One slot per button. A value of 0 means unselected; any other value is the code sent to the
    /// server for that slot.
    /// </summary>
    private int[] m_iSelect = new int[MaxValue] ;
    private List<Int8Property> TypeList = new List<Int8Property>();

    private ViAsynCallback<ViReceiveDataNode, object> ReceiveCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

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
        for (int i = 0; i < MaxValue; i++)
        {
            UIEventListener.Get(m_Buttons[i]).onClick = this.OnClickSelect;
            // Stores the button index so the shared OnClickSelect handler knows which slot to
            // toggle.
            UIEventListener.Get(m_Buttons[i]).parameter = i;
            m_Flags[i].SetActive(false);
            // Label text IDs step by 10 per button, so buttons 0 to 3 use the base ID plus 0, 10,
            // 20 and 30.
            m_Infos[i].text = UICommon.GetTextName(90320100 + (i * 10));
        }

        m_ValueName.text = UICommon.GetTextName(90320140);
        m_Title.text = UICommon.GetTextName(90320090);

        UIEventListener.Get(m_BtnOK).onClick = this.OnClickOK;
        UIEventListener.Get(m_Close).onClick = this.OnClickClose;

        m_Value.text = "0";

        GameObject ShowerObj = this.transform.FindChild("Shader").gameObject;
        UIEventListener.Get(ShowerObj).onClick = this.OnClickClose;
    }

    public override void AddEventListener()
    {
        // Attached here and ended in RemoveEventListener through the same ReceiveCallBack handle.
        Player.LocalPlayer.Property.InscriptionItemList.CallbackList.Attach(ReceiveCallBack, _ReceiveCallBack);
    }

    public override void RemoveEventListener()
    {
        ReceiveCallBack.End();
    }

    public void OnClickSelect(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        int icount = int.Parse(UIEventListener.Get(go).parameter.ToString());
        // Toggles the slot. An unselected slot gets icount + MaxValue - 1, so buttons 0 to 3 store
        // 3, 4, 5 and 6, and a selected slot goes back to 0. Because the codes start at 3, a
        // selected slot never holds 0.
        m_iSelect[icount] = m_iSelect[icount] == 0 ? (icount + MaxValue-1) : 0;

        m_Flags[icount].SetActive(!(m_iSelect[icount] == 0));

        // The total is recomputed from the whole array after every toggle, not adjusted by the
        // single change.
        m_iValue = UIDataMgr.Ins.NameplateDataMng.CalcResolveItem(m_iSelect);
        m_Value.text = m_iValue.ToString();
    }


    public void OnClickOK(GameObject go)
    {
        // TypeList is rebuilt on every OK press, so _OnOKCallBack sends the selection as it stood
        // at the latest OK.
        TypeList.Clear();
        for (int i = 0; i < MaxValue; i++)
        {
            if (m_iSelect[i] != 0)
            {
                Int8Property tempType = new Int8Property();
                // The codes 3 to 6 fit in an sbyte.
                tempType.Value = (sbyte)m_iSelect[i];
                TypeList.Add(tempType);
            }
        }

        // There are three outcomes: no selection shows notice 90320360, a selection with a total
        // of 0 shows notice 90320370, and otherwise a confirmation tip shows the total.
        if (TypeList.Count > 0)
        {
            if (m_iValue > 0)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP);

                CommonTipStruct mData = new CommonTipStruct();
                mData.OnOk = this._OnOKCallBack;
                mData.Content = string.Format(UICommon.GetTextName(90320320), m_iValue);
                AllWndInstance.Instance.ComTipIns.SetData(mData);

            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(90320370));
            }
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(90320360));
        }

    }
    private void _OnOKCallBack()
    {
        // Runs from the confirmation tip's OnOk with TypeList as built by the latest OnClickOK.
        PlayerClientCellInvoker.InscriptionDecomposeAll(Player.LocalPlayer, TypeList);
    }

    public void OnClickClose(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        this._GetController().GetParent().Back();
    }

    private void _ReceiveCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Any change on InscriptionItemList closes the panel, whatever the node holds.
        this.OnClickClose(null);
            
    }

}
