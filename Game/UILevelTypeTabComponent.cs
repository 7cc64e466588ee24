/*
 * Implements a single tab button. init stores the tab ID and click callback and finds the child
 * objects, so it must run before SetData. SetData hides SelectedView on the tab whose ID matches
 * the current one and shows it on every other tab. A click only reports the tab ID; the owner must
 * call SetData to refresh the view.
 */
using UnityEngine;
public class UILevelTypeTabComponent : MonoBehaviour
{
	#region member
	private GameObject SelectedView;
	private GameObject SelectBtn;
	private int tabId;//选项卡ID
	private int selectedTabId;
	public UIDelegate.Dele<int> OnTabClick;
	#endregion
	
	#region method 
	public virtual void init(int tabId, UIDelegate.Dele<int> selectCallBack)
	{
		this.tabId = tabId;
		this.OnTabClick = selectCallBack;
		SelectedView = this.transform.Find("SelectedView").gameObject;
		SelectBtn= this.transform.Find("SelectBtn").gameObject;
		UIEventListener.Get(SelectBtn.gameObject).onClick = new UIEventListener.VoidDelegate(_OnClick); 
	}
	
	public virtual void SetData(int currentTabId)
	{
		selectedTabId = currentTabId;
		initView();
	}
	
	
	private void initView()
	{
		bool isSelected = selectedTabId == tabId;
		SelectedView.SetActive(!isSelected);
	}
	
	private void _OnClick(GameObject go)
	{
	   if(this.OnTabClick!= null)OnTabClick(tabId);
	}
	#endregion 
}
