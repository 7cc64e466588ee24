/*
 * Pins four corner child objects of a window to the matching corners of the UI root. AddReference
 * looks up the children by fixed names and passes them to _SetAnchors, which gives each one a
 * UIWidget anchored to the root, with relative values that select the corner. The first local
 * position seen for each corner is kept in _dicPos. _OnBottomRightFlowEnd runs the same anchoring
 * again and clears _isFlowIng.
 */
using UnityEngine;
public class NBaseWindow : BaseSubPanelComp {
	protected GameObject _AnchorTopRightObj = null;
	protected GameObject _AnchorBottomRightObj = null;
	protected GameObject _AnchorBottomLeftObj = null;
	protected GameObject _AnchorTopLeftObj = null;
	
	private Vector3 _uiRootPosition=new Vector3(0,0,0);
	private float _floatingTime=0.5f;
	public float DelayTime=0f;
	private float _flowDistace=150f;
	protected bool _isFlowIng = false;
	
	private System.Collections.Generic.Dictionary<UIAnchor.Side,Vector3> _dicPos=new System.Collections.Generic.Dictionary<UIAnchor.Side, Vector3>();



	protected bool _firstInited = false;
	
	public  override void Show ()
	{
		base.Show ();
	}
	public  override void Hide ()
	{
		base.Hide ();
	}
	
	public override void AddReference ()
	{
		base.AddReference ();
		// All four children must exist under these exact names. Find returns null for a missing
		// child, reading .gameObject on it then throws, and _SetAnchors is never reached.
		this._AnchorTopRightObj = this.transform.Find("AnchorTopRight").gameObject;
		this._AnchorBottomRightObj = this.transform.Find("AnchorBottomRight").gameObject;
		this._AnchorBottomLeftObj = this.transform.Find("AnchorBottomLeft").gameObject;
		this._AnchorTopLeftObj = this.transform.Find("AnchorTopLeft").gameObject;
		this._SetAnchors();
	}
	public override void AddEventListener ()
	{
		base.AddEventListener ();
	}
	public override void RemoveEventListener ()
	{
		base.RemoveEventListener ();
	}
	protected void _OnBottomRightFlowEnd()
	{
		this._SetAnchors();
		this._isFlowIng = false;
	}

	private void _SetAnchors()
	{
		this._SetAnchor(this._AnchorTopRightObj,UIAnchor.Side.TopRight);
		this._SetAnchor(this._AnchorBottomRightObj,UIAnchor.Side.BottomRight);
		this._SetAnchor (this._AnchorBottomLeftObj, UIAnchor.Side.BottomLeft);
		this._SetAnchor (this._AnchorTopLeftObj, UIAnchor.Side.TopLeft);
	}
	private void _SetAnchor(GameObject obj,UIAnchor.Side side)
	{
		// An existing UIWidget is reused; otherwise one is added so the object can take anchors.
		UIWidget anchor =obj.GetComponent<UIWidget>() ;
		if (anchor == null) 
		{
			anchor = obj.AddComponent<UIWidget>();
		}
		
		// Every branch below targets the root's transform and sets the same four edges; only the
		// relative values differ.
		UIRoot root = UIFrameCheck.GetUIRoot();
		if (side == UIAnchor.Side.TopLeft)
		{
			Transform tran =root.transform;	
			anchor.SetAnchor(tran);
			anchor.leftAnchor.target = tran;
			// Relative 0 takes the target's left or bottom edge and 1 its right or top edge. So
			// TopLeft is horizontal 0 and vertical 1, while TopRight below is 1 and 1.
			anchor.leftAnchor.relative = 0;	
			anchor.rightAnchor.relative = 0;	 
			anchor.topAnchor.relative = 1;	 
			anchor.bottomAnchor.relative = 1;	 
		}
		else if (side == UIAnchor.Side.TopRight)
		{
			Transform tran =root.transform;	
			anchor.SetAnchor(tran);
			anchor.leftAnchor.target = tran;
			anchor.leftAnchor.relative = 1;	 
			anchor.rightAnchor.relative = 1;	 
			anchor.topAnchor.relative = 1;	 
			anchor.bottomAnchor.relative = 1;	 
		}
		else if (side == UIAnchor.Side.BottomLeft)
		{
			Transform tran =root.transform;	
			anchor.SetAnchor(tran);
			anchor.leftAnchor.target = tran;
			anchor.leftAnchor.relative = 0;	 
			anchor.rightAnchor.relative = 0;	 
			anchor.topAnchor.relative = 0;	 
			anchor.bottomAnchor.relative = 0;	 
		}
		else if (side == UIAnchor.Side.BottomRight)
		{
			Transform tran =root.transform;	
			anchor.SetAnchor(tran);
			anchor.leftAnchor.target = tran;
			anchor.leftAnchor.relative = 1;	 
			anchor.rightAnchor.relative = 1;	 
			anchor.topAnchor.relative = 0;	 
			anchor.bottomAnchor.relative = 0;	 
		}
		// Only the first call for a side stores a position. Later runs from _OnBottomRightFlowEnd
		// leave the recorded value unchanged.
		if(!this._dicPos.ContainsKey(side))
		{
			this._dicPos[side]=obj.transform.localPosition;
		}
		anchor.enabled = true;

	}
}
