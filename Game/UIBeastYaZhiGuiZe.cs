/*
 * Popup that shows a looked-up remark text and hides its own object when either the close button
 * or the shader object is clicked.
 */
using System;
using UnityEngine;

public class UIBeastYaZhiGuiZe : MonoBehaviour
{
    public UILabel lblRemark;
    public GameObject goClose;
    public GameObject shader;

    void Awake()
    {
        UIEventListener.Get(goClose).onClick = OnClose;
        UIEventListener.Get(shader).onClick = OnClose;
    }

    private void OnClose(GameObject go)
    {
        this.gameObject.SetActive(false);
    }

    public void SetData()
    {
        // Sets this panel ten depth levels above the beast controller's parent panel so it draws
        // over that window.
        transform.GetComponent<UIPanel>().depth = AllWndInstance.Instance.BeastController.UILogic.transform.parent.GetComponent<UIPanel>().depth + 10;
        // Turns each literal backslash-n pair in the looked-up text into a real line break.
        lblRemark.text = UICommon.GetTextName(90095040).Replace(@"\n","\n");
    }
}
