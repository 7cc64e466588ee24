/*
 * Holds the shared state of health-bar sliders: cached foreground and background UISprites, a
 * colour index, a sprite name and a layer count that subclasses turn into sprite changes.
 * AddReference must run before any subclass code that touches the cached sprites.
 */
using UnityEngine;

public class BaseExtSlider : BaseSubPanelComp
{
    public Transform foreground = null;
    public Transform background = null;

    protected UISprite _foreGroundSprite = null;
    protected UISprite _backGroundSprite = null;

    protected int _hpColorStyle = 0;
    protected string _colorName = string.Empty;

    protected int _maxLayer = 1;


    public virtual void AddReference()
    {
        if (_foreGroundSprite == null)
        {
            _foreGroundSprite = foreground.GetComponent<UISprite>();
        }

        if (_backGroundSprite == null)
        {
            _backGroundSprite = background.GetComponent<UISprite>();
        }
    }

    public virtual void SetValue(float value)
    {

    }

    public virtual void SetHPStyle(string colorName)
    {
        _colorName = colorName;
    }

    public virtual void SetHPStyle(int color)
    {
        _hpColorStyle = color;
    }

    public virtual void SetMaxLayer(int layCount)
    {
        _maxLayer = layCount;
    }

    /// <summary>
    /// Clamps to 0..1, so -0.2 gives 0 and 1.5 gives 1; NaN fails both tests and is returned
    /// unchanged.
    /// </summary>
    protected float _CheckValue(float value)
    {
        float ret = value;
        if (value < 0)
        {
            ret = 0;
        }
        else if (value > 1)
        {
            ret = 1;
        }
        return ret;
    }
}
