/*
 * Supplies PlayMaker state actions that compute world positions, heights and facings: midpoints
 * and points along a line, points on circles or annuli (delegated to ArpgAUX and ArpgUtility),
 * forward probes that stop at navigation blocks, ground-height and walkability queries, and
 * character or player positions looked up through cCharacterManager. Most actions do their work
 * once in OnEnter, write results into Fsm variables and call Finish. GameObjectStickAction keeps
 * running in OnUpdate, and GetCharacterPosition does so when everyFrame is set. A common pattern
 * is a chain of guards that finish early without writing outputs when an input is None, null,
 * empty or non-positive. Heights from NavigationCommon are compared with
 * NavigationCommon.ERRORGROUNDHEIGHT and replaced by a fallback height when they match.
 */
using UnityEngine;
using HutongGames.PlayMaker;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class CalcMiddleNodePositionAndTime : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmVector3 From;
		
		[RequiredField]
		[Tooltip("")]
		public FsmVector3 To;	
		
		[RequiredField]
		[Tooltip("")]
		[HasFloatSlider(0.01f,100f)]
        public FsmFloat Speed;
		
		[RequiredField]
		[Tooltip("")]
		public FsmFloat HeightFactor;	
		
		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmVector3 MiddlePosition;
		
		[Tooltip("") ]
		public FsmFloat TotalTime;
		
		public override void OnEnter()
		{
			// Distance drives both outputs: it scales the arc height and, divided by Speed, gives
			// the travel time.
			float _Distance = Vector3.Distance(From.Value,To.Value);
			
			// The midpoint's y is overwritten, not offset: it becomes Distance * HeightFactor in
			// absolute terms, ignoring the endpoints' heights. From (0,0,0) to (10,0,0) with
			// HeightFactor 0.5 gives MiddlePosition (5,5,0).
			Vector3 _MiddlePos = (From.Value + To.Value)/2.0f;
			
			//计算高度
			_MiddlePos.y = _Distance * HeightFactor.Value;
			
			MiddlePosition.Value = _MiddlePos;
			
			// The clamp to [0.01, 1000] keeps the division below away from zero, and it is written
			// back into the Speed variable, so the FSM sees the clamped value afterwards; a Speed
			// of 0 becomes 0.01.
			Speed.Value = Mathf.Clamp(Speed.Value,0.01f,1000f);
			
			// With the 10-unit example and Speed 4, TotalTime is 2.5; a clamped Speed of 0.01
			// gives 1000.
			TotalTime.Value = _Distance / Speed.Value;
						
			Finish ();
		}	
	}
	
	/// <summary>
	/// Finds the point Distance units along the From–To line, measured from From toward To when
	/// BaseFromPos is true, or from To toward From otherwise, then drops it onto the ground height
	/// when one is available.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class CalcGroundPositionFromTwoPosition : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmVector3 From;		
		
		[RequiredField]
		[Tooltip("")]
		public FsmVector3 To;
		
		[RequiredField]
		[Tooltip("")]
		public FsmFloat Distance;
		
		[Tooltip("")]
		public FsmBool BaseFromPos;		
		
		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmVector3 Position;
		
		public override void OnEnter()
		{
			
			// With From (0,0,0), To (10,0,0) and Distance 3, BaseFromPos true gives (3,0,0) and
			// false gives (7,0,0). When From equals To the normalized direction is the zero
			// vector, so the point is the base position itself.
			Vector3 _Dir = BaseFromPos.Value ? (To.Value - From.Value).normalized : (From.Value - To.Value).normalized;
			
			Vector3 _Pos = BaseFromPos.Value ? (From.Value + _Dir * Distance.Value) : (To.Value + Distance.Value * _Dir);
			
			float _GroundHeight = NavigationCommon.GetGroundHeight(_Pos.x, _Pos.z);
			
            // When the ground lookup returns the error sentinel, the y taken from the line is
            // kept.
            _Pos.y = _GroundHeight == NavigationCommon.ERRORGROUNDHEIGHT ? _Pos.y : _GroundHeight;
			
			Position.Value = _Pos;
			
			Finish();
		}	
	}
	
	/// <summary>
	/// Glues Slave to Master at Master's position plus Offset, optionally copying Master's world
	/// Euler rotation. The placement is applied on entry and again every frame. The action finishes
	/// only when a guard fails (a None or null object, or both variables holding the same object),
	/// so otherwise it runs until the state exits.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class GameObjectStickAction : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmGameObject Master;		
		
		[RequiredField]
		[Tooltip("")]
		public FsmGameObject Slave;
		
		[Tooltip("")]
		public FsmVector3 Offset;
		
		[Tooltip("")]
		public FsmBool SyncRotation;
		
		public override void OnEnter()
		{
			if(Master.IsNone || Slave.IsNone)
			{
				Finish();
				return;
			}
			
			if(Master.Value == null || Slave.Value == null)
			{
				Finish();
				return;
			}
						
			if(Master.Value == Slave.Value)
			{
				Finish();
       			return;				
			}
						
			// Rotation is copied, but Offset is added in world space, so the Offset does not turn
			// with Master.
			if(SyncRotation.Value)
			{
				Slave.Value.transform.eulerAngles = Master.Value.transform.eulerAngles;
			}
			
			Slave.Value.transform.position = Master.Value.transform.position + Offset.Value;
		}
		
		/// <summary>
		/// Repeats the OnEnter checks each frame, so the action stops as soon as either object is
		/// destroyed or a variable is cleared.
		/// </summary>
		public override void OnUpdate()
		{
			if(Master.IsNone || Slave.IsNone)
			{
				Finish();
				return;
			}
			
			if(Master.Value == null || Slave.Value == null)
			{
				Finish();
				return;
			}
						
			if(Master.Value == Slave.Value)
			{
				Finish();
				return;				
			}
						
			if(SyncRotation.Value)
			{
				Slave.Value.transform.eulerAngles = Master.Value.transform.eulerAngles;
			}
			
			Slave.Value.transform.position = Master.Value.transform.position + Offset.Value;
		}
	}	
	
	/// <summary>
	/// Looks up a scene flag by group id and name through SceneFlagObjectManager.Information and
	/// copies its position, direction and message into whichever outputs are bound.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class SceneFlagObjectInformation : FsmStateAction
	{
		[Tooltip("")]
		[RequiredField]
		public FsmInt GroupID;
		
		[RequiredField]
		[Tooltip("")]
		public FsmString FlagName;
		
		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmVector3 Position;
		
		[Tooltip("") ]
		public FsmFloat Direct;
		
		[Tooltip("") ]
		public FsmString Message;
		
		public override void OnEnter()
		{
			// A None id, or a None, null or empty name, ends the action with all outputs
			// untouched.
			if(GroupID.IsNone)
			{
				Finish();
				return ;
			}
			
			if(FlagName.IsNone)
			{
				Finish();
				return ;				
			}
			
			if(FlagName.Value == null)
			{
				Finish();
				return;
			}
			
			if(FlagName.Value == string.Empty)
			{
				Finish();
				return;					
			}
			
			// The locals start at zero and empty, so any ref argument the manager leaves unchanged
			// reaches the outputs as these defaults.
			Vector3 _Position = Vector3.zero;
			
			float _Direct = 0;
			
			string _Message = string.Empty;
			
			SceneFlagObjectManager.Information(GroupID.Value,
											   FlagName.Value,
											   ref _Position,
											   ref _Direct,
											   ref _Message);
			
			
			// Each output is optional and is written only when it is not None.
			if(!Position.IsNone)
			{
				Position.Value = _Position;
			}
			
			if(!Direct.IsNone)
			{
				Direct.Value = _Direct;
			}
			
			if(!Message.IsNone)
			{
				 Message.Value = _Message;
			}
			
			Finish();
			
		}	
	}
	

    [ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("辅助：圆上坐标")]
	public class GetPostionOnCircle : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		 public FsmVector3 Center;
		
		[RequiredField]
		[Tooltip("")]
		 public FsmFloat Radius;
		
		[RequiredField]
		[Tooltip("")]
		 public FsmFloat Angle;
		
		[ActionSection("返回值")]
		[RequiredField]
		[Tooltip("返回值给GameObject.")]
		public FsmVector3 ResultPosition;

		public override void OnEnter()
		{
			if(Center.IsNone)
			{
			    Finish();
			    return;				
			}
			
			if(Radius.IsNone)
			{
			    Finish();
			    return;				
			}
			
			// A zero or negative radius, like the None guards, finishes with ResultPosition
			// unchanged.
			if(Radius.Value <= 0)
			{
			    Finish();
			    return;				
			}
			
			if(Angle.IsNone)
			{
			    Finish();
			    return;				
			}
			
			
			// ResultPosition is checked last, so an unbound output skips the computation.
			if(ResultPosition.IsNone)
			{
				Finish();
				return;
			}
			
			ResultPosition.Value = ArpgAUX.GetPostionOnCircle(Center.Value,Radius.Value,Angle.Value);
		    Finish();
		}
	}


	/// <summary>
	/// Any None input or a radius of zero or less finishes without writing ResultPosition;
	/// otherwise it receives the ArpgAUX result for Center and Radius.
	/// </summary>
	[Tooltip("辅助：圆上随机坐标")]
    [ActionCategory("@ARPG_Action_Aux")]
	public class GetRandomPostionInCircle : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		 public FsmVector3 Center;
		
		[RequiredField]
		[Tooltip("")]
		 public FsmFloat Radius;
		
		[RequiredField]
		[ActionSection("返回值")]
		[Tooltip("返回值给GameObject.")]
		public FsmVector3 ResultPosition;

		public override void OnEnter()
		{
			if(Center.IsNone)
			{
			    Finish();
			    return;				
			}			
			
			if(Radius.IsNone)
			{
			    Finish();
			    return;				
			}
			
			if(Radius.Value <= 0)
			{
			    Finish();
			    return;				
			}
			
			if(ResultPosition.IsNone)
			{
				Finish();
				return;
			}
			
			ResultPosition.Value = ArpgAUX.GetValidRandomPostionInCircle(Center.Value,Radius.Value);
		    Finish();
		}
	}
	
	/// <summary>
	/// Uses the same guards as the other circle actions: None inputs or Radius &lt;= 0 finish with
	/// ResultPosition unchanged.
	/// </summary>
	[Tooltip("辅助：圆上随机有效坐标")]
    [ActionCategory("@ARPG_Action_Aux")]
	public class GetValidRandomPostionInCircle : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		 public FsmVector3 Center;
		
		[RequiredField]
		[Tooltip("")]
		 public FsmFloat Radius;
		
		[ActionSection("返回值")]
		[RequiredField]
		[Tooltip("返回值给GameObject.")]
		public FsmVector3 ResultPosition;

		public override void OnEnter()
		{
			if(Center.IsNone)
			{
			    Finish();
			    return;				
			}			
			
			if(Radius.IsNone)
			{
			    Finish();
			    return;				
			}
			
			if(Radius.Value <= 0)
			{
			    Finish();
			    return;				
			}
			
			if(ResultPosition.IsNone)
			{
				Finish();
				return;
			}
			
			ResultPosition.Value = ArpgAUX.GetValidRandomPostionInCircle(Center.Value,Radius.Value);
		    Finish();
		}
	}	
	
	/// <summary>
	/// Calls ArpgAUX.GetValidRandomPostionOnCircle; its guards match the other circle actions.
	/// </summary>
	[Tooltip("辅助：圆上随机有效坐标")]
    [ActionCategory("@ARPG_Action_Aux")]
	public class GetValidRandomPostionOnCircle : FsmStateAction
	{
		[Tooltip("")]
		[RequiredField]
		 public FsmVector3 Center;
		
		[Tooltip("")]
		[RequiredField]
		 public FsmFloat Radius;
		
		[Tooltip("返回值")]
		[ActionSection("返回值")]
		[RequiredField]
		public FsmVector3 ResultPosition;

		public override void OnEnter()
		{
			if(Center.IsNone)
			{
			    Finish();
			    return;				
			}			
			
			if(Radius.IsNone)
			{
			    Finish();
			    return;				
			}
			
			if(Radius.Value <= 0)
			{
			    Finish();
			    return;				
			}
			
			if(ResultPosition.IsNone)
			{
				Finish();
				return;
			}
			
			ResultPosition.Value = ArpgAUX.GetValidRandomPostionOnCircle(Center.Value,Radius.Value);
		    Finish();
		}
	}	
	
	/// <summary>
	/// Each radius is checked on its own for being bound and positive before both are passed to
	/// ArpgUtility.GetUnBlockPositionOnannular.
	/// </summary>
	[Tooltip("圆环内随机有效坐标")]
    [ActionCategory("@ARPG_Action_Aux")]
	public class GetUnBlockPositionOnannular : FsmStateAction
	{
		[Tooltip("")]
		[RequiredField]
		 public FsmVector3 Center;
		
		[Tooltip("")]
		[RequiredField]
		 public FsmFloat MinRadius;
		
		[Tooltip("")]
		[RequiredField]
		 public FsmFloat MaxRadius;
		
		[Tooltip("返回值给GameObject.")]
		[ActionSection("返回值")]
		[RequiredField]
		public FsmVector3 ResultPosition;

		public override void OnEnter()
		{
			if(Center.IsNone)
			{
			    Finish();
			    return;				
			}			
			
			if(MinRadius.IsNone)
			{
			    Finish();
			    return;				
			}
			
			if(MinRadius.Value <= 0)
			{
			    Finish();
			    return;				
			}
			
			if(MaxRadius.IsNone)
			{
			    Finish();
			    return;				
			}
			
			if(MaxRadius.Value <= 0)
			{
			    Finish();
			    return;				
			}
			
			if(ResultPosition.IsNone)
			{
				Finish();
				return;
			}
			
			ResultPosition.Value = ArpgUtility.GetUnBlockPositionOnannular(Center.Value,MinRadius.Value,MaxRadius.Value);
		    Finish();
		}
	}	

	/// <summary>
	/// Probes forward from AttackerRoot, turned by EulerAngle about world Y, in 0.5-unit steps up
	/// to Distance. It returns the farthest sample before the first navigation block, placed on the
	/// nav ground height.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]	
	public class GetCharacterForwardPositionWithGroundHeight : FsmStateAction
	{
		[Tooltip("")]
		[RequiredField]
		public FsmGameObject AttackerRoot;
		
		[Tooltip("")]
		[RequiredField]
		public FsmFloat Distance;									
		
		[Tooltip("")]
		[RequiredField]
		public FsmFloat EulerAngle;
		
		[ActionSection("返回值")]
		[RequiredField]
		[Tooltip("坐标")]
		public FsmVector3 Position;				
		
		public override void OnEnter()
		{
			if(AttackerRoot.IsNone)
			{
				Finish();
				return;					
			}
			
			if(AttackerRoot.Value == null)
			{
				Finish();
				return;					
			}
			
			if(Distance.IsNone)
			{
				Finish();
				return;					
			}			
		
			if(Position.IsNone)
			{
				Finish();
				return;					
			}

			#region 计算坐标
			// The probe starts at the root, so if the first sample is blocked or Distance is below
			// 0.5 the result is the character's own position.
			Vector3 _Position = AttackerRoot.Value.transform.position;

			// Samples are taken at 0.5, 1.0, 1.5 and so on while they do not exceed Distance:
			// Distance 1.7 tests 0.5, 1.0 and 1.5, so an end point between steps is never reached.
			// The loop stops at the first blocked sample, so points beyond an obstacle are never
			// considered.
			for(float _Dis = 0.5f; _Dis <= Distance.Value; _Dis += 0.5f)
			{
				Vector3 _NextPosition = CalculateNextPos(AttackerRoot.Value.transform,_Dis);

                if (NavigationCommon.IsBlock(_NextPosition.x, _NextPosition.z))
                {
                    break;
                }

                _Position = _NextPosition;
			}
					

            _Position.y = NavigationCommon.GetNavGroundHeight(_Position.x, _Position.z);

            // Where there is no nav ground, the character's own height replaces the sentinel.
            _Position.y = _Position.y == NavigationCommon.ERRORGROUNDHEIGHT ? AttackerRoot.Value.transform.position.y : _Position.y;
			#endregion
			
			Position.Value = _Position;
			
			Finish();							
		}
		
		/// <summary>
		/// Turns the real transform about world Y by EulerAngle to read the turned forward vector,
		/// then turns it back by the same amount so the character's facing is unchanged afterwards.
		/// This runs once per loop step, so the two rotations must stay paired.
		/// </summary>
		private Vector3 CalculateNextPos(Transform kTrans ,float kDis)
		{
			kTrans.Rotate(0, EulerAngle.Value, 0f,Space.World);			
			Vector3 _NextPosition = kTrans.position + kTrans.forward * kDis;			
			kTrans.Rotate(0, -EulerAngle.Value, 0f,Space.World);			
			return _NextPosition;
		}
	}
	
	/// <summary>
	/// Works like the forward probe above, but the origin is a character resolved from a string id
	/// through cCharacterManager. The reach can be extended by that character's CharacterRadius,
	/// and every failure leaves ErrorPosition in Position.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
    public class GetCharacterForwardPositionWithID : FsmStateAction
	{
        [ActionSection("传入错误值")]
        [RequiredField]
        [Tooltip("错误坐标")]
        public FsmVector3 ErrorPosition;
				   
        [Tooltip("")]
        [RequiredField]
        public FsmString CharacterID;
	
		[Tooltip("")]
		[RequiredField]
		public FsmFloat Distance;
		
		[Tooltip("")]
        [RequiredField]
		public FsmBool AddTargetRadius;	
		
		[Tooltip("")]
		[RequiredField]
		public FsmFloat EulerAngle;
		
		[Tooltip("坐标")]
		[ActionSection("返回值")]
        [RequiredField]
		public FsmVector3 Position;				
		
		public override void OnEnter()
		{
		    // Seeding Position with ErrorPosition first means every early return below reports the
		    // error value rather than a stale result.
		    Position.Value = ErrorPosition.Value;
		    if (string.IsNullOrEmpty(CharacterID.Value))
            {
                Finish();
                return;
            }

            if (Distance.IsNone)
            {
                Finish();
                return;
            }

            if (Position.IsNone)
            {
                Finish();
                return;
            }

			// A resolved id of 0 is treated as not found.
			ulong characterID = cCharacterManager.GetCharacterUlongIDFromStringID(CharacterID.Value);
			if(characterID == 0)
			{
                Finish();
                return;
			}
			
			iCharacterControllerBaseInterface _LockTarget = cCharacterManager.GetCharacterInAllGroup(characterID);
			
			if(_LockTarget == null)
			{
                Finish();
                return;
			}
			
			// Characters that are not AvailableTarget are skipped, leaving ErrorPosition.
			if(!_LockTarget.AvailableTarget)
			{
				Finish();
				return;				
			}

            {
                // The probe starts from ErrorPosition, not the target's root. If the first 0.5
                // step is blocked, or the reach is under 0.5, the x and z of ErrorPosition are
                // kept and only y is sampled again.
                Vector3 _Position = ErrorPosition.Value;

                float _Dis = Distance.Value;

                // With Distance 2 and CharacterRadius 0.6 the reach is 2.6, so samples run from
                // 0.5 through 2.5.
                if (AddTargetRadius.Value)
                {
                    _Dis += _LockTarget.CharacterRadius;
                }

                for (float _DisTemp = 0.5f; _DisTemp <= _Dis; _DisTemp += 0.5f)
                {
                    Vector3 _NextPosition = CalculateNextPos(_LockTarget.Root.transform, _DisTemp);
                    if (NavigationCommon.IsBlock(_NextPosition.x, _NextPosition.z))
                    {
                        break;
                    }

                    _Position = _NextPosition;
                }

                _Position.y = NavigationCommon.GetNavGroundHeight(_Position.x, _Position.z);

                // Where there is no nav ground, the target root's height replaces the sentinel.
                _Position.y = _Position.y == NavigationCommon.ERRORGROUNDHEIGHT ? _LockTarget.Root.transform.position.y : _Position.y;

                Position.Value = _Position;

                Finish();
            }
		}
		
		/// <summary>
		/// This is the same paired turn and turn-back as above, here briefly turning the target
		/// character's transform.
		/// </summary>
		private Vector3 CalculateNextPos(Transform kTrans ,float kDis)
		{
			kTrans.Rotate(0, EulerAngle.Value, 0f,Space.World);			
			Vector3 _NextPosition = kTrans.position + kTrans.forward * kDis;			
			kTrans.Rotate(0, -EulerAngle.Value, 0f,Space.World);			
			return _NextPosition;
		}
	}
				
	/// <summary>
	/// 获得 
	/// </summary>
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("地表面高度")]
	public class GetGroundHeight : FsmStateAction
	{
		[RequiredField] 
		
		[Tooltip("世界坐标（X/Z平面）")]
		public FsmVector2 Position;
		
		[RequiredField]
		[ActionSection("返回值")]
		[Tooltip("Height.")]
		public FsmFloat GroundHeight;
		
		public FsmBool IsValidGround;
		
		public override void OnEnter()
		{
			if(Position.IsNone)
			{
				Finish();
				return;
			}
			
			if(GroundHeight.IsNone)
			{
				Finish();
			    return;					
			}
			
			GroundHeight.Value =  NavigationCommon.GetGroundHeight(Position.Value);
			
            // GroundHeight is written even when it equals the sentinel, so callers should check
            // IsValidGround before using it.
            IsValidGround.Value = GroundHeight.Value != NavigationCommon.ERRORGROUNDHEIGHT;
			
			Finish();
		}
	}
	
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("地表面高度")]
	public class GetGroundHeightVec3 : FsmStateAction
	{		
		[Tooltip("世界坐标（X/Z平面）")]		
		[RequiredField] 
		public FsmVector3 Position;
		
		[Tooltip("Height.")]		
		[RequiredField]
		[ActionSection("返回值")]
		public FsmFloat GroundHeight;
		
		public FsmBool IsValidGround;
		
		public override void OnEnter()
		{
			if(Position.IsNone)
			{
				Finish();
				return;
			}
			
			if(GroundHeight.IsNone)
			{
				Finish();
			    return;					
			}
			
			// Only x and z of Position are used, so its y has no effect on the result.
			GroundHeight.Value =  NavigationCommon.GetGroundHeight(Position.Value.x, Position.Value.z);
			
            IsValidGround.Value = GroundHeight.Value != NavigationCommon.ERRORGROUNDHEIGHT;
			
			Finish();
		}
	}	

	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class PositionAtValidGround : FsmStateAction
	{
		[Tooltip("世界坐标（X/Z平面）")]
		[RequiredField] 
		public FsmVector2 Position;
	
		[ActionSection("返回值")]
		[RequiredField] 
		
		[Tooltip("")]
		public FsmBool AtValidGround;

		public override void OnEnter()
		{
			if(Position.IsNone)
			{
				Finish();
				return;
			}
			
			// The Vector2's y component is passed in the world z slot of IsValidGrid, matching the
			// x/z call in the Vector3 variant.
			AtValidGround.Value = NavigationCommon.IsValidGrid(Position.Value.x, Position.Value.y);
			
			Finish();
		}
	}
	
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class PositionAtValidGroundVec3 : FsmStateAction
	{
		[Tooltip("世界坐标（X/Z平面）")]
		[RequiredField] 
		public FsmVector3 Position;
	
		[ActionSection("返回值")]
		[RequiredField] 
		
		[Tooltip("")]
		public FsmBool AtValidGround;

		public override void OnEnter()
		{
			if(Position.IsNone)
			{
				Finish();
				return;
			}
			
			// Position.y is ignored; only the x/z cell is tested.
			AtValidGround.Value = NavigationCommon.IsValidGrid(Position.Value.x, Position.Value.z);
			
			Finish();
		}
	}

    [Tooltip("指定角色坐标")]
    [ActionCategory("@ARPG_Action_Aux")]
	public class GetCharacterPosition : FsmStateAction
{
        /// <summary>
        /// A found, available character gives its root position; a found but unavailable one gives
        /// DefaultPosition; an unknown id writes DefaultPosition and finishes. With everyFrame set,
        /// OnUpdate keeps tracking the cached character.
        /// </summary>
        [RequiredField]
        [Tooltip("")]
        public FsmString CharacterID;
	
