/*
 * Collects the body parts that can be hit: the config's HitedAgents are gathered into a list of
 * GameObjects, a list of components and an object-to-agent map. These are shared with
 * HitedReceiverAgent and kept in line with the camp, death and unbind state through overrides that
 * extend the base lifecycle. The hit Animation is found by searching the character hierarchy for a
 * bone with a fixed name.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class iCharacterController_Damaged_Interface : iCharacterController_Picked_Interface
{
	private static readonly string mHitAnimationBoneName = "Bip01 Spine1";
	
	public Animation mHitAnimationRef;
	
	public List<GameObject> mHitedAgentObjects = new List<GameObject>();
	public List<HitedAgent> mHitedAgentComponents = new List<HitedAgent>();
	
	public Dictionary<GameObject, HitedAgent> mObjectHitedAgentDict = new Dictionary<GameObject, HitedAgent>();
	
	/// <summary>
	/// Aims at the first hit agent's target transform when it has one, otherwise at ManualPosition.
	/// </summary>
	public override Vector3 ManualHitPosition 
	{
		get
		{
			if(mHitedAgentComponents.Count > 0)
			{
				if(mHitedAgentComponents[0].mShootTargetPositionTransformAgentRef != null)
				{
					return mHitedAgentComponents[0].mShootTargetPositionTransformAgentRef.position;
				}
				return ManualPosition;
			}
			return ManualPosition;
		}
	}

	#region iCharacterState interface
	
	public override void ProcessCharacterHitedAnimation()
	{
		GetHitAnimation(mCharacterRootGameObjectRef);
		base.ProcessCharacterHitedAnimation();
	}

	/// <summary>
	/// Depth-first search. The return only ends the current branch, so the parent's loop goes on,
	/// and the last match in traversal order wins; with no match the previous reference is kept.
	/// </summary>
	private void GetHitAnimation(GameObject _node)
	{
		if(_node.name == mHitAnimationBoneName)
		{
			mHitAnimationRef = _node.GetComponent<Animation>();
			return;
		}
		else
		{
			if(_node.transform.childCount > 0)
			{
				for(int i = 0; i < _node.transform.childCount; i++)
				{
					Transform childNode = _node.transform.GetChild(i);
					GetHitAnimation(childNode.gameObject);
				}
			}
		}
	}

	#endregion
	
	public HitedAgent GetHitedAgentFromGameObject(GameObject _obj)
	{
		if(mObjectHitedAgentDict.ContainsKey(_obj))
		{
			return mObjectHitedAgentDict[_obj];
		}
		return null;
	}

	public override void ProcessDead()
	{
		for(int i = 0; i < mHitedAgentObjects.Count; i++)
		{
			iCharacterControllerBaseInterface._SetCharacterToDead(mHitedAgentObjects[i]);
		}
		base.ProcessDead();
	}

	public override void SetCharacterCamp()
	{
		base.SetCharacterCamp();
		
		for(int i = 0; i < mHitedAgentObjects.Count; i++)
		{
			iCharacterControllerBaseInterface._SetCharacterDamageObjectTagAndLayer(BattleCamp, mHitedAgentObjects[i]);
		}
	}

	/// <summary>
	/// Dictionary.Add throws on a duplicate, so the same HitedAgent object listed twice, or this
	/// running a second time without Destory clearing the map, raises an exception.
	/// </summary>
	public override void ProcessDamageObjects()
	{
		base.ProcessDamageObjects();

		if(ConfigDataDescRef != null && ConfigDataDescRef.HitedAgents != null && ConfigDataDescRef.HitedAgents.Length > 0)
		{
			for(int i = 0; i < ConfigDataDescRef.HitedAgents.Length; i++)
			{
				mHitedAgentObjects.Add(ConfigDataDescRef.HitedAgents[i].gameObject);
				mObjectHitedAgentDict.Add(ConfigDataDescRef.HitedAgents[i].gameObject, ConfigDataDescRef.HitedAgents[i]);
			}
		}
	}

	public override void GetCharacterAgentComponent()
	{
		base.GetCharacterAgentComponent();
		
		if(ConfigDataDescRef != null && ConfigDataDescRef.HitedAgents != null && ConfigDataDescRef.HitedAgents.Length > 0)
		{
			for(int i = 0; i < ConfigDataDescRef.HitedAgents.Length; i++)
			{
				mHitedAgentComponents.Add(ConfigDataDescRef.HitedAgents[i]);
			}
		}
	}

	/// <summary>
	/// The receiver gets the same List instances, so later Adds and Clears show up there; the
	/// animation is copied once, so it must already have been found by
	/// ProcessCharacterHitedAnimation.
	/// </summary>
	public override void ProcessComponentInnerRefence()
	{
		base.ProcessComponentInnerRefence();
		
		for(int i = 0; i < mHitedAgentComponents.Count; i++)
		{
			mHitedAgentComponents[i].mCharacterHitedReceiverAgentRef = HitedReceiverAgent;
			mHitedAgentComponents[i].Owner = this;
		}
		
		HitedReceiverAgent.mHitedAgentObjects = mHitedAgentObjects;
		HitedReceiverAgent.mHitedAgentComponents = mHitedAgentComponents;
		HitedReceiverAgent.mHitAnimationRef = mHitAnimationRef;
	}
	
	public override void ActiveCharacter()
	{
		base.ActiveCharacter();
		
		for(int i = 0; i < mHitedAgentObjects.Count; i++)
		{
			mHitedAgentObjects[i].gameObject.SetActive(true);
		}
	}
	
	public override void UnbindCharacter()
	{
		// The null check also skips GameObjects that Unity has destroyed, because Unity overloads
		// == for them.
		for(int i = 0; i < mHitedAgentObjects.Count; i++)
		{
			if(mHitedAgentObjects[i] != null)
			{
				UnityLayerAndTags.SetToDead(mHitedAgentObjects[i]);
			}
		}
		
		base.UnbindCharacter();
	}
	
	public override void Destory()
	{
		for(int i = 0; i < mHitedAgentComponents.Count; i++)
		{
			mHitedAgentComponents[i].Destory();
		}
		
		mHitedAgentObjects.Clear();
		mHitedAgentComponents.Clear();
		mObjectHitedAgentDict.Clear();
		mHitAnimationRef = null;
		
		base.Destory();
	}

	/// <summary>
	/// A target counts only when it is alive, auto-locked, active, past its born state and has a
	/// valid entity.
	/// </summary>
	public override bool AvailableTarget 
	{
		get
		{
			return !IsDead && AutoLocked && IsActived && !BornState && EntityIsValid;
		}
	}
	
	/// <summary>
	/// An attacker ID of 0 is ignored; otherwise the event reaches the AI only while the character
	/// is alive and active.
	/// </summary>
	public override void AIEventHostHited(ulong attackerID)
	{
		if(attackerID == 0)
			return;
		
		if (!IsDead && IsActived)
		{
			if (AI != null)
				AI.AIEventHostHited(attackerID);
		}		
	}
}
