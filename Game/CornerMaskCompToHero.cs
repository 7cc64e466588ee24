/*
 * Adds an extra ChangGo object to the corner marker. When the manager's data asks for both marks,
 * ChangGo or the plain target is shown alongside the base result, chosen by SecondType.
 */
using UnityEngine;

public class CornerMaskCompToHero : CornerMaskComp
{
    public GameObject ChangGo;

    public override void SetTargetActive()
    {
        if (ChangGo != null)
            ChangGo.SetActive(false);

        // The base call hides everything, including ChangGo through the HideAll override, and
        // fills the _maskData that the checks below depend on.
        base.SetTargetActive();

        if (_maskData.isShowBoth)
        {
            if (_maskData.SecondType == EcornerType.eNormal)
            {
                if (target != null)
                {
                    target.SetActive(true);
                    UnityAssisstant.GetChild(target,"Label").GetComponent<UILabel>().text = UICommon.GetTextName(15656);
                }
            }
            else if(_maskData.SecondType == EcornerType.eCanChange)
            {
                if (ChangGo != null)
                {
                    ChangGo.SetActive(true);
                    UnityAssisstant.GetChild(ChangGo, "Label").GetComponent<UILabel>().text = UICommon.GetTextName(15655);
                }
            }
        }
    }

    protected override void HideAll()
    {
        base.HideAll();
        if (ChangGo != null)
        {
            ChangGo.SetActive(false);
        }
    }
}