		[Tooltip("")]
		public FsmVector3 DefaultPosition;
		
	    /// <summary>
	    /// When true, the reported y is the character's last valid ground height rather than its
	    /// root y.
	    /// </summary>
	    public bool IsGroudHeight = false;
        
        [RequiredField]
		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmVector3 Position;					

        public bool everyFrame = false;//是否每帧tracking指定角色坐标
		
		/// <summary>
		/// Cached by OnEnter for OnUpdate, and reset on entry and exit so a re-entered state never
		/// tracks the previous character.
		/// </summary>
		private ulong _characterID = 0;
		private iCharacterControllerBaseInterface _characterInstance = null;

		public override void OnEnter()
		{
			_characterID = 0;
			
			_characterInstance = null;
			
			//玩家ID
            if (CharacterID.IsNone)
            {
                Finish();
                return;
            }

            if (CharacterID.Value == null)
            {
                Finish();
                return;
            }

            if (CharacterID.Value == string.Empty)
            {
                Finish();
                return;
            }
            
            if (Position.IsNone)
            {
                Finish();
                return;
            }
			
			iCharacterControllerBaseInterface _CharacterInstance = cCharacterManager.GetCharacterInAllGroup(cCharacterManager.GetCharacterUlongIDFromStringID(CharacterID.Value));
			
			if(_CharacterInstance != null)
			{
				_characterID = _CharacterInstance.ID;			
				
				_characterInstance = _CharacterInstance;
				
				if(_CharacterInstance.AvailableTarget)
				{
					Vector3 _HeroPosition = _characterInstance.RootPosition;
					
					if(IsGroudHeight)
				    {
						_HeroPosition.y = _characterInstance.LastStandValidGroundHeight;
					}
					
					Position.Value = _HeroPosition;
				}
				else
				{
					Position.Value = DefaultPosition.Value;
				}
			}
			else
			{			
			    // This branch finishes whatever everyFrame is set to.
			    Position.Value = DefaultPosition.Value;				
			    Finish();									
			}

            if (!everyFrame)
			{
			    Finish();	
			}
		}
		
