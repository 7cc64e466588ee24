/*
 * Boss variant of the block slider that cycles its layers through red, orange and yellow sprites.
 */
using UnityEngine;

public class BossBlockSlider : BlockSlider
{
    public UIDelegate.Dele<int> ONHPColorChagned;

	public BossBlockSlider()
	{
	}

    public override void SetHPStyle(string colorName)
    {
        base.SetHPStyle(colorName);
        _foreGroundSprite.spriteName = colorName;
    }

    public override void SetHPStyle(int color)
    {
        // The base call sets the BlockSlider sprite first, and the next two lines overwrite it,
        // because the private helper here hides the base helper rather than overriding it.
        base.SetHPStyle(color);
        _colorName = _GetForegroundSpriteName(color);
        _foreGroundSprite.spriteName = _colorName;
    }

    private string _GetForegroundSpriteName(int color)
    {
        int realColor = color;
        // With _maxLayer 5, colour 4 is the top layer above 2 and gets yellow, 3 gets orange and 2
        // gets red. A negative odd colour gives -1 and falls to red.
        if (color == _maxLayer - 1 && color > 2)
        {
            realColor = 2;
        }
        else
        {
            realColor = color % 2;
        }

        string ret = "hp_red_s";
        switch (realColor)
        {
            case 0:
                ret = "hp_red_s";
                break;
            case 1:
                ret = "hp_orange_s";
                break;
            case 2:
                ret = "hp_yellow_s";
                break;
            default:
                ret = "hp_red_s";
                break;
        }
        return ret;
    }
}
