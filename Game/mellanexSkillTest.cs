/*
 * Test skill button: a click sends a direct attack for SkillTempID through the manual character.
 * It then hides the effect, greys the icon and counts down from five seconds, ignoring clicks
 * until the count reaches zero.
 */
using UnityEngine;
using System.Collections;

public class mellanexSkillTest : MonoBehaviour
{

    public GameObject goButton;
    public UILabel lblCountDown;
    public UISprite spSkillIcon;
    public int SkillTempID;
    public GameObject effect;
    bool canRelese = true;

    float enablecolor = 0.5f;
    int countDownBeginTime = 5;

	// Use this for initialization
	void Start () {
        lblCountDown.gameObject.SetActive(false);
        UIEventListener.Get(goButton).onClick = SkillClick;
	}
	
    //技能点击处理
    private void SkillClick( GameObject go )
    {
        if (!canRelese)
        {
            return;
        }
        // Without a manual character, the click changes nothing and clicks stay allowed.
        if (cCharacterManager.Manual == null)
        {
            return;
        }
        canRelese = false;
        effect.SetActive(false);
        lblCountDown.text = string.Empty;
        lblCountDown.gameObject.SetActive(true);
        spSkillIcon.color = new Color(enablecolor, enablecolor, enablecolor);
        StartCoroutine(CountDwon(countDownBeginTime));
        cCharacterManager.Manual.Attack_DirectAttackCommand(SkillTempID, SkillControllerContextManager.DistributeSkillUniqueID(int.MinValue), Vector3.zero, false);
    }

    /// <summary>
    /// Each call shows count, waits one second and starts a new coroutine with count minus one.
    /// From 5, the label reads 5 down to 0 before the button is restored.
    /// </summary>
    IEnumerator CountDwon(int count)
    {
        lblCountDown.text = count + string.Empty;

        if (count <= 0)
        {
            canRelese = true;
            effect.SetActive(true);
            lblCountDown.gameObject.SetActive(false);
            spSkillIcon.color = new Color(1, 1, 1);

            StopAllCoroutines();
            yield return null;
        }

        yield return new WaitForSeconds(1f);

        StartCoroutine(CountDwon(--count));
    }
}