		public override void OnUpdate()
		{
			// While the cached id stays valid, Position follows the character each frame; frames
			// in which it is not AvailableTarget leave Position at its last value.
			if(cCharacterManager.ValidCharacter(_characterID))
			{
				if(_characterInstance != null && _characterInstance.AvailableTarget)
				{
					Vector3 _HeroPosition = _characterInstance.RootPosition;
					
					if(IsGroudHeight)
			        {
						_HeroPosition.y = _characterInstance.LastStandValidGroundHeight;
					}
					
					Position.Value = _HeroPosition;
				}
			}
			else
			{
				// Once the character is gone the cache is cleared and Position keeps its last
				// value; the action does not finish by itself.
				_characterID = 0;

                _characterInstance = null;
			}
		}
		
		public override void OnExit()
		{
			_characterID = 0;
			
			_characterInstance = null;							   
		}
	}	
	
	[Tooltip("指定角色坐标")]
    [ActionCategory("@ARPG_Action_Aux")]
	public class GetPlayerPosition : FsmStateAction
{	
		[ActionSection("返回值")]
		[Tooltip("")]
		[RequiredField]
		public FsmVector3 Position;					
		
		public override void OnEnter()
		{
		
            if (Position.IsNone)
            {
                Finish();
                return;
            }
			
			// With no player the result is Vector3.zero, which cannot be told apart from a real
			// position at the origin.
			if(cCharacterManager.Player != null)
			{
				Position.Value = cCharacterManager.Player.RootPosition;
			}
			else
			{
				 Position.Value = Vector3.zero;						
			}

		    Finish();	
		}
	}	

    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("指定角色坐标")]
    public class GetPlayerRoot : FsmStateAction
    {
        [ActionSection("返回值")]
        [Tooltip("")]
        [RequiredField]
        public FsmGameObject Root;

        [Tooltip("")]
        public FsmBool PlayerIsValid;

        public override void OnEnter()
        {
            // Both outputs are reset before the lookup, so a missing player leaves Root null and
            // PlayerIsValid false rather than values from an earlier run.
            PlayerIsValid.Value = false;
            Root.Value = null;
            if (cCharacterManager.Player != null)
            {
                Root.Value = cCharacterManager.Player.Root;
                PlayerIsValid.Value = true;
            }
            Finish();
        }
    }	
	
	[Tooltip("指定角色坐标")]
    [ActionCategory("@ARPG_Action_Aux")]
	public class SetPlayerPosition : FsmStateAction
{				
		[Tooltip("")]
		[RequiredField]
		public FsmVector3 Position;					
		
		public override void OnEnter()
		{
		    if (Position.IsNone)
            {
                Finish();
                return;
            }
			
			// With no player the action finishes without moving anything.
			if(cCharacterManager.Player != null)
			{
				cCharacterManager.Player.SetPosition(Position.Value);
			}
			
			Finish();
		}
	}	
		
	/// <summary>
	/// 获得 朝向向量
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class GetCharacterForwardEulerByY : FsmStateAction
	{
		[RequiredField] 
		
		[Tooltip("")]
		public FsmGameObject CharacterRoot;
		
		[ActionSection("返回值")]
		[RequiredField]
		
		[Tooltip("")]
		public FsmFloat ForwardEulerAngle;
		
		public override void OnEnter()
		{
			if(CharacterRoot.IsNone)
			{
				Finish();
				return;
			}
			
			if(CharacterRoot.Value == null)
			{
				Finish();
				return;
			}

            if (ForwardEulerAngle.IsNone)
            {
                Finish();
                return;
            }

			// Unity reports eulerAngles in degrees from 0 to 360, so a facing slightly left of
			// world forward reads about 350, not -10.
			ForwardEulerAngle.Value = CharacterRoot.Value.transform.eulerAngles.y;
			
			Finish();
		}
    }
}
