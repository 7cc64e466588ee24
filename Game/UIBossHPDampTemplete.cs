/*
 * Splits a boss's health fraction into equal layers. The layer index picks the bar colour and is
 * raised to listeners through ONHPColorChanged, while the fill shows only the part within the
 * current layer.
 */
using UnityEngine;

public class UIBossHPDampTemplete : UIDampTemplate
{
    public UIDelegate.Dele<int> ONHPColorChanged;

    protected int _layCount = 1;

    public UIBossHPDampTemplete()
	{
	}

    protected override void _BindData()
    {
        float hp = _getDisplayHP();
        int colorIndex = _GetHPColor(hp);
        if (_uiSlider != null)
        {
            SetHPStyle(colorIndex);
            float realHP = _getDisplayHP(hp);
            _uiSlider.fillAmount = realHP;
        }
    }

    public override void SetHPStyle(int color)
    {
        base.SetHPStyle(color);
        if (ONHPColorChanged != null)
        {
            ONHPColorChanged(color);
        }
    }

    public override void SetHPLayerCount(int layCount)
    {
        _layCount = layCount;
        base.SetHPLayerCount(layCount);
    }

    protected override float _getDisplayHP()
    {
        if (_maxValue <= 0)
        {
            return 0;
        }
        if (_currentValue > _maxValue)
        {
            return 1;
        }
        return (float)_currentValue / (float)_maxValue;
    }

    /// <summary>
    /// With 3 layers and hp 0.5, the layer is 1 and the fill is 3 × 0.5 − 1 = 0.5. Full health
    /// gives layer 2 with fill 1, and zero health gives layer 0 with fill 0.
    /// </summary>
    protected virtual float _getDisplayHP(float hp)
    {
        int colorIndex = _GetHPLayer(hp);
        return _GetLayCount() * hp - colorIndex;
    }

    private float _GetHPLayerDiv()
    {
        float div = 1.0f / _GetLayCount();
        return div;
    }

    /// <summary>
    /// Layer i-1 covers hp above (i-1)/n up to i/n. If rounding lets hp miss every band, the top
    /// layer is returned.
    /// </summary>
    private int _GetHPLayer(float hp)
    {
        float div = _GetHPLayerDiv();
        if (hp <= div)
        {
            return 0;
        }
        for(int i = 1; i<= _GetLayCount(); i++)
        {
            float outHold = (i - 1) * div; 
            float inHold = i * div;
            if (outHold < hp && hp <= inHold)
            {
                return i - 1;
            }
        }
        return _GetLayCount() - 1;
    }

    private int _GetHPColor(float hp)
    {
        int hpLay = _GetHPLayer(hp);
        return hpLay;
    }

    /// <summary>
    /// Counts of 1 or less, including 0 and negatives, act as one layer, which also keeps the
    /// divisor nonzero.
    /// </summary>
    private int _GetLayCount()
    {
        if (_layCount <= 1)
        {
            return 1;
        }
        return _layCount;
    }
}
