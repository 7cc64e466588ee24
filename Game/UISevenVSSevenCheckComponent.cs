/*
 * Info panel that fills each "Group" child of go from a list of SevenBattleRankDetail. Group i
 * shows the fight power and hero icons and names from list[i]. Groups past the end of the list
 * show fight power 0 and hide all members. A label shows player name, level and server from
 * GlobalPlayerRank. The public go and goInfo must be assigned before AddReference, which also
 * loads a top title whose back button calls Back on the parent controller.
 */
using System;
using System.Collections.Generic;
using HayUtil;
using UnityEngine;

public class UISevenVSSevenCheckComponent : BaseSubPanelComp
{
    public GameObject go;
    public UILabel goInfo;

    List<GameObject> _groupList = new List<GameObject>();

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
        base.AddReference();

        UICommon.LoadTopTitle(this, ETopType.E_None, "ChaKanXinXiZi", _BackBtnOnClick);

        // The groups are collected once here, and SetData only walks this cached list, so list
        // entries beyond the group count are never shown.
        _groupList = UnityAssisstant.GetChildren(go, "Group");
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1f);
        _GetController().GetParent().Back();
    }

    public void SetData(GlobalPlayerRank info, List<SevenBattleRankDetail> list)
    {
        for (int i = 0; i < _groupList.Count; i++)
        {
            UISprite force = _groupList[i].transform.Find("Force").GetComponent<UISprite>();
            UILabel forceValue = _groupList[i].transform.Find("ForceValue").GetComponent<UILabel>();
            List<GameObject> memberList = UnityAssisstant.GetChildren(_groupList[i].transform.Find("Info").gameObject, "Member");
            if (i < list.Count)
            {
                forceValue.text = UICommon.GetFightValueStr(list[i].FightPower, UICommon.ValType.Image);
                for (int j = 0; j < memberList.Count; j++)
                {
                    // Member slots past HeroList's length are hidden. A hero id that has no
                    // ViSealedDB entry also hides its slot and logs an error.
                    if (j < list[i].HeroList.Count)
                    {
                        var hero = ViSealedDB<HeroStruct>.Data(list[i].HeroList[j]);

                        if (hero != null)
                        {
                            memberList[j].SetActive(true);
                            // Every "S_" in the hero's Icon name is replaced with "L_" to pick the
                            // member sprite.
                            memberList[j].GetComponent<UISprite>().spriteName = hero.Icon.Replace("S_", "L_");
                            UILabel memberLabel = memberList[j].transform.Find("Label").GetComponent<UILabel>();
                            memberLabel.text = UICommon.GetTextName(hero.NameID);
                            // The label background follows the text length. Example: a label 80
                            // wide gets a sprite 90 wide.
                            memberLabel.transform.Find("Sprite").GetComponent<UISprite>().width = memberLabel.width + 10;
                        }
                        else
                        {
                            memberList[j].SetActive(false);
                            HayUtil.Debug.LogError("无对应英雄id：" + list[i].HeroList[j]);
                        }
                    }
                    else
                    {
                        memberList[j].SetActive(false);
                    }
                }
            }
            else
            {
                forceValue.text = UICommon.GetFightValueStr(0, UICommon.ValType.Image);
                for (int j = 0; j < memberList.Count; j++)
                {
                    memberList[j].SetActive(false);
                }
            }

            // Places the icon and the value around the group's centre. Example: value width 60 and
            // icon width 40 put the icon at x = -30 and the value at x = 20; odd widths truncate
            // under integer division.
            force.transform.localPosition = new Vector3(-forceValue.width / 2, force.transform.localPosition.y, 0);
            forceValue.transform.localPosition = new Vector3(force.width / 2, forceValue.transform.localPosition.y, 0);
        }

        // Text 77201 receives one string made of the name, the level formatted with text 94, and
        // the server name, each separated by two spaces.
        goInfo.text = string.Format(_GetTextName(77201), info.Info.Info.PlayerName + "  " + string.Format(_GetTextName(94), info.Info.Info.Level) + "  " + info.Info.ServerName);
        // The background sprite is kept 44 wider than the label so it tracks the combined text
        // length.
        goInfo.transform.Find("Sprite").GetComponent<UISprite>().width = goInfo.width + 44;
    }
}
