/*
 * Two icon actions for the collapse/expand button. One mirrors the "Icon" child horizontally while
 * lessMore is true. The other shows "IconLeft" and hides "IconRight" while lessMore is true, and
 * the reverse otherwise.
 */
using UnityEngine;

public class LMBA_RotateTexture : ILessMoreButtonAction
{

    #region ILessMoreButtonAction 成员

    public void OnClick(GameObject go, bool lessMore)
    {
        if (lessMore)
        {
            // An x scale of -1 mirrors the icon, and Vector3.one restores it.
            go.transform.Find("Icon").localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            go.transform.Find("Icon").localScale = Vector3.one;
        }
    }

    #endregion
}

public class LMBA_ShowHideTexture : ILessMoreButtonAction
{

    #region ILessMoreButtonAction 成员

    public void OnClick(GameObject go, bool lessMore)
    {
        go.transform.Find("IconLeft").gameObject.SetActive(lessMore);
        go.transform.Find("IconRight").gameObject.SetActive(!lessMore);
    }

    #endregion
}
