/*
 * Fills a fragment detail popup from a MateCommonInfo, and hides the popup's own GameObject when
 * the cover or the return button is clicked. Awake caches the child widgets by path, so SetData
 * only works after Awake has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMateFragInfo : MonoBehaviour
{
    GameObject _coverBtn;
    GameObject _returnBtn;
    GameObject _roadTemplate;
    UILabel _titleLab;
    UILabel _cntLab;
    UISprite _fragIcon;

    UIGrid _gridRoot;
    List<GameObject> _roads = new List<GameObject>();

    void Awake()
    {
        _coverBtn = transform.Find("Cover").gameObject;
        _returnBtn = transform.Find("Return").gameObject;
        _gridRoot = transform.Find("FragPanel/Root").GetComponent<UIGrid>();
        _titleLab = transform.Find("LabTitle").GetComponent<UILabel>();
        _cntLab = transform.Find("LabCnts").GetComponent<UILabel>();
        _fragIcon = transform.Find("Icon").GetComponent<UISprite>();
        _roadTemplate = transform.Find("RoadTemp").gameObject;

        _roadTemplate.SetActive(false);

        UIEventListener.Get(_coverBtn).onClick = _Close;
        UIEventListener.Get(_returnBtn).onClick = _Close;
    }

    public void SetData(MateCommonInfo info)
    {
        _titleLab.text = string.Format("{0}{1}", info.Name, "碎片");
        // Shows owned over needed fragments with no cap, so Frag 3 and Needfrag 10 give "3/10",
        // and Frag 12 gives "12/10".
        _cntLab.text = string.Format("{0}/{1}", info.Frag, info.Needfrag);
        _fragIcon.spriteName = info.FragIcon;
    }


    private void _Close(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
