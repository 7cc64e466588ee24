/*
 * Skill-cooldown template bound to the GameUnit found by the base class's _id; it reports zero
 * owned SP and ends its SP update callback when listeners are removed.
 */
using UnityEngine;

public class UIPetSkillCDTemplate : UISkillCDTemplate
{
	private GameUnit _petUnit;

	private ViAsynCallback<ViReceiveDataNode, object> _PetSPUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

	// 获取对应脚本指针
	public static UISkillCDTemplate Get(GameObject go)
	{
		// Returns the existing component or adds one, so repeated calls on the same GameObject
		// return one instance.
		var curCom = go.transform.GetComponent<UIPetSkillCDTemplate>();
		if (curCom == null)
		{
			curCom = go.AddComponent<UIPetSkillCDTemplate>(); 
		}
		return curCom;
	}

	public override void AddEventListener()
	{
		base.AddEventListener();

		if (_petUnit != null)
		{
		}
	}

	private void _OnPetSPUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		// Forwards SP changes to the base class's _CheckSP2.
		_CheckSP2();
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();

		_PetSPUpdateCallBack.End();
	}

	protected override int _OwnSP()
	{
		// Returns 0 whether or not a unit is bound.
		if (_petUnit == null)
			return 0;

		return 0;
	}

	//设置角色id（主角或宠物）
	protected override void _SetTargetUnit()
	{
		base._SetTargetUnit();

		// Runs after the base has set _id, and the lookup may give null, which _OwnSP checks.
		var gameUnit = GameUnit.GetGameUnit(_id);
		_petUnit = gameUnit;
	}
}
