/*
 * Shows edge-of-screen arrow icons for off-screen enemies and own-side heroes, plus a separate
 * arrow that points toward a trigger position. On Show and on every Update while CanUpdate is
 * true, _ShowMonsters gathers and filters characters, converts their world positions into UI
 * coordinates with the screen centre at the origin, and hands each one to _AddMonstersDic. That
 * method keeps one icon per character id in _monsterTipDic, reusing pooled icons from the discard
 * stack before cloning the template, and clamps off-screen positions onto an inset rectangle
 * through _GetIntersection. Ids on MonsterTipDAL's death list are then sent back to the pool.
 * AddReference must run first, because it finds the child objects and sets _width and _height,
 * which all the position maths depends on.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMonsterTipComponent : BaseSubPanelComp
{
	// 怪物提示图标容器
	private GameObject _monsterTipRoot;

	// 怪物提示模板
	private GameObject _monsterTipTemplete;

	// 方向提示图标
	private GameObject _dirTipGo;

	// 怪物提示图标缓存
	private Dictionary<ulong, GameObject> _monsterTipDic = new Dictionary<ulong, GameObject>();
	/// <summary>
	/// Icons released by RemoveMonstersTip are hidden and pushed here, and _AddMonstersDic pops
	/// from this stack before cloning a new icon.
	/// </summary>
	private Stack<GameObject> _monsterTipDiscardPoolStack = new Stack<GameObject>();

	// 屏幕UI
	private float _width;
	private float _height;

	// 屏幕中心
	private ViVector3 _centerPos;

	// 方向提示
	public bool _showTriggerDir = false;
	// 触发源
	private Vector3 _triggerPos;

	private float TempTime;

	// 计时
	private ViTimeNode1 _tipTimerNode = new ViTimeNode1();
	//是否能刷新
	public bool CanUpdate = true;

	public override void AddReference()
	{
		base.AddReference();

		_monsterTipRoot = transform.Find("AnchorCenter/MonsterTip").gameObject;
		_monsterTipTemplete = transform.Find("AnchorCenter/MonsterTip/TipItem").gameObject;
		_monsterTipTemplete.SetActive(false);
		_dirTipGo = transform.Find("AnchorCenter/DirTip/TipItem").gameObject;
		_dirTipGo.SetActive(false);

		// Width is in NGUI root units and comes from the camera aspect; for example, aspect 16/9
		// with manualHeight 720 gives 1280, so centred x runs from -640 to 640.
		_width = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight;
		_height = cWndManager.mUIRootAgentRef.manualHeight;
	}

	public override void Show()
	{
		base.Show();

		// Refreshes at once so the icons are placed before the first Update.
		_RefleshCDTimes();
	}

	public override void Hide()
	{
		base.Hide();

		_tipTimerNode.Detach();
	}

	// 清空图标
	private void _ClearMonstersTipDic()
	{
		// Destroys the mapped icons outright instead of pooling them, and leaves the discard stack
		// as it is.
		foreach (var j in _monsterTipDic.Values)
		{
			NGUITools.Destroy(j);
		}
		_monsterTipDic.Clear();
	}

	// 添加怪物ui
	private void _AddMonstersDic(ulong id, ViVector3 pos, bool hero)
	{
		// 如果字典不存在 则先创建实例
		if (!_monsterTipDic.ContainsKey(id))
		{
			GameObject go;
			if (_monsterTipDiscardPoolStack.Count > 0)
			{
				go = _monsterTipDiscardPoolStack.Pop();
			}
			else
			{
				go = NGUITools.AddChild(_monsterTipRoot, _monsterTipTemplete);
			}
			// From now on this id keeps the same icon every frame until RemoveMonstersTip releases
			// it.
			_monsterTipDic[id] = go;
		}

		// 在屏幕范围内
		if (!_OutScreenArea(pos))
		{
			// An on-screen character keeps its dictionary entry, and its icon is only hidden.
			_monsterTipDic[id].transform.gameObject.SetActive(false);
		}
		// 在屏幕外 显示箭头
		else
		{
			_monsterTipDic[id].gameObject.SetActive(true);

			// 计算边界位置
			var outPos = pos;
			var outAngles = new ViVector3(0, 0, 0);
			// The rectangle is inset 150 units from each edge, passed as left, right, top, bottom;
			// at 1280x720 that is x -490..490 and y -210..210.
			_GetIntersection(pos, _centerPos, ref outPos, ref outAngles, -_width / 2 + 150, _width / 2 - 150, _height / 2 - 150, -_height / 2 + 150);

			// 设置位置
			_monsterTipDic[id].transform.localPosition = new Vector3(outPos.x, outPos.y, 0);
			_monsterTipDic[id].transform.localEulerAngles = new Vector3(0, 0, outAngles.z);

			_monsterTipDic[id].GetComponent<UISprite>().spriteName = hero ? "WoFangBiaoShi" : "XiaoGuaiBiaoShi";
			// Giving own-side heroes the higher depth draws their icon on top when it overlaps an
			// enemy's.
			_monsterTipDic[id].GetComponent<UISprite>().depth = hero ? 1 : 0; // 我方有些怪会比怪跑的快 导致覆盖后需要调整depth
		}
	}

	// 计算屏幕边界点（相对中心点）
	private void _GetIntersection(ViVector3 pos, ViVector3 centerPos, ref ViVector3 targetPos, ref ViVector3 eulerAngles, float lx, float rx, float ty, float by)
	{
		//计算旋转朝向
		eulerAngles.z = Quaternion.FromToRotation(Vector3.up, new Vector3(centerPos.x - pos.x, centerPos.y - pos.y)).eulerAngles.z - 90;

		// The slope and intercept describe the line through the centre and the target, which is
		// then intersected with each edge in turn.
		var k = (centerPos.y - pos.y) / (centerPos.x - pos.x);
		var b = centerPos.y - k * centerPos.x;
		var maxX = Mathf.Max(centerPos.x, pos.x);
		var minX = Mathf.Min(centerPos.x, pos.x);
		var maxY = Mathf.Max(centerPos.y, pos.y);
		var minY = Mathf.Min(centerPos.y, pos.y);
		// Tries the top edge, then the bottom, right and left, and keeps the first hit that lies
		// between the two points and within that edge's span. For example, with centre (0,0), pos
		// (800,400) and the 1280x720 bounds, k=0.5 and the top edge gives (420,210). If no edge
		// matches, targetPos keeps the value the caller passed in.
		float x;
		var y = ty;
		x = (y - b) / k;
		if (y >= minY && y <= maxY && x >= minX && x <= maxX && x >= lx && x <= rx)
		{
			targetPos.x = x;
			targetPos.y = y;
			return;
		}
		y = by;
		x = (y - b) / k;
		if (y >= minY && y <= maxY && x >= minX && x <= maxX && x >= lx && x <= rx)
		{
			targetPos.x = x;
			targetPos.y = y;
			return;
		}
		// For example, pos (1000,100) gives k=0.1; top y=210 and bottom y=-210 both fall outside
		// 0..100, so the right edge wins at (490,49).
		x = rx;
		y = x * k + b;
		if (x >= minX && x <= maxX && y >= minY && y <= maxY && y >= by && y <= ty)
		{
			targetPos.x = x;
			targetPos.y = y;
			return;
		}
		x = lx;
		y = x * k + b;
		if (x >= minX && x <= maxX && y >= minY && y <= maxY && y >= by && y <= ty)
		{
			targetPos.x = x;
			targetPos.y = y;
			return;
		}
	}

	// 是否在屏幕范围外
	private bool _OutScreenArea(ViVector3 pos)
	{
		// Only points strictly beyond half the width or height count as outside, so a point
		// exactly on the edge stays hidden.
		if (pos.x < -_width / 2)
			return true;
		if (pos.x > _width / 2)
			return true;
		if (pos.y < -_height / 2)
			return true;
		if (pos.y > _height / 2)
			return true;
		return false;
	}

	public void AddMonstersTip(ulong id, ViVector3 pos, bool hero)
	{
		_AddMonstersDic(id, pos, hero);
	}

	public void RemoveMonstersTip(ulong id)
	{
		if (_monsterTipDic.ContainsKey(id))
		{
			// Ids with no icon are ignored; a known icon is hidden through the local Destroy and
			// kept in the pool for reuse.
			_monsterTipDiscardPoolStack.Push(_monsterTipDic[id].gameObject);
			Destroy(_monsterTipDic[id].gameObject);
			_monsterTipDic.Remove(id);
		}
	}

	/// <summary>
	/// Inside this class, calls to Destroy with a GameObject resolve to this overload, which only
	/// deactivates the object.
	/// </summary>
	void Destroy(GameObject go)
	{
		go.SetActive(false);
	}

	private void _RefleshCDTimes()
	{
		_ShowMonsters();
		_ShowDir();
	}

    void Update()
    {
        if (!CanUpdate)
        {
            return;
        }
		_RefleshCDTimes();
	}

	// 显示附近怪物箭头
	public float Duration = 0.05f;
	private void _ShowMonsters()
	{
		// 遍历所有怪
		var listMonster = new List<iCharacterControllerBaseInterface>();
		// Enemies and own-side heroes go into a single list, and the camp check below picks each
		// one's sprite.
		listMonster.AddRange(cCharacterManager.LocalEnemyCharactersList); //npc
		listMonster.AddRange(cCharacterManager.AllHeroTypeEntity); //本方hero
		
		for (var i = 0; i < listMonster.Count; ++i)
		{
			if (listMonster[i].IsSpiritBeastEntity)
				continue;

			// Only characters that are not from the hero table are looked up in MonsterBasic, and
			// they are skipped when HideUI is above zero.
			if (!listMonster[i].mCharaceterConfig.IsHeroTable)
			{
				var monsterTid = listMonster[i].mCharaceterConfig.mCharacterTemplateID;
				var monsterBasic = ViSealedDB<MonsterBasic>.GetData(monsterTid);
				if (monsterBasic.HideUI > 0)
					continue;
			}

			// Characters with no AI, or whose AI is not executing, get no icon.
			if (listMonster[i].AI == null || !listMonster[i].AI.ExecAI)
				continue;

			// 玩家死亡过滤
			if (listMonster[i].IsDead)
				continue;

			// 过滤召唤物
			if (listMonster[i].IsSummon)
				continue;

			//过滤基地阻挡
			var transformPos = listMonster[i].AveWorldPosition;
			if (NavigationCommon.IsBlock(transformPos.x, transformPos.z))
				continue;

			// 转换到UI世界
			var uiPos = cWndManager.CalcWorldPositionToNGUI(transformPos);

			// 偏移到原点中心
			var pos = new ViVector3(uiPos.x - _width / 2, uiPos.y - _height / 2, 0);

			// 背后的怪物翻转
			var outpos = cMainCameraManager.MainCamera.transform.InverseTransformPoint(transformPos);
			// A point behind the camera projects mirrored, so negating it makes the arrow point to
			// the side the character is really on.
			if (outpos.z < 0)
				pos = new ViVector3(-pos.x, -pos.y, 0);

			// 显示图标
			AddMonstersTip(listMonster[i].ID, pos, listMonster[i].BattleCamp == LocalEntityCamp.Camp_LocalHero);
		}

		// 清理无效ui
		var deathList = MonsterTipDAL.Instance.GetDeathList();
		for (var i = 0; i < deathList.Count; i++)
		{
			var id = deathList[i];
			RemoveMonstersTip(id);
		}
	}

	/// <summary>
	/// When no position is given, triggerPos defaults to the zero vector.
	/// </summary>
	public void SetTriggerDirState(bool show, Vector3 triggerPos = default(Vector3))
	{
		_showTriggerDir = show;
		_triggerPos = triggerPos;
	}

    public void HideTriggerDir()
    {
        _showTriggerDir = false;
    }

	/// <summary>
	/// Places the direction arrow on an ellipse with semi-axes 160 (x) and 140 (y), where the
	/// ellipse meets the line toward the trigger.
	/// </summary>
	void _ShowDir()
	{
		if (_showTriggerDir)
		{
			_dirTipGo.SetActive(true);

			// 转换到UI世界
			var uiPos = cWndManager.CalcWorldPositionToNGUI(_triggerPos);

			// 偏移到原点中心
			var pos = new Vector3(uiPos.x - _width / 2, uiPos.y - _height / 2, 0);

			var center = Vector3.zero;
			var k = (center.y - pos.y) / (center.x - pos.x);
			var a = 160;
			var b = 140;
			// Solves x²/a² + (kx)²/b² = 1; Sqrt returns a non-negative value, so the next lines
			// restore the signs from pos. For example, pos (100,100) gives k=1 and x ≈ 105.4, and
			// then y ≈ 105.4.
			var x = Mathf.Sqrt(a * a * b * b / (b * b + a * a * k * k));
			if (pos.x < center.x)
				x = -x;
			var y = Mathf.Sqrt((a * a * b * b - b * b * x * x) / (a * a));
			if (pos.y < center.y)
				y = -y;
			var outPos = new Vector3(x, y, 0);

			_dirTipGo.transform.localPosition = outPos;

			var outAngles = Vector3.zero;
			// Uses the same rotation formula as the monster icons, so both arrows share one sprite
			// orientation.
			outAngles.z = Quaternion.FromToRotation(Vector3.up, new Vector3(_centerPos.x - pos.x, _centerPos.y - pos.y)).eulerAngles.z - 90;
			_dirTipGo.transform.localEulerAngles = outAngles;
		}
		else
			_dirTipGo.SetActive(false);
	}
}
