/*
 * Sinks a dead character's body into the ground. StartBodyDownEffect records the start position
 * and time and enables the component. Update then waits DeadBodyKeepTimeLenght seconds and moves
 * the body down each frame until it has travelled BodyDownDistance from the start. At that point
 * BodyDownEffectIsEnd notifies the Owner and disables the component, so Update runs only while an
 * effect is in progress.
 */
using UnityEngine;

public class CharacterDeadBodyDownEffectController : iAgentBaseInterface
{
	public static readonly float DeadBodyKeepTimeLenght = 1f;
	
	[System.NonSerialized()]
	[HideInInspector()]
	public bool BodyDownIsExec = false;
	
	[System.NonSerialized()]
	[HideInInspector()]
	public float BodyDownDistance = 1.5f;
	
	[System.NonSerialized()]
	[HideInInspector()]
	public float BodyDownSpeed = 0.3f;
	
	[System.NonSerialized()]
	[HideInInspector()]
	public Vector3 StartBodyDownPosition = Vector3.zero;
	
	[System.NonSerialized()]
	[HideInInspector()]
	public float BodyDownEffectStartTime = float.MinValue;
	
	public void StartBodyDownEffect(float _downDistance, float _downSpeed)
	{
		// Inputs are clamped to 0.1-100 units and 0.1-10 units per second. With the defaults of
		// 1.5 and 0.3, the body rests 1 s and then sinks for about 5 s.
		BodyDownDistance = Mathf.Clamp(_downDistance, 0.1f, 100f);
		BodyDownSpeed = Mathf.Clamp(_downSpeed, 0.1f, 10f);
		StartBodyDownPosition = this.transform.position;
		BodyDownIsExec = true;
		BodyDownEffectStartTime = Time.timeSinceLevelLoad;
		if (!this.enabled)
		{
			this.enabled = true;
		}
	}
	
	public void StopBodyDownEffect()
	{
		BodyDownIsExec = false;
		if (this.enabled)
		{
			this.enabled = false;
		}
	}
	
	public void BodyDownEffectIsEnd()
	{
		if (Owner != null)
		{
			Owner.DeadBodyDownEffectIsEnd();
		}
		BodyDownIsExec = false;
		if (this.enabled)
		{
			this.enabled = false;
		}
	}
	
	void Start()
	{
		// Keeps Update from running on a fresh component until an effect is started.
		if (!BodyDownIsExec)
		{
			this.enabled = false;
		}
	}
	
	void Update()
	{
		if (!BodyDownIsExec)
		{
			this.enabled = false;
			return;
		}
		
		if (cGameChiefDispatcher.IsSellte)
		{
			// When IsSellte is set, the body drops the full distance in one frame and the effect
			// ends at once, without the 1 s rest.
			Vector3 pos = this.transform.position;
			pos.y = pos.y - BodyDownDistance;
			this.transform.position = pos;
			BodyDownEffectIsEnd();
			return;
		}
		
		if (Time.timeSinceLevelLoad - BodyDownEffectStartTime >= DeadBodyKeepTimeLenght)
		{
			Vector3 _speed = Vector3.down * BodyDownSpeed * Time.deltaTime;
			this.transform.position = this.transform.position + _speed;
			if (ArpgAUX.PositionDistanceIsGreaterEqual(this.transform.position, StartBodyDownPosition, BodyDownDistance))
			{
				BodyDownEffectIsEnd();
			}
		}
	}
	
	void OnDisable()
	{
		// Clearing the flag here means that re-enabling the component alone does not resume an
		// effect; StartBodyDownEffect must be called again.
		BodyDownIsExec = false;
	}
	
	public override void BindToCharacter()
	{
		base.BindToCharacter();
		if (this.enabled)
		{
			this.enabled = false;
		}
		BodyDownIsExec = false;
	}
	
	public override void UnbindCharacter()
	{
		if (this.enabled)
		{
			this.enabled = false;
		}
		BodyDownIsExec = false;
		base.UnbindCharacter();
	}
	
	public override void Destory()
	{
		BodyDownIsExec = false;
		if (this.enabled)
		{
			this.enabled = false;
		}
		base.Destory();
	}
}
