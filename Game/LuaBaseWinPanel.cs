/*
 * Adds a step after the Lua AddReference. If a Cover/Background child exists, it is cached and
 * given a fixed-size BoxCollider, created when missing.
 */
using UnityEngine;
using XLua;
/// <summary> 窗口面板的Lua组件，额外给遮罩背景加上碰撞盒 </summary>
[LuaCallCSharp]
public class LuaBaseWinPanel : LuaBaseSubPanelComp
{	
	public override void AddReference ()
	{
		base.AddReference();

		if(transform.Find("Cover/Background") != null)
		{
			_cover = transform.Find("Cover").gameObject;
			_bgSprite = transform.Find("Cover/Background").gameObject;
		}

		_InitBoxSize();
	}

	private void _InitBoxSize()
	{
		if(_bgSprite != null)
		{
			BoxCollider tmp = _bgSprite.GetComponent<BoxCollider>();
			if(tmp == null)
			{
				tmp = _bgSprite.gameObject.AddComponent<BoxCollider>();
			}
			tmp.size = new Vector3(2048,1920,0);
		}
	}

	private GameObject _cover;
	private GameObject _bgSprite;
}
