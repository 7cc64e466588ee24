/*
 * Shows targetTransf only while this object sits inside the vertical band of the nearest UIPanel
 * above targetTransf.parent. Start measures the band once from the panel's view height, padded by
 * 100 each way. Update rechecks every 0.1 seconds, adding the panel's local y to this object's
 * local y before comparing.
 */
using UnityEngine;


public class TabelRefreshOther : MonoBehaviour {

    public Transform targetTransf;

    UITable tabel;
    UIPanel panel;

    Transform panelTransf;

    float startY;
    float endY;

    float time;

    void Start()
    {
        // Without a target the component stays idle. With one, a UIPanel must exist among its
        // ancestors, or panel.transform throws.
        if (targetTransf != null)
        {
            panel = GetUIPanel(targetTransf.parent);
            tabel = GetUITable(targetTransf.parent);
            panelTransf = panel.transform;
            // Example: a view height of 400 gives a band from -300 to 300, exclusive at both ends.
            startY = -(panel.GetViewSize().y/2+100);
            endY = panel.GetViewSize().y/2+100;
        }
        
    }


    void Update()
    {
        time += Time.deltaTime;
        if (time > 0.1f)
        {
            time = 0;
            if (targetTransf != null && panel != null)
            {
                Vector3 pos = this.transform.localPosition;

                float yy = pos.y + panelTransf.localPosition.y;
                if (yy > startY && yy < endY)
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
    /// Walks up parent by parent and returns the first UIPanel found, or null past the root.
    /// </summary>
    UIPanel GetUIPanel(Transform tf)
    {
        if (tf == null)
        {
            return null;
        }
        UIPanel panel = tf.GetComponent<UIPanel>();
        if (panel != null)
        {
            return panel;
        }
        return GetUIPanel(tf.parent);
    }

    UITable GetUITable(Transform tf)
    {
        if (tf == null)
        {
            return null;
        }
        UITable table = tf.GetComponent<UITable>();
        if (table != null)
        {
            return table;
        }
        return GetUITable(tf.parent);
    }
}
