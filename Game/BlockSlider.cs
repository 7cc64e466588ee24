/*
 * Slider that shows its colour style by swapping the foreground sprite name, while its value and
 * alpha setters do nothing. AddReference must have filled the sprite cache before either
 * SetHPStyle overload runs.
 */
using UnityEngine;

public class BlockSlider : BaseExtSlider 
{
    public BlockSlider()
    {
    }

    public override void AddReference()
    {
        base.AddReference();
    }

    public virtual void SetAlpha(float value)
    {

    }

    public override void SetHPStyle(string colorName)
    {
        base.SetHPStyle(colorName);
        _foreGroundSprite.spriteName = colorName;
    }

    public override void SetHPStyle(int color)
    {
        base.SetHPStyle(color);
        _colorName = _GetForegroundSpriteName(color);
        _foreGroundSprite.spriteName = _colorName;
    }

    /// <summary>
    /// Maps index 0 to green and 1 to blue; 2 and every other value, negatives included, give red.
    /// </summary>
    protected virtual string _GetForegroundSpriteName(int color)
    {
        string ret = "hp_red_s";
        switch (color)
        {
            case 0:
                ret = "hp_green_s";
                break;
            case 1:
                ret = "hp_blue_s";
                break;
            case 2:
                ret = "hp_red_s";
                break;
            default:
                ret = "hp_red_s";
                break;
        }
        return ret;
    }

    public override void SetValue(float value)
    {
    }
}
