/*
 * Fills the attached label with the UI text entry whose index is id, looked up in
 * ViSealedDB<UITextStruct>. Start does the first fill and sets mStarted, so later OnEnable calls
 * refresh the text but an enable before Start does not; widgets that are not a UILabel are left
 * unchanged.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class SelfUILocalize : MonoBehaviour
{
	public int id;

	// Whether the localization process has happened already or not used within testing framework
	private bool mStarted = false;

	void OnEnable()
	{
		if (mStarted)
			OnLocalize();
	}

	void Start()
	{
		mStarted = true;
		OnLocalize();
	}

	void OnLocalize ()
	{
		UIWidget w	= GetComponent<UIWidget>();
		UILabel lbl = w as UILabel;

		string val	= ViSealedDB<UITextStruct>.Data(id).Name;
		if ( lbl != null)
		{
			lbl.text = string.Empty;
			int prefixNBegin = lbl.text.IndexOf('[');
			int prefixNEnd = lbl.text.IndexOf(']');
			string prefixTxt	= null;

			if( prefixNBegin > -1 )
			{
				prefixTxt = lbl.text.Substring(prefixNBegin , prefixNEnd+1);
			}
			if( string.IsNullOrEmpty(prefixTxt ))
			{
				lbl.text = val;
			}
			else 
			{
				lbl.text = prefixTxt + val;
			}
		}
	}	
}
