/*
 * Shows targetTransf only while this object's y position lies inside a band around the view of the
 * nearest UIPanel above targetTransf's parent, and hides it otherwise. Start finds the panel and
 * the UITable and computes the band once. Update then rechecks it, adding this object's local y to
 * the panel's current local y and the table's y captured at Start.
 */
using UnityEngine;

public class TabelRefresh : MonoBehaviour
{
    /// <summary>
    /// 刷新的目标物体
    /// </summary>
    public Transform targetTransf;

    /// <summary>
    /// 父物体的UITable
    /// </summary>
    private UITable tabel;

    /// <summary>
    /// 父物体的UIpanel
    /// </summary>
    private UIPanel panel;

    /// <summary>
    /// UIpanel的transform引用
    /// </summary>
    private Transform panelTransf;

    /// <summary>
    /// 窗口的起始位置Y轴
    /// </summary>
    private float startY;

    /// <summary>
    /// 窗口的结尾位置Y轴
    /// </summary>
    private float endY;

    /// <summary>
    /// 父物体UITable的Y轴坐标
    /// </summary>
    private float tablePosiY;

    /// <summary>
    /// 循环执行的代码会规定每秒执行10次
    /// </summary>
    private float time;

    void Start()
    {
        if (targetTransf != null)
        {
            panel = GetUIPanel(targetTransf.parent);
            tabel = GetUITable(targetTransf.parent);
            panelTransf = panel.transform;

            Vector3 tempV3 = panelTransf.localPosition;

            // Example: clipOffset.y 0, panel y 0 and view height 600 give startY -350 and endY
            // 750. The band therefore reaches 350 below the view and 150 above it.
            startY = panel.clipOffset.y + tempV3.y;
            endY = startY + panel.GetViewSize().y;
            endY = endY + 150;
            startY = startY - 350;
            tablePosiY = tabel.transform.localPosition.y;
        }
    }

    void Update()
    {
        time += Time.deltaTime;
        if (time > 0.1f)
        {
            time = 0;
            // panel stays null if targetTransf was not set when Start ran, so assigning
            // targetTransf later has no effect.
            if (targetTransf != null && panel != null)
            {
                Vector3 tempV3 = transform.localPosition;
                float panelY = panelTransf.localPosition.y + tablePosiY;
                float tempY = tempV3.y + panelY;

                // Both bounds are exclusive, so a y exactly at startY or endY counts as outside
                // and hides the target.
                if (tempY > startY && tempY < endY)
                {
                    targetTransf.gameObject.SetActive(true);
                }
                else
                {
                    targetTransf.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 从当前transform递归查找UIpanel
    /// </summary>
    /// <param name="tf"></param>
    /// <returns></returns>
    UIPanel GetUIPanel(Transform tf)
    {
        // The search starts at tf itself and returns null when no ancestor has the component;
        // GetUITable does the same for UITable.
        if (tf == null)
        {
            return null;
        }

        UIPanel ui = tf.GetComponent<UIPanel>();

        if (ui != null)
        {
            return ui;
        }
        else
        {
            return GetUIPanel(tf.parent);
        }
    }

    /// <summary>
    /// 从当前transform递归查找UITable
    /// </summary>
    /// <param name="tf"></param>
    /// <returns></returns>
    UITable GetUITable(Transform tf)
    {
        if (tf == null)
        {
            return null;
        }

        UITable ui = tf.GetComponent<UITable>();

        if (ui != null)
        {
            return ui;
        }
        else
        {
            return GetUITable(tf.parent);
        }
    }
}
