/*
 * Reveals a string in the UILabel on the same GameObject one piece at a time. SetTextData stops
 * any reveal in progress, clears the label, applies letter spacing, splits the text with SplitData
 * and starts ShowWords, which appends a piece and then waits showNextWordTime seconds before the
 * next.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TextPrintEffct : MonoBehaviour
{
    private UILabel lblText;

    void Awake()
    {
        lblText = GetComponent<UILabel>();
        if (lblText == null)
        {
            Debug.LogError("Not found uilabel component in current gameobject");
            return;
        }
        lblText.text = string.Empty;
    }

    public void SetTextData(string strContent, float showNextWordTime = 0.2f, int wordSpacingX = 0, Color borderColor = new Color())
    {
        StopAllCoroutines();
        lblText.text = string.Empty;

        SetUILabelProperty(wordSpacingX, borderColor);
        StartCoroutine(ShowWords(SplitData(strContent), showNextWordTime));
    }

    /// <summary>
    /// Each plain character becomes its own piece. Text from '[' up to the next ']', plus the one
    /// character after the ']', is gathered into a single piece. For "a[b]cd" the result is "a",
    /// "[b]c", "d".
    /// </summary>
    private List<string> SplitData(string str)
    {
        List<string> listStr = new List<string>();
        string strTemp = string.Empty;

        for (int i = 0; i < str.Length; i++)
        {
            //splittag 
            if (str[i] == '[' || ((strTemp != string.Empty) && (str[i] != ']')))
            {
                strTemp += str[i];
            }
            //end for splittag
            else if (str[i] == ']')
            {
                strTemp += str[i];
                //check for [web]
                if (i + 1 < str.Length)
                {
                    strTemp += str[i + 1];
                    i++;
                }
                listStr.Add(strTemp);
                strTemp = string.Empty;
            }
            else
            {
                listStr.Add(str[i].ToString());
            }
        }
        return listStr;
    }

    private void SetUILabelProperty(int wordSpacingX, Color borderColor)
    {
        lblText.spacingX = wordSpacingX;
    }

    private IEnumerator ShowWords(List<string> datas, float shownexttime)
    {
        // An empty list ends at once, leaving the label empty.
        if (datas.Count == 0)
        {
            StopAllCoroutines();
            yield break;
        }

        for (int i = 0; i < datas.Count; i++)
        {
            lblText.text += datas[i];
            yield return new WaitForSeconds(shownexttime);
        }

        yield return null;
    }
}
