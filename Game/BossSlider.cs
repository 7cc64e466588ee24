/*
 * Boss health bar drawn with two foreground sprites. The current layer's sprite goes on
 * foreground, and the next lower layer's sprite goes on foreground2, which is hidden at layer 0.
 */
using UnityEngine;

public class BossSlider : BaseExtSlider 
{
    public Transform foreground2 = null;

    public BossSlider()
	{
	}

    public override void SetHPStyle(int color)
    {
        base.SetHPStyle(color);
        foreground.GetComponent<UISprite>().spriteName = _GetForegroundSpriteName(color);
        if (color > 0)
        {
            foreground2.gameObject.SetActive(true);
            foreground2.GetComponent<UISprite>().spriteName = _GetForegroundSpriteName(color - 1);
        }
        else
        {
            foreground2.gameObject.SetActive(false);
        }
    }

    public override void SetHPStyle(string colorName)
    {
        base.SetHPStyle(colorName);
        foreground.GetComponent<UISprite>().spriteName = colorName;
    }

    /// <summary>
    /// The top layer (_maxLayer - 1) uses XueTiao_1 and layer 0 uses XueTiao_4, while layers in
    /// between alternate by their distance from the top. With _maxLayer 5, layer 3 gives XueTiao_2
    /// and layer 2 gives XueTiao_3.
    /// </summary>
    protected virtual string _GetForegroundSpriteName(int color)
    {
        string ret = "XueTiao_1";
        if (color > 0)
        {
            if (color == _maxLayer - 1)
            {
                ret = "XueTiao_1";
            }
            else if ((_maxLayer - 1 - color) % 2 == 1)
            {
                ret = "XueTiao_2";
            }
            else
            {
                ret = "XueTiao_3";
            }
        }
        else
        {
            ret = "XueTiao_4";
        }
        return ret;
    }
}
