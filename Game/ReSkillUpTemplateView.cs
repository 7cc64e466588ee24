/*
 * Holds the inspector references for one skill row; RefreshSpecifyView fills them with the icon,
 * name, level, cost, button atlases, unlock hint and level-up effect.
 */
using UnityEngine;

public class ReSkillUpTemplateView : MonoBehaviour {
    public UISprite BackGround;
    public GameObject BtnAdd;
    public UISprite BtnAddBg;
    public UISprite SkillBorder;
    public UISprite SkillIcon;
    public GameObject BtnSkill;
    public UILabel LblName;
    public UILabel LblLvl;
    public UILabel LblUnlockPrompt;
    public UILabel LblCostValue;
    public UISprite CostIcon;
    public GameObject Effect_UI_SkillUp;
}
