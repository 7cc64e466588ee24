/*
 * Defines PlayMaker actions for level scripts; each does its work in OnEnter and calls Finish in
 * that same call, so none of them spans frames or needs OnUpdate. Most pass straight through to
 * game singletons or static modules: battle UI and menus, dialog and movie display, damage text,
 * navigation layers, waypoints, triggers and level events. The skill distance factor actions share
 * static fields on CharacterConfigDefine. Each Set action clamps its input to the min and max
 * limits and writes one field, picked by a plain inspector choice. The matching Get action reads
 * that same field back, so a Get sees a new value only after its Set has run. Other actions copy
 * game data into FSM variables for later states to read: a trigger table row, the current mission
 * or the player object.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;




namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Starts the pre-battle effect on the battle UI singleton and calls Finish right after, so any
	/// waiting for the effect must be done by a later action or state.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class PlayPreBattleMovie : FsmStateAction
	{
    
        public PlayPreBattleMovie()
        {

        }
		
		public override void OnEnter()
		{
            UIBattleDAL.Instance.PlayPreBattleEffect();
			Finish();		
		}
	}
	
	/// <summary>
	/// Shows the battle UI through UIBattleDAL; HideBattleWnd below is its counterpart, and neither
	/// keeps any state of its own.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class ShowBattleWnd : FsmStateAction
	{
    
        public ShowBattleWnd()
        {

        }
		
		public override void OnEnter()
		{
            UIBattleDAL.Instance.ShowBattleUI();
			Finish();		
		}
	}
	
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class HideBattleWnd : FsmStateAction
	{
    
        public HideBattleWnd()
        {

        }
		
		public override void OnEnter()
		{
            UIBattleDAL.Instance.HideBattleUI();
			Finish();		
		}
	}
	
	/// <summary>
	/// Passes true to the head-bar manager controller's SetActive; HideHPWnd passes false to the
	/// same call.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class ShowHPWnd : FsmStateAction
	{
    
        public ShowHPWnd()
        {

        }
		
		public override void OnEnter()
		{
            AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(true);
			Finish();		
		}
	}
	
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class HideHPWnd : FsmStateAction
	{	
        public HideHPWnd()
        {
        }
		
				
		public override void OnEnter()
		{
            AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(false);

			Finish();		
		}
	}

    /// <summary>
    /// Forwards three progress numbers to the battle UI. The values are read once, on entry, so
    /// later changes to the FSM variables are not passed on unless the action runs again.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class ShowSpaceProcess : FsmStateAction
	{	
        public ShowSpaceProcess()
        {
        }
		
		/// <summary>
		/// This is the only one of the three inputs marked required in the editor. This action does
		/// no range or order check between start, target and max.
		/// </summary>
		[RequiredField]
		[Tooltip("")]
		public FsmInt StartProcess;

        [Tooltip("")]
        public FsmInt TargetProcess;

        [Tooltip("")]
        public FsmInt MaxProcess;
		
		public override void OnEnter()
		{
            UIBattleDAL.Instance.ShowSpaceProcess(StartProcess.Value, TargetProcess.Value, MaxProcess.Value);
			Finish();		
		}
	}
	
	/// <summary>
	/// Hides the progress display that ShowSpaceProcess opened, with no arguments.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class HideSpaceProcess : FsmStateAction
	{	
        public HideSpaceProcess()
        {
        }
		
				
		public override void OnEnter()
		{
            UIBattleDAL.Instance.HideSpaceProcess();
			Finish();		
		}
	}

	/// <summary>
	/// Derives from a different base class than the other actions here; only OnEnter is overridden,
	/// handing the GuideEvent text to MovieControllerModule and finishing.
	/// </summary>
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
    public class PlayMovie : FsmStateActionStringValueFilterBase
	{
		[Tooltip("")]
		[RequiredField]
		public FsmString GuideEvent;
		
        public PlayMovie()
        {

        }
		
		public override void OnEnter()
		{
            MovieControllerModule.LoadMovieController(GuideEvent.Value);
			Finish();		
		}
	}
	
	/// <summary>
	/// Starts movie playback on the battle UI; HideMovieDialog calls StopMovie on the same
	/// singleton.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class ShowMovieDialog : FsmStateAction
	{
		[Tooltip("")]
		[RequiredField]
		public FsmInt MovieID;
		
        public ShowMovieDialog()
        {

        }
		
		public override void OnEnter()
		{
            UIBattleDAL.Instance.PlayMovie();
			Finish();		
		}
	}

    /// <summary>
    /// Passes MovieID to PlayDialogContent, so which dialog content plays is chosen by the FSM's
    /// integer rather than fixed in the code.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class PlayMovieTalk : FsmStateAction
    {
        [RequiredField]
		[Tooltip("")]
		public FsmInt MovieID;

        public PlayMovieTalk()
        {
        }

        public override void OnEnter()
        {
            UIBattleDAL.Instance.PlayDialogContent(MovieID.Value);
			Finish();		
        }
    }
	
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class HideMovieDialog : FsmStateAction
	{	
        public HideMovieDialog()
        {
        }
		
				
		public override void OnEnter()
		{
            UIBattleDAL.Instance.StopMovie();
			Finish();		
		}
	}

	/// <summary>
	/// Releases the damage-text labels and then hides the window root; ShowDamageText does the same
	/// two steps in the opposite order.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class HideDamageText : FsmStateAction
	{	
        public HideDamageText()
        {
        }
		
				
		public override void OnEnter()
		{
            // The static root is checked before Instance is touched, so when the window does not
            // exist the action only finishes.
            if (DamageTextWnd.mWndRoot != null)
            {
                DamageTextWnd.Instance.RealeaseLabel();
                DamageTextWnd.mWndRoot.SetActive(false);
            }
			Finish();		
		}
	}
	
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class ShowDamageText : FsmStateAction
	{	
        public ShowDamageText()
        {
        }
		
				
		public override void OnEnter()
		{
            // Same null guard as HideDamageText: with no window root, nothing is shown or
            // released.
            if (DamageTextWnd.mWndRoot != null)
            {
                DamageTextWnd.mWndRoot.SetActive(true);
                DamageTextWnd.Instance.RealeaseLabel();
            }
			Finish();		
		}
	}

	/// <summary>
	/// Acts only while the dialog window is open. When it is closed the call is skipped, and
	/// nothing is kept to apply once the dialog opens later.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class HideDialogSkipBtn : FsmStateAction
	{	
        public HideDialogSkipBtn()
        {
        }
		
				
		public override void OnEnter()
		{
            if (AllWndInstance.Instance.DialogWndInstance.IsOpen())
            {
                AllWndInstance.Instance.DialogWndInstance.Comp.HideSkipBtn();
            }
			Finish();		
		}
	}
	
	/// <summary>
	/// Mirrors HideDialogSkipBtn, with the same IsOpen guard and the same skip when the dialog is
	/// closed.
	/// </summary>
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class ShowDialogSkipBtn : FsmStateAction
	{	
        public ShowDialogSkipBtn()
        {
        }
		
				
		public override void OnEnter()
		{
            if (AllWndInstance.Instance.DialogWndInstance.IsOpen())
            {
                AllWndInstance.Instance.DialogWndInstance.Comp.ShowSkipBtn();
            }
			Finish();		
		}
	}


	/// <summary>
	/// Moves the open dialog in front of the cover. SetDialogBehindOfCover undoes this, and both do
	/// nothing when the dialog is closed.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class SetDialogFrontOfCover : FsmStateAction
	{	
        public SetDialogFrontOfCover()
        {
        }
		
				
		public override void OnEnter()
		{
            if (AllWndInstance.Instance.DialogWndInstance.IsOpen())
            {
                AllWndInstance.Instance.DialogWndInstance.Comp.SetDialogFrontOfCover();
            }
			Finish();		
		}
	}
	
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class SetDialogBehindOfCover : FsmStateAction
	{	
        public SetDialogBehindOfCover()
        {
        }
		
				
		public override void OnEnter()
		{
            if (AllWndInstance.Instance.DialogWndInstance.IsOpen())
            {
                AllWndInstance.Instance.DialogWndInstance.Comp.SetDialogBehindOfCover();
            }
			Finish();		
		}
	}
	
	/// <summary>
	/// Turns on every navigation space layer at once; DeactiveAllLevelNavSpace turns them all off.
	/// </summary>
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class ActiveAllLevelNavSpace : FsmStateAction
	{	
        public ActiveAllLevelNavSpace()
        {
        }
		
				
		public override void OnEnter()
		{

            NavigationDataDefine.ActiveAllSpaceLayer();
			Finish();		
		}
	}
	
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class DeactiveAllLevelNavSpace : FsmStateAction
	{	
        public DeactiveAllLevelNavSpace()
        {
        }
		
				
		public override void OnEnter()
		{
            NavigationDataDefine.DeactiveAllSpaceLayer();
			Finish();		
		}
	}
	
	/// <summary>
	/// Activates one navigation layer, chosen in the inspector.
	/// </summary>
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class ActiveLevelNavSpace : FsmStateAction
	{
		/// <summary>
		/// A plain enum, not an Fsm variable type, so each action instance has a fixed layer; it
		/// cannot be driven by an FSM variable.
		/// </summary>
		[Tooltip("")]
		[RequiredField]
		public NavigationDataDefine.SPACE_INDICATOR SpaceIndicator;
		
        public ActiveLevelNavSpace()
        {
        }
		
				
		public override void OnEnter()
		{
			NavigationDataDefine.ActiveSpaceLayer(SpaceIndicator);
			Finish();		
		}
	}
	
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class DeactiveLevelNavSpace : FsmStateAction
	{
		[Tooltip("")]
		[RequiredField]
		public NavigationDataDefine.SPACE_INDICATOR SpaceIndicator;
		
        public DeactiveLevelNavSpace()
        {

        }
		
				
		public override void OnEnter()
		{
			NavigationDataDefine.DeactiveSpaceLayer(SpaceIndicator);
			Finish();		
		}
	}
	
	
	/// <summary>
	/// Looks up a trigger object row by ID and copies its monster template, prefab name and delay
	/// into FSM variables. A flag output reports whether the row was found.
	/// </summary>
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class TriggerObjectData : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmInt TriggerObjectID;
		
		/// <summary>
		/// The section attribute groups this field and the ones below it in the inspector; all of
		/// them are written by OnEnter rather than read.
		/// </summary>
		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmBool TriggerObjectIsValid;
		
		[Tooltip("")]
		public FsmInt MonsterTemplate;
		
		[Tooltip("")]
		public FsmString PrefabName;
		
		[Tooltip("")]
		public FsmFloat DelayTime;
		
        public TriggerObjectData()
        {
        }
		
				
		public override void OnEnter()
		{
			TriggerObjectStruct data = ViSealedDB<TriggerObjectStruct>.GetData( TriggerObjectID.Value );
			// A null result is treated as a missing row, which selects the failure branch.
			if (data != null)
			{
				TriggerObjectIsValid.Value = true;
				
				MonsterTemplate.Value = data.MonsterID;
				PrefabName.Value = data.PrefabName;
				// Explicit cast because the FSM output can only hold a float.
				DelayTime.Value = (float)data.Delay;
			}
			else
			{
				// Only the flag is written here. MonsterTemplate, PrefabName and DelayTime keep
				// whatever they held before, so read the flag before trusting them; for example,
				// an ID with no row leaves a previous prefab name in place.
				TriggerObjectIsValid.Value = false;
			}
			Finish();		
		}
	}
	
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
    public class PlayBattleStartUi : FsmStateAction
    {
        public PlayBattleStartUi()
        {
        }


        public override void OnEnter()
		{
            UIBattleDAL.Instance.PlayBattleStartEffect();
			Finish();		
		}
	}
	
	/// <summary>
	/// Activates the navigation triggers of one group, then runs both TriggerMnanager init calls.
	/// Keep the inits after the activation: they run once the group change has already been made.
	/// </summary>
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class ActiveGateWayTrigger : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmInt TriggerGroupID;
		
        public ActiveGateWayTrigger()
        {
        }
		
				
		public override void OnEnter()
		{
            GateWayManager.Instance.TriggerAction_ActiveNavTrigger(TriggerGroupID.Value);
            TriggerMnanager.Instance.InitTrigger();
            TriggerMnanager.Instance.InitTransTrigger();
			Finish();		
		}
	}
	
	
	/// <summary>
	/// OnEnter only calls Finish, so the state passes through this action with no other effect.
	/// </summary>
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class ShowSenceTitleWnd : FsmStateAction
	{	
        public ShowSenceTitleWnd()
        {
        }
		
				
		public override void OnEnter()
		{
            Finish();		
		}
	}

	/// <summary>
	/// Activates a waypoint path by its name string; DeactivedWayPoint does the reverse with the
	/// same kind of name.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class ActivedWayPoint : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmString WayName;
		
        public ActivedWayPoint()
        {
        }
		
				
		public override void OnEnter()
		{
			SwsWayPointManager.ActivedWayPoint(WayName.Value);
			Finish();		
		}
	}
	
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class DeactivedWayPoint : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmString WayName;
		
        public DeactivedWayPoint()
        {
        }
		
				
		public override void OnEnter()
		{
			SwsWayPointManager.DeactivedWayPoint(WayName.Value);
			Finish();		
		}
	}

	/// <summary>
	/// Forwards one integer to LevelMainLogicModule as a custom level event; what the number means
	/// is decided by the receiver.
	/// </summary>
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class SendCustomLevelEvent : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmInt EventPar;
		
        public SendCustomLevelEvent()
        {
        }
		
				
		public override void OnEnter()
		{
			LevelMainLogicModule.SendCustomLevelEvent(EventPar.Value);
			Finish();		
		}
	}
	
	
	/// <summary>
	/// Writes the melee or ranged skill distance factor after clamping it;
	/// GetHeroSkillDistanceFactorByCareer reads back the same two fields.
	/// </summary>
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class SetHeroSkillDistanceFactorByCareer : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmFloat Factor;
		/// <summary>
		/// Plain bool picked in the inspector: true writes the remote field, false writes the melee
		/// field.
		/// </summary>
		public bool IsRemote;

        public SetHeroSkillDistanceFactorByCareer()
        {
        }
		
				
		public override void OnEnter()
		{
			// Clamping keeps the stored factor within the configured limits. For instance, if the
			// limits were 0.5 and 2, a Factor of 3 would be stored as 2, and 0.1 as 0.5.
			float _factor = Mathf.Clamp( Factor.Value, 
				CharacterConfigDefine.SkillDistanceFactorMinLimit, 
				CharacterConfigDefine.SkillDistanceFactorMaxLimit);
			
			if ( IsRemote )
			{
				CharacterConfigDefine.SkillDistanceFactor_CareerRemote = _factor; 
			}
			else
			{
				CharacterConfigDefine.SkillDistanceFactor_CareerMelee = _factor;
			}
			
			Finish();		
		}
	}
	
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class SetHeroSkillDistanceFactorByAttackType : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmFloat Factor;
		/// <summary>
		/// Only PHYSIC and MAGIC have cases, so a Type matching neither writes nothing; the clamped
		/// value is dropped and the action still finishes.
		/// </summary>
		public HeroStruct.AttackTypeEnum Type;

        public SetHeroSkillDistanceFactorByAttackType()
        {
        }
		
				
		public override void OnEnter()
		{
			float _factor = Mathf.Clamp( Factor.Value, 
				CharacterConfigDefine.SkillDistanceFactorMinLimit, 
				CharacterConfigDefine.SkillDistanceFactorMaxLimit);
			
			switch( Type )
			{
			case HeroStruct.AttackTypeEnum.ATTACK_TYPE_PHYSIC :
				CharacterConfigDefine.SkillDictanceFactor_AttackType_PHYSIC = _factor; 
				break;
				
			case HeroStruct.AttackTypeEnum.ATTACK_TYPE_MAGIC :
				CharacterConfigDefine.SkillDictanceFactor_AttackType_MAGIC = _factor; 
				break;
			}
			
			Finish();		
		}
	}
	
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class SetHeroSkillDistanceFactorByDefinitionType : FsmStateAction
	{
		[Tooltip("")]
		[RequiredField]
		public FsmFloat Factor;
		/// <summary>
		/// Four definition types map to four separate static fields; a value with no case leaves
		/// all of them unchanged.
		/// </summary>
		public HeroStruct.DefinitionTypeEnum Type;

        public SetHeroSkillDistanceFactorByDefinitionType()
        {
        }
		
				
		public override void OnEnter()
		{
			float _factor = Mathf.Clamp( Factor.Value, 
				CharacterConfigDefine.SkillDistanceFactorMinLimit, 
				CharacterConfigDefine.SkillDistanceFactorMaxLimit);
			
			switch ( Type )
			{
			case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_All :
				CharacterConfigDefine.SkillDictanceFactor_DefType_ALL = _factor;
				break;
				
			case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_DEFENSE :
				CharacterConfigDefine.SkillDictanceFactor_DefType_DEFENSE = _factor;
				break;
				
			case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ATTACK :
				CharacterConfigDefine.SkillDictanceFactor_DefType_ATTACK = _factor;
				break;

			case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ASSIST :
				CharacterConfigDefine.SkillDictanceFactor_DefType_ASSIST = _factor;
				break;
			}
			
			Finish();		
		}
	}
	
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class SetHeroSkillDistanceFactorByElementTypeEnumType : FsmStateAction
	{
		[Tooltip("")]
		[RequiredField]
		public FsmFloat Factor;
		/// <summary>
		/// Each of the five element cases, including ELEMENT_TYPE_NULL, has its own field, so the
		/// NULL element is a valid target and not a skip.
		/// </summary>
		public ElementTypeEnum Type;

        public SetHeroSkillDistanceFactorByElementTypeEnumType()
        {
        }
		
				
		public override void OnEnter()
		{
			float _factor = Mathf.Clamp( Factor.Value, 
				CharacterConfigDefine.SkillDistanceFactorMinLimit, 
				CharacterConfigDefine.SkillDistanceFactorMaxLimit);
			
			switch( Type )
			{
			case ElementTypeEnum.ELEMENT_TYPE_EARTH :
				CharacterConfigDefine.SkillDictanceFactor_ElementType_EARTH = _factor;
				break;
				
			case ElementTypeEnum.ELEMENT_TYPE_FIRE :
				CharacterConfigDefine.SkillDictanceFactor_ElementType_FIRE = _factor;
				break;
			
			case ElementTypeEnum.ELEMENT_TYPE_WIND :
				CharacterConfigDefine.SkillDictanceFactor_ElementType_WIND = _factor;
				break;
			
			case ElementTypeEnum.ELEMENT_TYPE_WATER :
				CharacterConfigDefine.SkillDictanceFactor_ElementType_WATER = _factor;
				break;
			
			case ElementTypeEnum.ELEMENT_TYPE_NULL :
				CharacterConfigDefine.SkillDictanceFactor_ElementType_NULL = _factor;
				break;
			}
				
			Finish();		
		}
	}
	
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class SetHeroSkillDistanceFactorByHeroPos : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmFloat Factor;

		/// <summary>
		/// Selects which of the four hero-position fields receives the clamped factor; any other
		/// value writes nothing.
		/// </summary>
		[Tooltip("Hero Indecator!")]
		public HeroPosEnum Hero;

        public SetHeroSkillDistanceFactorByHeroPos()
        {
        }
		
				
		public override void OnEnter()
		{
			float _factor = Mathf.Clamp( Factor.Value, 
				CharacterConfigDefine.SkillDistanceFactorMinLimit, 
				CharacterConfigDefine.SkillDistanceFactorMaxLimit);
			
			switch ( Hero )
			{
			case HeroPosEnum.POS1 :
				CharacterConfigDefine.SkillDictanceFactor_HeroPos1 = _factor;
				break;
				
			case HeroPosEnum.POS2 :
				CharacterConfigDefine.SkillDictanceFactor_HeroPos2 = _factor;
				break;
				
			case HeroPosEnum.POS3 :
				CharacterConfigDefine.SkillDictanceFactor_HeroPos3 = _factor;
				break;
			
			case HeroPosEnum.POS4 :
				CharacterConfigDefine.SkillDictanceFactor_HeroPos4 = _factor;
				break;
			}
				
			Finish();		
		}
	}
	
	/// <summary>
	/// Reads the stored melee or ranged factor back as it is, without clamping. The value comes
	/// from the last Set action or from the field's starting value.
	/// </summary>
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class GetHeroSkillDistanceFactorByCareer : FsmStateAction
	{
		/// <summary>
		/// Must match the IsRemote used by the Set action to read the value that action wrote.
		/// </summary>
		public bool IsRemote;

		[Tooltip("")]
		[ActionSection("返回值")]
		public FsmFloat Factor;

        public GetHeroSkillDistanceFactorByCareer()
        {
        }
		
				
		public override void OnEnter()
		{
			if ( IsRemote )
			{
				Factor.Value = CharacterConfigDefine.SkillDistanceFactor_CareerRemote;
			}
			else
			{
				Factor.Value = CharacterConfigDefine.SkillDistanceFactor_CareerMelee;
			}
			
			Finish();		
		}
	}
	
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class GetHeroSkillDistanceFactorByAttackType : FsmStateAction
	{
		public HeroStruct.AttackTypeEnum Type;

		/// <summary>
		/// Factor is only written when Type matches a case, so an unmatched Type leaves the output
		/// with its previous value.
		/// </summary>
		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmFloat Factor;

        public GetHeroSkillDistanceFactorByAttackType()
        {
        }
		
				
		public override void OnEnter()
		{
			switch( Type )
			{
			case HeroStruct.AttackTypeEnum.ATTACK_TYPE_PHYSIC :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_AttackType_PHYSIC;
				break;
				
			case HeroStruct.AttackTypeEnum.ATTACK_TYPE_MAGIC :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_AttackType_MAGIC;
				break;
			}
			
			Finish();		
		}
	}
	
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class GetHeroSkillDistanceFactorByDefinitionType : FsmStateAction
	{
		public HeroStruct.DefinitionTypeEnum Type;

		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmFloat Factor;

        public GetHeroSkillDistanceFactorByDefinitionType()
        {
        }
		
				
		public override void OnEnter()
		{
			// Same mapping as the Set action for definition types; reads and writes touch the same
			// four static fields.
			switch ( Type )
			{
			case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_All :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_DefType_ALL;
				break;
				
			case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_DEFENSE :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_DefType_DEFENSE;
				break;
				
			case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ATTACK :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_DefType_ATTACK;
				break;

			case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ASSIST :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_DefType_ASSIST;
				break;
			}
			
			Finish();		
		}
	}
	
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class GetHeroSkillDistanceFactorByElementTypeEnumType : FsmStateAction
	{
		public ElementTypeEnum Type;

		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmFloat Factor;

        public GetHeroSkillDistanceFactorByElementTypeEnumType()
        {
        }
		
				
		public override void OnEnter()
		{
			switch( Type )
			{
			case ElementTypeEnum.ELEMENT_TYPE_EARTH :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_ElementType_EARTH; 
				break;
				
			case ElementTypeEnum.ELEMENT_TYPE_FIRE :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_ElementType_FIRE; 
				break;
			
			case ElementTypeEnum.ELEMENT_TYPE_WIND :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_ElementType_WIND; 
				break;
			
			case ElementTypeEnum.ELEMENT_TYPE_WATER :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_ElementType_WATER; 
				break;
			
			case ElementTypeEnum.ELEMENT_TYPE_NULL :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_ElementType_NULL; 
				break;
			}
				
			Finish();		
		}
	}
	
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class GetHeroSkillDistanceFactorByHeroPos : FsmStateAction
	{
		[Tooltip("Hero Indecator!")]
		public HeroPosEnum Hero;

		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmFloat Factor;

        public GetHeroSkillDistanceFactorByHeroPos()
        {
        }
		
				
		public override void OnEnter()
		{
			// Mirrors SetHeroSkillDistanceFactorByHeroPos; an unmatched position leaves Factor
			// unchanged.
			switch ( Hero )
			{
			case HeroPosEnum.POS1 :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_HeroPos1;
				break;
				
			case HeroPosEnum.POS2 :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_HeroPos2;
				break;
				
			case HeroPosEnum.POS3 :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_HeroPos3;
				break;
			
			case HeroPosEnum.POS4 :
				Factor.Value = CharacterConfigDefine.SkillDictanceFactor_HeroPos4;
				break;
			}
			
			Finish();		
		}
	}
	
   	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class GetCurrentMissionID : FsmStateAction
	{
		[ActionSection("返回值")]
		[Tooltip("")]
		[RequiredField]
		public FsmInt MissionID;
		
        public GetCurrentMissionID()
        {
        }
		
				
		public override void OnEnter()
		{
			// Takes the first current task whose table Type is 1. When none matches, missionData
			// is null and 0 is written to MissionID.
			TaskDataStruct missionData = UIDataMgr.Ins.TaskBusinessData.GetCurrentTask().Find(t => t.TableData.Type == 1);
			MissionID.Value = missionData == null ? 0 : missionData.TableData.ID;
			Finish();		
		}
	}
	
	/// <summary>
	/// Outputs the root game object of cCharacterManager.Player as it stands on entry; a later
	/// change of player is not reflected until the action runs again.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class GetHeroObj : FsmStateAction
	{
		[ActionSection("返回值")]
		[RequiredField]
		[Tooltip("")]
		public FsmGameObject HeroObject;
		
        public GetHeroObj()
        {
        }
		
				
		public override void OnEnter()
		{
            var id = LocalPlayerControler.Instance.GetLocalPlayerEntityID();
			HeroObject.Value = cCharacterManager.Player.mCharacterRootGameObjectRef;
			Finish();		
		}
	}
	
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class ShowPlayer : FsmStateAction
	{
        public ShowPlayer()
        {
        }
		
				
		public override void OnEnter()
		{
            // Showing is skipped entirely in challenge mode, so the player stays in whatever state
            // it was in.
            if (!cGameChiefDispatcher.IsChallengeMode)
            {
                cCharacterManager.Player.mCharacterRootGameObjectRef.gameObject.SetActive(true);
            }
			Finish();		
		}
	}
	
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class HidePlayer : FsmStateAction
	{
        public HidePlayer()
        {
        }
		
				
		/// <summary>
		/// Hiding checks for a null player but not challenge mode, so in challenge mode a player
		/// hidden here is not brought back by ShowPlayer.
		/// </summary>
		public override void OnEnter()
		{
            if (cCharacterManager.Player != null)
            {
                cCharacterManager.Player.mCharacterRootGameObjectRef.gameObject.SetActive(false);
            }
			Finish();		
		}
	}
	
	/// <summary>
	/// Shows the main menu through the battle UI singleton; HideMainMenu below calls its
	/// counterpart.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class ShowMainMenu : FsmStateAction
	{
        public ShowMainMenu()
        {
        }
		
				
		public override void OnEnter()
		{
            UIBattleDAL.Instance.ShowMainMenu();
			Finish();		
		}
	}
	
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class HideMainMenu : FsmStateAction
	{	
        public HideMainMenu()
        {
        }
		
				
		public override void OnEnter()
		{
            UIBattleDAL.Instance.HideMainMenu();
			Finish();		
		}
	}
	
	
	/// <summary>
	/// Tells LevelMainLogicModule to start the level's conditions; it takes no arguments and
	/// returns nothing to the FSM.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class LevelStartLevelCondition : FsmStateAction
	{	
        public LevelStartLevelCondition()
        {
        }
		
				
		public override void OnEnter()
		{
            LevelMainLogicModule.StartLevelCondition();
			Finish();		
		}
	}

	/// <summary>
	/// Raises the level victory event in LevelMainLogicModule. The other Send actions below follow
	/// the same one-call pattern for end, all-enemies-born and auto-victory settlement.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class SendLevelVictoryEvent : FsmStateAction
	{	
        public SendLevelVictoryEvent()
        {
        }
		
				
		public override void OnEnter()
		{
            LevelMainLogicModule.LevelVictoryEvent();
			Finish();		
		}
	}
	
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class SendLevelEndEvent : FsmStateAction
	{	
        public SendLevelEndEvent()
        {
        }
		
				
		public override void OnEnter()
		{
            LevelMainLogicModule.LevelEndEvent();
			Finish();		
		}
	}
	
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("")]
	public class SendLevelAllEnemyIsBornedEvent : FsmStateAction
	{
        public SendLevelAllEnemyIsBornedEvent()
        {
        }
		
				
		public override void OnEnter()
		{
            LevelMainLogicModule.AllEnemyIsBornedEvent();
			Finish();		
		}
	}

	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class SendLevelAutoVictorySettleEvent : FsmStateAction
	{	
        public SendLevelAutoVictorySettleEvent()
        {
        }
		
				
		public override void OnEnter()
		{
            LevelMainLogicModule.LevelAutoVictorySettleEvent();
			Finish();		
		}
	}
	
	/// <summary>
	/// Passes a float amount of time to LevelTimeModule.AddLevelTime; the value is not checked
	/// here.
	/// </summary>
	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class AddLevelTime : FsmStateAction
	{
		[Tooltip("")]
		[RequiredField]
		public FsmFloat Time;
		
        public AddLevelTime()
        {
        }
		
				
		public override void OnEnter()
		{
			LevelTimeModule.AddLevelTime(Time.Value);
			Finish();		
		}
	}

	[Tooltip("")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class SkipLevelVictoryShow : FsmStateAction
	{
        public SkipLevelVictoryShow()
        {
        }
		
				
		public override void OnEnter()
		{
            // Sets a static flag to false. No action in this file sets it back to true, so it
            // stays off until other code changes it.
            LevelConditionManager.EnablePlayVictoryShow = false;
			Finish();		
		}
	}

	[Tooltip("新手专用，回血绝对值，保证主角不被打残（山寨做法，有来生的话再改吧。。。）")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class NewbieHPRestoreAbsValue : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmInt absValue;
		
		[RequiredField]
		[Tooltip("")]
		public FsmBool isHero;
		
		[RequiredField]
		[Tooltip("")]
		public FsmBool isNPC;
		
        public NewbieHPRestoreAbsValue()
        {
        }
		
				
		public override void OnEnter()
		{	
            // Overwrites all three GuideBusiness statics on every entry, so the most recent action
            // to run decides the value, hero flag and NPC flag together.
            GuideBusiness.HPRestoreAbsValue = absValue.Value;
			GuideBusiness.IsHero = isHero.Value;
			GuideBusiness.IsNPC = isNPC.Value;
			
			Finish();		
		}
	}

	/// <summary>
	/// Sets the damage-text window root active or inactive from one bool. Unlike HideDamageText and
	/// ShowDamageText it does not release labels, and it does nothing when the root is null.
	/// </summary>
	[Tooltip("显示或隐藏战斗数字")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class ShowDamageTextWnd : FsmStateAction
	{	
		[RequiredField]
		[Tooltip("")]
		public FsmBool IsShowDamageTextWnd;
		
        public ShowDamageTextWnd()
        {
        }
		
				
		public override void OnEnter()
		{
			if (DamageTextWnd.mWndRoot != null)
			{
				DamageTextWnd.mWndRoot.SetActive( IsShowDamageTextWnd.Value);
			}
			
			Finish();		
		}
	}

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class DebugActionDisablePlayHitedAction : FsmStateAction
    {
        public DebugActionDisablePlayHitedAction()
        {
        }


        public override void OnEnter()
        {
            // Sets a static debug flag to true; no action in this file clears it, so it stays set
            // until other code resets it.
            SkillControllerContextManager.DebugActionDisableHitedActionEvent = true;
            Finish();
        }
    }
}
