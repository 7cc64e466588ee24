/*
 * On Start, finds the OK and Cancel buttons and the label under BuySkillPoint and hooks up the
 * buttons; both buttons just hide this GameObject.
 */
using UnityEngine;

public class UIBuySkillPointComponent : MonoBehaviour
{
    private GameObject _buySkillPointOkBtn = null;
    private GameObject _buySkillPointCancelBtn = null;
    private UILabel _buySkillPointPanelText = null;

    void Start()
    {
        _buySkillPointCancelBtn = this.transform.Find("BuySkillPoint/Cancel").gameObject;
        _buySkillPointOkBtn = this.transform.Find("BuySkillPoint/Ok").gameObject;
        _buySkillPointPanelText = this.transform.Find("BuySkillPoint/Label").GetComponent<UILabel>();

        UIEventListener.Get(_buySkillPointOkBtn).onClick = _Ok;
        UIEventListener.Get(_buySkillPointCancelBtn).onClick = _Cancel;
    }

    /// <summary>
    /// Call this only after Start has run, because the label reference is null until then.
    /// </summary>
    public void setDate(string text)
    {
        _buySkillPointPanelText.text = text;
    }

    private void _Cancel(GameObject go)
    {
        gameObject.SetActive(false);
    }

    private void _Ok(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
