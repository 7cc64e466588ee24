/*
 * Shows up to five text pieces, each in its own child UILabel, one after another. Awake records
 * each child's label and its starting local position, then hides it. SetTextData stops any running
 * sequence, hides every label, splits the text into pieces and starts ShowWords. ShowWords gives
 * the label at index i piece i, shifts it right by i times the spacing from its recorded position,
 * sets its gradient colours, activates it and waits before the next.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TextShow : MonoBehaviour
{
    /// <summary>
    /// Awake fills these in child order. Slots for missing children stay null; HideAllLabel skips
    /// them and ShowWords ends when it reaches one.
    /// </summary>
    UILabel[] wordsLabel = new UILabel[5];
    Vector3[] basePositions = new Vector3[5];

    void Awake()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            var label = transform.GetChild(i).GetComponent<UILabel>();
            if (label == null)
            {
                Debug.LogError("Not Found UILabel Component in " + transform.GetChild(i).name);
                // Stopping here leaves this slot and every later slot null.
                return;
            }
            wordsLabel[i] = label;
            basePositions[i] = label.transform.localPosition;
            wordsLabel[i].gameObject.SetActive(false);
        }
    }

    void HideAllLabel()
    {
        for (int i = 0; i < wordsLabel.Length;i++ )
        {
            if (wordsLabel[i] == null) continue;
            wordsLabel[i].gameObject.SetActive(false);
        }
    }
    public void SetTextData(string strContent, float showNextWordTime = 0.2f, int wordSpacingX = 0, Color TopColor = new Color(), Color BottomColor = new Color())
    {
        StopAllCoroutines();
        HideAllLabel();
        StartCoroutine(ShowWords(SplitData(strContent), wordSpacingX, showNextWordTime, TopColor, BottomColor));
    }

    /// <summary>
    /// Splits the same way as TextPrintEffct: a bracketed tag stays together with the character
    /// after its ']'. So "[b]cd" gives two pieces, "[b]c" and "d", for two labels.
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

    private IEnumerator ShowWords(List<string> datas,int wordSpacingX, float shownexttime, Color TopColor, Color BottomColor)
    {
        for (int i = 0; i < datas.Count; i++)
        {
            // Pieces past the last label (at most five) are dropped.
            if (i >= 5 || wordsLabel[i] == null)
            {
                break;
            }
            SetUILabelProperty(wordsLabel[i], wordSpacingX, TopColor, BottomColor,i);
            wordsLabel[i].text = datas[i];
            wordsLabel[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(shownexttime);
        }

        yield return null;
    }

    /// <summary>
    /// With a recorded x of 100 and wordSpacingX 20, the label at index 2 moves to x 140. Its y and
    /// z keep the label's current values.
    /// </summary>
    private void SetUILabelProperty(UILabel lblText,int wordSpacingX, Color TopColor, Color BottomColor,int index)
    {
        // Each call places the label at index times spacing from its position recorded in Awake.
        lblText.transform.localPosition = new Vector3(basePositions[index].x + index * wordSpacingX, lblText.transform.localPosition.y, lblText.transform.localPosition.z);
        lblText.gradientTop = TopColor;
        lblText.gradientBottom = BottomColor;
    }

    private void SetLabelAnimation(UILabel label)
    {
    }

}
