/*
 * Shows a boss-intro banner. SetData stores the text id, boss type and a speed factor, then runs
 * three steps in order: it shows the background for the type, tweens the pen texture's fill, and
 * picks the colour pair. After a delay it calls ShowWords, which passes the looked-up name to the
 * TextShow script. The speed factor divides every duration, so a speed of 2 halves the tween time,
 * the delay and the per-text time. GetSpactingX moves the text object, so the x reset in SetData
 * must come first.
 */
using UnityEngine;


public class UIBossShowComponent : BaseSubPanelComp
{
	private UITexture m_BlackPen;
	private TextShow m_ShowEffctScript;
	private int m_TextID = 0;
	private BossType m_BoosType;
	private Color m_TopColor = new Color();
	private Color m_BottomColor = new Color();
	private GameObject go_Earth;
	private GameObject go_Wind;
	private GameObject go_Water;
	private GameObject go_Fire;
	private float m_ShowSpeed;

	public override void Show ()
	{
		base.Show ();
	}

	public override void AddReference ()
	{
		base.AddReference ();
		m_BlackPen = transform.Find ("UI/Bottom/Pen").GetComponent<UITexture> ();
		m_ShowEffctScript = transform.Find ("UI/Bottom/TextEffect").GetComponent<TextShow> ();
		go_Earth = transform.Find ("UI/Bottom/Earth").gameObject;
		go_Wind = transform.Find ("UI/Bottom/Wind").gameObject;
		go_Water = transform.Find ("UI/Bottom/Water").gameObject;
		go_Fire = transform.Find ("UI/Bottom/Fire").gameObject;
	}

	public override void AddEventListener ()
	{
		base.AddEventListener ();

	}

	public override void RemoveEventListener ()
	{
		base.RemoveEventListener ();

	}

	public void SetData (int id,BossType boosType,float showSpeed=1)
	{
		m_TextID = id;
		m_BoosType = boosType;
		m_ShowSpeed = showSpeed;
		// Puts the text back at its default x of -280 on every call. GetSpactingX only moves it
		// for name lengths 1, 2, 4 and 5, so lengths 3 and above 5 stay here.
		m_ShowEffctScript.transform.localPosition = new Vector3 (-280, 94, 0);
		ShowBackGroud ();
		SetPenAnimation ();
		SetStyleByType ();
		// ShowWords runs by name through Invoke after 0.2 / speed seconds, for example 0.1 s at
		// speed 2. SetStyleByType has already set both colours by then.
		Invoke ("ShowWords", (0.2f / m_ShowSpeed));

	}

	void SetPenAnimation ()
	{
		// iTween calls onupdate on this component with values from 0 to 1 over 0.1 / speed
		// seconds. This sweeps the pen texture's fill across.
		iTween.ValueTo (m_BlackPen.gameObject, iTween.Hash (
			"from", 0f,
			"to", 1f,
			"time",(0.1f/m_ShowSpeed),
			"onupdate", "onupdate",
			"onupdatetarget", gameObject));
	}

	/// <summary>
	/// The name must match the "onupdate" string passed to iTween, or the fill never changes.
	/// </summary>
	void onupdate (float value)
	{
		m_BlackPen.fillAmount = value;
	}


	void ShowWords ()
	{

		// A null name becomes an empty string so that the length switches below and SetTextData
		// get a valid value.
		string str = ViSealedDB<UITextStruct>.Data (m_TextID).Name;
		if (str == null)
			str = string.Empty;
		// The arguments are evaluated left to right, so GetSpactingX moves the text object before
		// SetTextData runs.
		m_ShowEffctScript.SetTextData (str, GetTimeByStrLength (str.Length), GetSpactingX (str), m_TopColor, m_BottomColor);
	}

