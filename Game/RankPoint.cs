/*
 * Shows a rank as four point sprites under the Grid child: each point gets the sprite for the
 * color record's Rank, and only the first SubRank points stay visible.
 */
using UnityEngine;

public class RankPoint : MonoBehaviour
{
    UIGrid _root;

    private void _Init()
    {
        _root = this.transform.Find("Grid").GetComponent<UIGrid>();
    }

    public void SetData(int rank)
    {
        _Init();
        ColorStruct tempColor = ViSealedDB<ColorStruct>.Data(rank);
        for (int i = 0; i < 4; ++i)
        {
            UISprite sprite = this._root.transform.Find("Point" + i).GetComponent<UISprite>();
            sprite.spriteName = string.Format("rank_0_" + tempColor.Rank);
            sprite.gameObject.SetActive(i < tempColor.SubRank);
        } 
        _root.repositionNow = true;
        _root.Reposition();
    }
}
