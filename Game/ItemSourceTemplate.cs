/*
 * Fills one row of an item-source list from an ItemSourceData entry and forwards clicks on it.
 * SetData stores the chapter ID and elite flag, asks the task window whether that chapter is open,
 * and builds the row's labels from chapter and mission data. OnClick reads only those stored
 * fields, so SetData must run first.
 */
using System;
using UnityEngine;

public class ItemSourceTemplate : MonoBehaviour

{
    public DelItemSourceClicked ItemSourceClicked;

    public UILabel State;

    public UILabel Name;

    public UISprite Star1;

    public UISprite Star2;

    public UISprite Star3;

    public UISprite JianTou;

    private bool bIsElite;

    private bool bIsOpen;

    private int nChapterID;

    public void SetData(ItemSourceData data)
    {
        if (data == null)

        return;
        this.nChapterID = data.ChapterID;
        // Elite only when Level equals "Hard" exactly; any other casing or value is treated as
        // normal.
        this.bIsElite = data.Level.Equals("Hard");
        this.bIsOpen = AllWndInstance.Instance.TaskWndInstance.CanSetItemToTask(data.ChapterID, this.bIsElite);
        string text;
        // Elite rows name the chapter's EliteMission, normal rows its FinalMission, both looked up
        // through the chapter record.
        if (this.bIsElite)

        {
            text = UICommon.GetLocalText(MissionDataManager.Instance.GetData((uint)ChapterDataManager.Instance.GetData((uint)data.ChapterID).EliteMission).NameID);
        }
        else
        {
            text = UICommon.GetLocalText(MissionDataManager.Instance.GetData((uint)ChapterDataManager.Instance.GetData((uint)data.ChapterID).FinalMission).NameID);
        }

        // For StoryID 3, Sequence 2 and mission name text, the label reads "3-2 text".
        this.Name.text = string.Format("{0}-{1} {2}", ChapterDataManager.Instance.GetData((uint)data.ChapterID).StoryID.ToString(), ChapterDataManager.Instance.GetData((uint)data.ChapterID).Sequence, text);
        if (this.bIsOpen)

        {
            this.State.applyGradient = true;
            this.State.text = ViSealedDB<UITextStruct>.Data(20056).Name;
            this.JianTou.enabled = true;
        }
        else
        {
            this.State.applyGradient = false;
            // The bracketed hex prefix is label color markup that turns the text red, so the
            // gradient is switched off first.
            this.State.text = "[ff0000]" + ViSealedDB<UITextStruct>.Data(20057).Name;
            this.JianTou.enabled = false;
            // Closed rows show all stars dark, while open rows leave the star sprites as they
            // were.
            this.SetStar(0);
        }
    }

    private void OnClick()
    {
        // A closed row shows a notice instead of raising the callback.
        if (!this.bIsOpen)

        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string content = ViSealedDB<UITextStruct>.Data(15161).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, content);
        }

        if (this.ItemSourceClicked != null && this.bIsOpen)

        {
            this.ItemSourceClicked(this.nChapterID, this.bIsElite);
        }
    }

    private void SetStar(int starNum)
    {
        // Values outside 0–3 leave the sprites unchanged.
        switch (starNum)
        {
            case 0:
                this.Star1.spriteName = "DarkStar";
                this.Star2.spriteName = "DarkStar";
                this.Star3.spriteName = "DarkStar";
                break;
            case 1:
                this.Star1.spriteName = "LightStar";
                this.Star2.spriteName = "DarkStar";
                this.Star3.spriteName = "DarkStar";
                break;
            case 2:
                this.Star1.spriteName = "LightStar";
                this.Star2.spriteName = "LightStar";
                this.Star3.spriteName = "DarkStar";
                break;
            case 3:
                this.Star1.spriteName = "LightStar";
                this.Star2.spriteName = "LightStar";
                this.Star3.spriteName = "LightStar";
                break;
        }
    }

    public delegate void DelItemSourceClicked(int chapterId, bool bIsElite);
}