	void SetStyleByType ()
	{
		// The top colour is always white. Only the bottom colour changes, and None shares Fire's
		// values. Mathf.Round on whole-number literals leaves them unchanged, so 240 / 255 gives
		// about 0.94.
		switch (m_BoosType) {
			
		case BossType.None:
			SetStyle (new Color (1f, 1f, 1f), new Color (UnityEngine.Mathf.Round (240) / 255f, UnityEngine.Mathf.Round (90) / 255f, UnityEngine.Mathf.Round (44) / 255f));
			break;
		case BossType.Earth:
			SetStyle (new Color (1f, 1f, 1f), new Color (UnityEngine.Mathf.Round (81) / 255f, UnityEngine.Mathf.Round (222) / 255f, UnityEngine.Mathf.Round (135) / 255f));
			break;
		case BossType.Wind:
			SetStyle (new Color (1f, 1f, 1f), new Color (UnityEngine.Mathf.Round (187) / 255f, UnityEngine.Mathf.Round (44) / 255f, UnityEngine.Mathf.Round (240) / 255f));
			break;
		case BossType.Water:
			SetStyle (new Color (1f, 1f, 1f), new Color (UnityEngine.Mathf.Round (44) / 255f, UnityEngine.Mathf.Round (233) / 255f, UnityEngine.Mathf.Round (240) / 255f));
			break;
		case BossType.Fire:
			SetStyle (new Color (1f, 1f, 1f), new Color (UnityEngine.Mathf.Round (240) / 255f, UnityEngine.Mathf.Round (90) / 255, UnityEngine.Mathf.Round (44) / 255f));
			break;
		}
	}

	float GetTimeByStrLength (int length)
	{
		// Shorter names get longer time values: 2 chars give 0.3 / speed, 3 give 0.2 / speed, and
		// every other length gives 0.15 / speed. At speed 1, a 3-char name passes 0.2.
		switch (length) {
		case 2:
			return 0.3f / m_ShowSpeed;
		case 3:
			return 0.2f / m_ShowSpeed;
		case 4:
			return 0.15f / m_ShowSpeed;
		default:
			return 0.15f / m_ShowSpeed;
		}
	}

	void SetStyle (Color topcolor, Color bottomcolor)
	{
		m_TopColor = topcolor;
		m_BottomColor = bottomcolor;
	}

	/// <summary>
	/// Returns the spacing passed to TextShow and, as a side effect, moves the text's x for some
	/// lengths. 1 char goes to -205 with spacing 0, 2 to -250 with spacing 30, 3 stays at -280 with
	/// spacing 10, 4 goes to -310 with spacing 5, and 5 to -338 with spacing 0.
	/// </summary>
	int GetSpactingX (string str)
	{
		int length = str.Length;
		switch (length) {
		case 1:
			m_ShowEffctScript.transform.localPosition = new Vector3 (-205, m_ShowEffctScript.transform.localPosition.y, m_ShowEffctScript.transform.localPosition.z);
			return 0;
		case 2:
			m_ShowEffctScript.transform.localPosition = new Vector3 (-250, m_ShowEffctScript.transform.localPosition.y, m_ShowEffctScript.transform.localPosition.z);
			return 30;
		case 3:
			return 10;
		case 4:
			m_ShowEffctScript.transform.localPosition = new Vector3 (-310, m_ShowEffctScript.transform.localPosition.y, m_ShowEffctScript.transform.localPosition.z);
			return 5;
		case 5:
			m_ShowEffctScript.transform.localPosition = new Vector3 (-338, m_ShowEffctScript.transform.localPosition.y, m_ShowEffctScript.transform.localPosition.z);
			return 0;

		default:
			return 0;
			
		}
	}

	void ShowBackGroud()
	{
		// Turns on only the background for the type, with None using the Fire object. Nothing here
		// turns the other backgrounds off.
		switch (m_BoosType) {
			
		case BossType.None:
			go_Fire.SetActive (true);
			break;
		case BossType.Earth:
			go_Earth.SetActive (true);
			break;
		case BossType.Wind:
			go_Wind.SetActive (true);
			break;
		case BossType.Water:
			go_Water.SetActive (true);
			break;
		case BossType.Fire:
			go_Fire.SetActive (true);
			break;
		}
	}


}
