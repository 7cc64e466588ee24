/*
 * Holds the widget references for one pass-level reward row, which ExpeditionPassLevelRewardComp
 * fills in its per-row refresh callback.
 */
using UnityEngine;

public class ExpeditionPassLevelTemplateView : MonoBehaviour
{
    public UILabel LblLevel;
    public UITable BoxRewardTable;
    public UILabel LblBoxDesc;
    public UILabel LblBoxRewardValue;
    public UISprite BoxRewardTypeIcon;
    public UITable UpLevelRewardTable;
    public UILabel LblLevelRewardDesc;
    public UILabel LblLevelRewardValue;
    public UISprite UpLevelRewardTypeIcon;
    public UISprite StateIcon;
    public GameObject SelectStateContainer;
}
