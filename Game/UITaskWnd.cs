/*
 * Window controller that finds or attaches a UITaskComponent on the root's "Anchors" child and
 * registers it as a sub-panel. It passes BuyChallengeNumOver and SaoDang results on to that
 * component, and reads a chapter's battle-drop item IDs from reward record 0.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using UnityEngine;

public class UITaskWnd : ViewController
{
    UITaskComponent _comp;

    public UITaskWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName) { }

    public UITaskComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // Reuses a component already on "Anchors" and adds one only when none is found, so a
        // prefab that carries it keeps its configured instance.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITaskComponent>();

        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITaskComponent>();
        }

        AddSubPanel(_comp);
    }

    public void BuyChallengeNumOver()
    {
        // Calls that arrive before AddReference has bound _comp are dropped rather than throwing.
        if (_comp != null)
        {
            _comp.BuyChallengeNumOver();
        }
    }

    public void SaoDangOver(int challengeNum)
    {
        if (_comp != null)
        {
            _comp.SetSaoDangInfo(challengeNum);
        }
    }

    // 判断该关卡是否可以装配物品到任务栏
    public bool CanSetItemToTask(int chapterId, bool isElite)
    {
        return false;
    }

    // 获得关卡的战斗掉落
    public List<int> GetTaskItems(int chapterId, bool isElite)
    {
        List<int> itemID = new List<int>();

        // Scans the reward list for the entry whose ID equals the chosen mission's BattleDrop.
        // isElite picks EliteMission over FinalMission, and that mission ID is the same on every
        // pass.
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {
            int missionId = 0;

            if (isElite)
            {
                missionId = ChapterDataManager.Instance.GetData((uint)chapterId).EliteMission;
            }
            else
            {
                missionId = ChapterDataManager.Instance.GetData((uint)chapterId).FinalMission;
            }

            if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].ID == MissionDataManager.Instance.GetData((uint)missionId).BattleDrop)
            {
                int count = 0;

                // At most four IDs are returned: an entry with 6 items yields its first 4, and one
                // with 2 yields both.
                if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items.Count > 4)
                {
                    count = 4;
                }
                else
                {
                    count = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items.Count;
                }

                for (int j = 0; j < count; j++)
                {
                    itemID.Add(ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items[j].ID);
                }

                // Only the first match counts; when no entry matches, the list comes back empty.
                break;
            }
        }

        return itemID;
    }
}
