/*
 * Shows a row of star sprites inside a UIGrid. AddReference collects the children Grid/Star0 up to
 * Star(_maxSize-1). SetData shows the first data stars with a sprite chosen by rank, hides the
 * rest, lays out the grid and places it according to Direction. To change how many stars are
 * collected, InitSize must be called before AddReference, because that is where _starList is
 * built.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEnitityStarsComponent : BaseSubPanelComp
{
    private UIGrid _gridRoot;
    List<GameObject> _starList = new List<GameObject>();
    int _maxSize = 7;
    private int height = 35;
    /// <summary>
    /// Only Center and Left move the grid in SetData.
    /// </summary>
    public UIAnchor.Side Direction = UIAnchor.Side.Center;//靠左，或中间显示

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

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
        _gridRoot = transform.Find("Grid").GetComponent<UIGrid>();
        _InitStarList();
    }

    void _InitStarList() {
        // Clearing first means a repeated AddReference rebuilds the list instead of appending
        // duplicate stars.
        _starList.Clear();
        for(int i = 0; i < _maxSize; i ++) {
            // A child Grid/Star{i} must exist for every i below _maxSize. A missing one makes
            // .gameObject throw.
            GameObject starObj = transform.Find("Grid/Star" + i).gameObject;
            _starList.Add(starObj);
            _starList[i].GetComponent<UISprite>().alpha = 1;
        }
    }

    /// <summary>
    /// 每个星级表的最大星级，不一样，可能5、6、7
    /// </summary>
    public void InitSize( int size ) {
        // Affects only later calls to _InitStarList and SetStarGray; stars that were already
        // collected are not changed.
        _maxSize = size;
    }

    public void SetStarGray(UIAtlas atlas) {
        for (int i = 0; i < _maxSize; i++)
        {
            _starList[i].transform.GetComponent<UISprite>().atlas = atlas;
        }
    }
    public void SetData( int data,int rank ) {
        // Sets a fixed cell width of 64/3, about 21.33 units, in place of the grid's own value.
        _gridRoot.cellWidth =  64f/3;
        for (int i = 0; i < _starList.Count; i++) {
            // With data 3 and seven stars, indices 0-2 are shown and 3-6 hidden. A data value of 0
            // or less hides every star.
            bool isActive = i<data;
            _starList[i].gameObject.SetActive(isActive);
            if (isActive)
            {
                _starList[i].SetActive(true);
                // Every shown star uses the same sprite, which depends only on rank.
                _starList[i].GetComponent<UISprite>().spriteName = UICommon.GetStarName(rank);
            }
            else
            {
                _starList[i].SetActive(false);
            }
        }

        // Lays out the grid right away, so the layout matches the new active set before the grid
        // is moved.
        _gridRoot.repositionNow = true;
        _gridRoot.Reposition();

        int unActiveEnd = _maxSize - data;

        // Only Center and Left reposition the grid; any other side leaves x unchanged. The y
        // position is kept in both cases.
        switch (Direction) {
            case UIAnchor.Side.Center:
                _gridRoot.transform.localPosition = new Vector3(64f, _gridRoot.transform.localPosition.y, 0);//距父类中心位置
                break;
            case UIAnchor.Side.Left:
                _gridRoot.transform.localPosition = new Vector3(0, _gridRoot.transform.localPosition.y, 0);
                break;
        }
    }

    
}
