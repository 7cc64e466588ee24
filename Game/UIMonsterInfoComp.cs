/*
 * Fills a boss info panel with the boss name, the section titles, and two lists of skill and
 * weakness entries. Each list comes from a "titleId,contentId" string whose texts are split on
 * '|'. Entries are stacked downward by height on pooled labels cloned from a template. The pool
 * persists between calls: labels are hidden first, then reused or added as needed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class UIMonsterInfoComp : MonoBehaviour
{
    GameObject infoPanel;
    /// <summary>
    /// Pool of entry labels; it only grows, and each Init hides all of them before showing those it
    /// needs.
    /// </summary>
    List<UILabel> _infoContents = new List<UILabel>();
    void Awake()
    {
        infoPanel = gameObject;
        // The back button and the shade child both just hide the panel.
        UIEventListener.Get(infoPanel.transform.Find("BackBtn").gameObject).onClick = InfoPanelCloseBtnOnClick;
        UIEventListener.Get(infoPanel.transform.Find("Shader").gameObject).onClick = InfoPanelCloseBtnOnClick;
    }

    void Start()
    {

    }

    public void ShowInfoPanel(int bossID,string BossSkill,string BossWeakness)
    {
        gameObject.SetActive(true);
        infoPanel = gameObject;
        Init(bossID, BossSkill, BossWeakness);
    }

    void InfoPanelCloseBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();

        infoPanel.SetActive(false);
    }

    void Init(int bossID,string BossSkill,string BossWeakness)
    {
        MonsterBasic _monsterBasic = ViSealedDB<MonsterBasic>.GetData(bossID);
        if (_monsterBasic == null)
            return;
        infoPanel.transform.Find("Title/Label").GetComponent<UILabel>().text = _monsterBasic._Name;

        var _labels = UnityAssisstant.GetChildren(infoPanel.transform.Find("ContentPanel").gameObject,"Title");
        for (int i = 0; i < _labels.Count; i++)
        {
            // Title texts use consecutive ids, so the first Title child gets 77074 and the second
            // gets 77075.
            _labels[i].GetComponent<UILabel>().text = UICommon.GetTextName(77074 + i);
        }
        for (int i = 0; i < _infoContents.Count; i++)
        {
            _infoContents[i].gameObject.SetActive(false);
        }
        // The entry count comes from the '|'-separated titles, while the text comes from the
        // matching index of the '|'-separated contents.
        string[] skills = BossSkill.Split(',');
        string[] skillTitles = UICommon.GetTextName(Convert.ToInt32(skills[0])).Split('|');
        string[] skillContents = UICommon.GetTextName(Convert.ToInt32(skills[1])).Split('|');

        GameObject go = infoPanel.transform.Find("ContentPanel/Content").gameObject;
        // h is the running y position, starting at the template's y and moving down with each
        // entry.
        float h = go.transform.localPosition.y;
        for (int i = 0; i < skillTitles.Length; i++)
        {
            if (i >= _infoContents.Count)
            {
                // The template is cloned with its parent, rotation, scale and position only when
                // the pool has too few labels.
                GameObject newGo = GameObject.Instantiate(go) as GameObject;
                newGo.transform.parent = go.transform.parent;
                newGo.transform.localRotation = go.transform.localRotation;
                newGo.transform.localScale = go.transform.localScale;
                newGo.transform.localPosition = go.transform.localPosition;
                _infoContents.Add(newGo.GetComponent<UILabel>());
            }
            _infoContents[i].text = skillContents[i];
            _infoContents[i].gameObject.SetActive(true);
            // Entry 0 keeps its current position; later entries are placed at the running h.
            if (i != 0)
            {
                _infoContents[i].transform.localPosition = new Vector3(_infoContents[i].transform.localPosition.x, h, 0);
            }
            // Step is 30 plus the label's extra height beyond one line, e.g. height 24 and
            // fontSize 24 give 30, and a two-line height of 54 gives 60.
            h -= (30 + _infoContents[i].height - _infoContents[i].fontSize);
        }
        h -= 10;
        // The second section title sits 10 below the skill list, then 34 more is left for the
        // title itself before the weakness entries.
        _labels[1].transform.localPosition = new Vector3(_labels[1].transform.localPosition.x, h, 0);
        h -= 34;

        string[] weakness = BossWeakness.Split(',');
        string[] WeaknessTitles = UICommon.GetTextName(Convert.ToInt32(weakness[0])).Split('|');
        string[] WeaknessContents = UICommon.GetTextName(Convert.ToInt32(weakness[1])).Split('|');
        // Weakness entries continue the pool indices after the skills, e.g. with 3 skills they use
        // labels 3, 4 and so on.
        for (int i = skillTitles.Length; i < (skillTitles.Length + WeaknessTitles.Length); i++)
        {
            if (i >= _infoContents.Count)
            {
                GameObject newGo = GameObject.Instantiate(go) as GameObject;
                newGo.transform.parent = go.transform.parent;
                newGo.transform.localRotation = go.transform.localRotation;
                newGo.transform.localScale = go.transform.localScale;
                newGo.transform.localPosition = go.transform.localPosition;
                _infoContents.Add(newGo.GetComponent<UILabel>());
            }
            _infoContents[i].text = WeaknessContents[i - skillTitles.Length];
            _infoContents[i].gameObject.SetActive(true);
            _infoContents[i].transform.localPosition = new Vector3(_infoContents[i].transform.localPosition.x, h, 0);
            h -= (30 + _infoContents[i].height - _infoContents[i].fontSize);
        }
    }
}
