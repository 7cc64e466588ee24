/*
 * Lays out NGUI sprites from a text made of comma-separated title sprite names, a dash, then
 * comma-separated description names. Setting Text parses it at once, and any text without exactly
 * one dash hides the object. Otherwise up to three title sprites and two description sprites get
 * their names and pixel-perfect sizes, and each is placed after the previous one along x. Unused
 * slots are disabled.
 */
using System;
using UnityEngine;

/// <summary>
/// Runs in the editor too, but Awake and Start are empty, so all work happens in the Text setter.
/// </summary>
[ExecuteInEditMode]
public class ActivityFontMng : MonoBehaviour
{
    private string _text = string.Empty;
    public string Text
    {
        get { return _text; }
        set
        {
            _text = value;
            Parse();
        }
    }
    private string[] _title = new string[3];
    private string[] _desc = new string[2];
    public UISprite[] DescSprite = new UISprite[2];
    public UISprite[] TitleSprite = new UISprite[3];
    public string TestString = "LeiJi,JinBi,ZhaoHuan-LeiChongZi_JinBiZhaoHuan,JiKeLingQuFengHouJiangLi";
    private string standardformat = "纹理配置格式标准：[Icon],[Icon]-[Icon],[Icon] => Error: {0}";
    void Awake()
    {

    }

	void Start ()
    {
	    
	}

    private void Parse()
    {
        // The split must give exactly two parts: "A,B-C" works, while "A,B" or "A-B-C" hides the
        // object.
        string[] stringItems = _text.Split(new char[] { '-' });
        if(stringItems == null || stringItems.Length != 2)
        {
            gameObject.SetActive(false);
            return;
        }
        else
        {
            gameObject.SetActive(true);
        }

        for (int i = 0; i < stringItems.Length; ++i)
        {
            // An empty part, as in "-C", leaves that row's sprites as they were.
            if (string.IsNullOrEmpty(stringItems[i]))
                continue;

            string[] items = stringItems[i].Split(new char[] { ',' });
            if (items == null || items.Length <= 0)
                continue;
            // Three slots for titles and two for descriptions; any names beyond that are ignored.
            int count = i == 0 ? _title.Length : _desc.Length;
            // The offset restarts at 0 for the description row, and title sprites overlap by one
            // pixel, so title widths 40 and 30 place sprites at x 0 and 39, with the next at 68.
            float recordXposition = 0;

            for (int j = 0; j < count; ++j)
            {
                if (i == 0)
                {
                    if (j >= items.Length)
                    {
                        _title[j] = string.Empty;
                        TitleSprite[j].enabled = false;
                    }
                    else
                    {
                        _title[j] = items[j];
                        TitleSprite[j].enabled = true;
                        
                        TitleSprite[j].spriteName = _title[j];
                        TitleSprite[j].MakePixelPerfect();
                        SetPosition(TitleSprite[j], recordXposition);
                        recordXposition += TitleSprite[j].width - 1;
                    }
                }
                else if (i == 1)
                {
                    if (j >= items.Length)
                    {
                        _desc[j] = string.Empty;
                        DescSprite[j].enabled = false;
                    }
                    else
                    {
                        _desc[j] = items[j];
                        DescSprite[j].enabled = true;
                        DescSprite[j].spriteName = _desc[j];
                        DescSprite[j].MakePixelPerfect();
                        SetPosition(DescSprite[j], recordXposition);
                        recordXposition += DescSprite[j].width;
                    }
                }
            }
        }
    }
    private void SetPosition(UISprite sprite, float x)
    {
        // Replaces the whole local position, so y and z are reset to 0.
        Vector3 localPos = Vector3.zero;
        localPos.x += x;
        sprite.transform.localPosition = localPos;
    }
}
