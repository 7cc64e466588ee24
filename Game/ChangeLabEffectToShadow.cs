/*
 * On Start, if IsLabFormate is set, walks every descendant of this object depth-first and gives
 * each UILabel it finds a shadow effect with a brown color and an offset of 1.5 on both axes. The
 * label on this object itself is not changed; only its children are.
 */
using UnityEngine;

public class ChangeLabEffectToShadow : MonoBehaviour {
    public bool IsLabFormate = true;
	// Use this for initialization
	void Start () {
        if (IsLabFormate)
        {
            SetLabFormate(this.gameObject);
        }
	}

    void SetLabFormate(GameObject go)
    {
        UILabel temp;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject labGO = go.transform.GetChild(i).gameObject;
            temp = labGO.GetComponent<UILabel>();
            if (temp != null)
            {
                temp.effectStyle = UILabel.Effect.Shadow;
                temp.effectDistance = new Vector2(1.5f, 1.5f);
                temp.effectColor = new Color32(77, 44, 8, 255);
            }
            // Recurses after styling, so grandchildren are reached whether or not this child has a
            // label.
            SetLabFormate(labGO);
        }
    }
}
