/*
 * Handles NGUI clicks on a UILabel on the same object. For URL links it reads the link under the
 * last touch position, splits it into a type and an id, and passes them to DoUrlClick. For
 * sky-monster links it opens the sky monster window and starts quick matching, unless the team
 * window is already open.
 */
using UnityEngine;

public class OpenLinkOnClick : MonoBehaviour
{
    public LinkType linkType;

    #region 鼠标操作

    void OnClick()
    {
        UILabel lbl = GetComponent<UILabel>();

        if (lbl != null)
        {
            if (linkType == LinkType.URL)
            {
                string url = lbl.GetUrlAtPosition(UICamera.lastWorldPosition);
                if (!string.IsNullOrEmpty(url))
                {
                    // Expects "type,id"; for example, "3,1001" gives type 3 and id 1001. int.Parse
                    // throws if either part is not a number.
                    string[] temp = url.Split(',');
                    EInsertTitleType type = (EInsertTitleType)int.Parse(temp[0]);
                    int id = int.Parse(temp[1]);
                    DoUrlClick(type, id);
                }
            }
            else if(linkType == LinkType.SkyMonster)
            {
                if (AllWndInstance.Instance.SkyMonsterTeamWnd.IsOpen())
                {
                    UICommon.ShowMessage(90112610);
                    return;
                }

                AllWndInstance.Instance.MainWndInstance.Comp._SkyMonsterBtnOnClick(null);
                if (AllWndInstance.Instance.SkyMonsterWnd.IsOpen())
                {
                    AllWndInstance.Instance.SkyMonsterWnd.Comp.QuickMatching();
                }
            }
        }
    }
    #endregion

    #region 点击超链接后跳转界面

    void DoUrlClick(EInsertTitleType type, int id)
    {
        switch (type)
        {
            case EInsertTitleType.eEquip:
                
                break;
        }

    }
    #endregion
}
