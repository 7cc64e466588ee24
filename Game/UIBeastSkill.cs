/*
 * Skill panel for a single beast. SetData looks up the owned beast's data and current star tier,
 * then shows the skill icon, the name, two skill descriptions and the level label. Each
 * description is prefixed with the star tier that unlocks it, and it is brown once the beast's
 * star level reaches that tier, grey otherwise or when the beast is not owned. The settings button
 * opens the main window's summon flow, and the TianYou button shows and fills the rank popup for
 * this beast.
 */
using UnityEngine;

/// <summary>
/// 天由技能
/// </summary>
public class UIBeastSkill:MonoBehaviour
{
    public UISprite spSkill;
    public UILabel lblSkillName;
    public UILabel lblSkillRemark;
    public UILabel lblSkillRemark2;
    public GameObject goSetting;
    public UILabel lblSkillLev;
    public GameObject goTianYou;
    public UIBeastRankInfo scriptRank;
    public ViewController BeastController;
    
    private ReceiveDataDominateBeastProperty property;
    private DominateBeastStarUpData CurrentStarData;
    private DominateBeastStarUpDetailData curStarLevelData;
    
    /// <summary>
    /// 怪兽ID
    /// </summary>
    private int BeastID;
    
    void Awake()
    {
        UIEventListener.Get(goSetting).onClick = OnSetting;
        UIEventListener.Get(goTianYou).onClick = OnTianYou;
    }

    void OnEnable()
    {
    }

    public void SetData(int ID, ViewController Controller)
    {
        BeastController = Controller;
        
        BeastID = ID;
        property = UIDataMgr.Ins.BeastBusinessData.GetBeastData(ID);
        
        // CurrentStarData is cleared when the property is null, so the skill lookup falls back
        // to type 1 for a beast that is not owned.
        if(property != null)
            CurrentStarData = UIDataMgr.Ins.BeastBusinessData.GetBeastStarData(property.StarLevel.Value);
        else
            CurrentStarData = null;
        
        DominateBeastBaseData beastData = UIDataMgr.Ins.BeastBusinessData.GetBeastBasicData(ID);
        // Type 1 is used when there is no star data; otherwise the skill is looked up with the
        // current star tier's Type.
        DominateBeastSkillData skillData = UIDataMgr.Ins.BeastBusinessData.GetBeastSkill(ID, 
            CurrentStarData == null ? 1 : CurrentStarData.Type);
        
        spSkill.spriteName = skillData.Icon;
        lblSkillName.text = skillData.Note;
        string GreyStr;
        // Compares the owned star level with UnlockSkill; for example, star level 3 against
        // UnlockSkill 5 stays grey, and 5 or more turns brown.
        if(property != null)
        {
            if (property.StarLevel.Value >= beastData.UnlockSkill)
            {
                GreyStr = UICommon.BrownStr;
            }
            else
            {
                GreyStr = UICommon.GreyStr;
            }
        }
        else
        {
            GreyStr = UICommon.GreyStr;
        }
        // The prefix uses the Color and Note of the star entry whose ID equals the unlock value.
        DominateBeastStarUpData star = UIDataMgr.Ins.BeastBusinessData.GetBeastStarData(beastData.UnlockSkill);
        lblSkillRemark.text = string.Format("{0}{1}：[-]",star.Color, star.Note) + 
            string.Format("{0}{1}[-]", GreyStr, 
                (string.Format(UICommon.GetTextName(skillData.Describe))));
        
        if(property != null)
        {
            if (property.StarLevel.Value >= beastData.UnlockSkill2)
            {
                GreyStr = UICommon.BrownStr;
            }
            else
            {
                GreyStr = UICommon.GreyStr;
            }
        }
        else
        {
            GreyStr = UICommon.GreyStr;
        }
        star = UIDataMgr.Ins.BeastBusinessData.GetBeastStarData(beastData.UnlockSkill2);
        lblSkillRemark2.text = string.Format("{0}{1}：[-]",star.Color, star.Note) + 
            string.Format("{0}{1}[-]", GreyStr, 
                (string.Format(UICommon.GetTextName(skillData.Describe2))));
        
        // An unowned beast shows fixed text in the level slot instead of a star tier's Note.
        if(property == null)
        {
            lblSkillLev.text = string.Format(UICommon.GetTextName(90096290), UICommon.GetTextName(90096720));
        }
        else
        {
            lblSkillLev.text = string.Format(UICommon.GetTextName(90096290), CurrentStarData.Note);            
        }
    }
    
    void OnSetting(GameObject go)
    {
        //打开选择守护兽界面
        SoundManager.Instance.PlayButtonClickSound();
        AllWndInstance.Instance.BeastController.UILogic.OnZhaoHuan(null);
    }
    
    void OnTianYou(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The popup is activated before Init, so its Awake has set its depth and handlers before
        // the labels are filled.
        scriptRank.gameObject.SetActive(true);
        scriptRank.Init(BeastID);
    }
}
