/// <summary>
/// Builds, once when the type is initialized, a shared graph of AI decision-node construction
/// parameters whose root is exposed as AIAlgorithm. Each object names its successors through
/// NextNode properties. From ThinkRoot, control splits on main state into city handling or
/// challenge handling. In a challenge it runs a chain of special event, sneer, manual target,
/// protection, friend skill blocks, return-back, enemy skill blocks and disposition, ending at
/// command parameters that set no successors here. Static initializers run in textual order, so a
/// field may reference only fields declared above it; a later field would be read as null, and this
/// ordering also keeps the graph free of cycles.
/// </summary>
public class AIDecisionAlgorithmDesc
{
    #region 单例

    /// <summary>
    /// Shared empty-command leaf with no successors set. It is the target of the STBY exits, the
    /// unknown main-city AI type, ManualFieldProcess's direct STBY, AIDispositionBlock's skip,
    /// ShowBlock's empty exit and the disposition exit of every friend skill execution module.
    /// Because static initializers run top to bottom, it has to stay above all of those fields. If
    /// it moved below them, each of those links would be captured as null.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_Command_Empty PreDefineBlock_Command_Empty =
        new AIDecisionNodeConstructionParameter_Command_Empty
        {
            GlobalShareNode = true,
        };

    /// <summary>
    /// Shared move-command leaf with no successors set. A single instance serves the three
    /// main-city blocks, the remote sync block, dodge, disposition, return-back and the move exit
    /// of every skill execution module. Any property added to this initializer therefore applies on
    /// all of those paths at once. Like the other leaves, it sits at the top so the blocks below
    /// read a non-null reference.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_Command_Move PreDefineBlock_Command_Move =
        new AIDecisionNodeConstructionParameter_Command_Move
        {
            GlobalShareNode = true,
        };

    /// <summary>
    /// Rotate-to command leaf, built like the other command leaves with only the shared flag set
    /// and no successors.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_Command_RotateTo PreDefineBlock_Command_RotateTo =
        new AIDecisionNodeConstructionParameter_Command_RotateTo
        {
            GlobalShareNode = true,
        };

    /// <summary>
    /// Shared self-skill leaf. ShowBlock, the remote sync block, return-back and the special event
    /// process all link to this one instance. So do the direct local-skill exit of every skill
    /// confirmation and target filter stage, and the local exit of every skill execution module.
    /// ShowBlock, a few fields below, depends on it already being initialized.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_Command_SkillLocal
        PreDefineBlock_Command_SkillLocal =
            new AIDecisionNodeConstructionParameter_Command_SkillLocal
            {
                GlobalShareNode = true,
            };

    /// <summary>
    /// Shared position-skill leaf. Only LocalRemoteBattleEntitySyncDataExecModuleBlock links to it.
    /// The enemy and friend skill execution modules have character, local and move exits but none
    /// for a position, so a skill chosen through those modules never reaches this leaf.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_Command_SkillToPosition
        PreDefineBlock_Command_SkillToPosition =
            new AIDecisionNodeConstructionParameter_Command_SkillToPosition
            {
                GlobalShareNode = true,
            };

    /// <summary>
    /// Shared character-targeted skill leaf. It is reached from the direct self-skill exit of every
    /// skill confirmation stage, from the character exit of every skill execution module, and from
    /// the remote sync block. A direct self-skill from a confirmation stage uses this character
    /// leaf, not the local-skill leaf, which has its own direct exit on the same stage.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_Command_SkillToCharacter
        PreDefineBlock_Command_SkillToCharacter =
            new AIDecisionNodeConstructionParameter_Command_SkillToCharacter
            {
                GlobalShareNode = true,
            };

    /// <summary>
    /// Shared direct-sync-position leaf. AIReturnBackBlock is the only node that links to it,
    /// offering it as a second return route next to NextNode_ReturnBackByMove, which goes to the
    /// move leaf.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_Command_DirectSyncPosition
        PreDefineBlock_Command_DirectSyncPosition =
            new AIDecisionNodeConstructionParameter_Command_DirectSyncPosition
            {
                GlobalShareNode = true,
            };

    /// <summary>
    /// Two-way node reached only through the ExecShowBlock exit of
    /// PreDefineBlock_AIDispositionProcess; it leads either to the self-skill leaf or to the empty
    /// leaf. It reuses both leaf instances declared above, so it must stay below them. It also has
    /// to precede PreDefineBlock_AIDispositionProcess, which captures this reference during its own
    /// initialization.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_ShowBlock PreDefineBlock_ShowBlock =
        new AIDecisionNodeConstructionParameter_ShowBlock
        {
            GlobalShareNode = true,
            NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal, //释放技能-本体技能
            NextNode_Empty = PreDefineBlock_Command_Empty,
        };

    /// <summary>
    /// Node for entities whose control type is local-remote, reached from
    /// LocalBattleEntityAIControlTypeSwitch. Each exit maps straight onto a leaf: character,
    /// position and local skills, move, and STBY to the empty leaf. No confirmation, target filter,
    /// dodge or disposition stage lies between this node and the leaves. Changes to the enemy and
    /// friend blocks therefore do not affect this path.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_LocalRemoteBattleEntitySyncDataExecModule_Block
        LocalRemoteBattleEntitySyncDataExecModuleBlock =
            new AIDecisionNodeConstructionParameter_LocalRemoteBattleEntitySyncDataExecModule_Block
            {
                GlobalShareNode = true,
                NextNode_SkillCommand_Character =
                    AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillToCharacter, //释放技能-指向指定角色
                NextNode_SkillCommand_Position =
                    AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillToPosition, //释放技能-指向指定位置
                NextNode_SkillCommand_Local = AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal, //释放技能-本体技能
                NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                NextNode_STBY = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Empty,
            };

    /// <summary>
    /// Main-city node for the friend AI type, reached from MainCityAITypeModeBlock's friend exit.
    /// Like the manual and remote-slave blocks below it, it has only a move exit and an STBY exit,
    /// both bound to the shared leaves. The three blocks differ only in their parameter type.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_MainCityFriendBlock MainCityFriendBlock =
        new AIDecisionNodeConstructionParameter_MainCityFriendBlock
        {
            GlobalShareNode = true,
            NextNodeMove = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
            NextNodeSTBY = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Empty,
        };

    /// <summary>
    /// Main-city node for the manual AI type. Its wiring matches MainCityFriendBlock, but the two
    /// are separate objects. Giving one city block a new exit means editing the others separately
    /// if they should stay alike.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_MainCityManualBlock MainCityManualBlock =
        new AIDecisionNodeConstructionParameter_MainCityManualBlock
        {
            GlobalShareNode = true,
            NextNodeMove = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
            NextNodeSTBY = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Empty,
        };

    /// <summary>
    /// Main-city node for the remote slave player type, again with just move and STBY exits to the
    /// shared leaves. It must stay above MainCityAITypeModeBlock, which reads all three city blocks
    /// while it is being initialized.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_MainCityRemoteSlavePlayerBlock
        MainCityRemoteSlavePlayerBlock =
            new AIDecisionNodeConstructionParameter_MainCityRemoteSlavePlayerBlock
            {
                GlobalShareNode = true,
                NextNodeMove = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                NextNodeSTBY = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Empty,
            };

    /// <summary>
    /// Four-way switch taken when MainStateSwitch selects the city branch. The three known types go
    /// to their own city blocks. An unknown type goes straight to the empty leaf, so it never
    /// reaches a move exit. No path from here reaches the skill, dodge or disposition nodes used in
    /// a challenge.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_MainCityAITypeModeBlock MainCityAITypeModeBlock =
        new AIDecisionNodeConstructionParameter_MainCityAITypeModeBlock
        {
            GlobalShareNode = true,
            NextNode_Manual = MainCityManualBlock,
            NextNode_Friend = MainCityFriendBlock,
            NextNode_RemoteSlavePlayer = MainCityRemoteSlavePlayerBlock,
            NextNode_AIUnknown = PreDefineBlock_Command_Empty,
        };

    /// <summary>
    /// Single-exit dodge node leading to the move leaf. It is the ExecDodge target of all ten skill
    /// confirmation stages, enemy and friend alike, so in this graph a dodge decision always ends
    /// at the move leaf.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_AIDodgeProcess PreDefineBlock_AIDodgeProcess =
        new AIDecisionNodeConstructionParameter_AIDodgeProcess
        {
            GlobalShareNode = true,
            NextNode_MoveAction = PreDefineBlock_Command_Move,
        };

    /// <summary>
    /// Disposition node with two exits: the move leaf, or ShowBlock, which in turn ends at the
    /// self-skill or empty leaf. It is reached in two ways. One is AIDispositionBlock's exec exit.
    /// The other is the ExecAIDisposition exit of every enemy skill execution module, which
    /// bypasses the AIDispositionBlock switch. Friend modules send that exit to the empty leaf
    /// instead.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_AIDispositionProcess PreDefineBlock_AIDispositionProcess =
        new AIDecisionNodeConstructionParameter_AIDispositionProcess
        {
            GlobalShareNode = true,
            NextNode_MoveAction = PreDefineBlock_Command_Move,
            NextNode_ExecShowBlock = PreDefineBlock_ShowBlock,
        };

    /// <summary>
    /// Switch that closes the enemy chain, since EnemyBlock5 falls through to it. Skipping goes to
    /// the empty leaf, and executing goes to PreDefineBlock_AIDispositionProcess. Example trace: an
    /// entity for which every enemy block takes NextNode_SkipAlgorithmBlock walks from EnemyBlock1
    /// to EnemyBlock5 and lands here. It then either ends at the empty leaf or runs disposition.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase
        AIDispositionBlock = new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_AIDispostion
        {
            GlobalShareNode = true,
            NextNode_SkipAlgorithmBlock = PreDefineBlock_Command_Empty,
            NextNode_ExecAlgorithmBlock = PreDefineBlock_AIDispositionProcess,
        };

    /// <summary>
    /// Last enemy block; its layout is the template for EnemyBlock1 to EnemyBlock4. The switch
    /// either skips to AIDispositionBlock or enters skill confirmation, which can cast on a
    /// character or locally at once, dodge, skip, or start target selection. Selection tries
    /// enforcement confirmation, then pre-confirmation, then the target filter. The first that
    /// reports true hands over to its own skill execution module, and a false filter falls through.
    /// The three modules are separate objects with identical settings, so a change to one must be
    /// repeated in the other two. Skip, false-filter and execution-error exits lead to
    /// AIDispositionBlock.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase EnemyBlock5 =
        new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock5
        {
            GlobalShareNode = true,
            NextNode_SkipAlgorithmBlock = AIDispositionBlock,
            NextNode_ExecAlgorithmBlock =
                new AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock5
                {
                    GlobalShareNode = true,
                    NextNode_SkipBlock = AIDispositionBlock,
                    NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,
                    NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,
                    NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,
                    NextNode_ExecSkillTargetFilter =
                        new AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock5
                        {
                            GlobalShareNode = true,
                            NextNode_SkipBlock = PreDefineBlock_Command_Empty,
                            NextNode_SkillExecConditionIsFalse =
                                new AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock5
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillExecConditionIsFalse =
                                        new AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock5
                                        {
                                            GlobalShareNode = true,
                                            NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,
                                            NextNode_SkillExecConditionIsFalse = AIDispositionBlock,
                                            NextNode_SkillExecConditionIsTrue =
                                                new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock5
                                                {
                                                    GlobalShareNode = true,
                                                    NextNode_SkillCommand_Character =
                                                        PreDefineBlock_Command_SkillToCharacter,
                                                    NextNode_SkillCommand_Local =
                                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                                    NextNode_MoveCommand =
                                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                                    NextNode_SkillExecError = AIDispositionBlock,
                                                    NextNode_ExecAIDisposition =
                                                        PreDefineBlock_AIDispositionProcess,
                                                },
                                        },
                                    NextNode_SkillExecConditionIsTrue =
                                        new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock5
                                        {
                                            GlobalShareNode = true,
                                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                            NextNode_SkillCommand_Local =
                                                AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                            NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                            NextNode_SkillExecError = AIDispositionBlock,
                                            NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                                        },
                                },
                            NextNode_SkillExecConditionIsTrue =
                                new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock5
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                    NextNode_SkillCommand_Local =
                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                    NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                    NextNode_SkillExecError = AIDispositionBlock,
                                    NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                                },
                        }
                },
        };

    /// <summary>
    /// Same shape as EnemyBlock5, with every fall-through exit pointing at EnemyBlock5: switch
    /// skip, confirmation skip, enforcement skip, target filter false and all three execution
    /// errors. Example: if enforcement and pre-confirmation both take their false exits and the
    /// target filter also reports false, control moves to EnemyBlock5's switch. That switch may in
    /// turn skip on to AIDispositionBlock. EnemyBlock5 must therefore be declared above this field.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase EnemyBlock4 =
        new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock4
        {
            GlobalShareNode = true,
            NextNode_SkipAlgorithmBlock = EnemyBlock5,
            NextNode_ExecAlgorithmBlock =
                new AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock4
                {
                    GlobalShareNode = true,
                    NextNode_SkipBlock = EnemyBlock5,
                    NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,
                    NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,
                    NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,
                    NextNode_ExecSkillTargetFilter =
                        new AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock4
                        {
                            GlobalShareNode = true,
                            NextNode_SkipBlock = EnemyBlock5,
                            NextNode_SkillExecConditionIsFalse =
                                new AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock4
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillExecConditionIsFalse =
                                        new AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock4
                                        {
                                            GlobalShareNode = true,
                                            NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,
                                            NextNode_SkillExecConditionIsFalse = EnemyBlock5,
                                            NextNode_SkillExecConditionIsTrue =
                                                new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock4
                                                {
                                                    GlobalShareNode = true,
                                                    NextNode_SkillCommand_Character =
                                                        PreDefineBlock_Command_SkillToCharacter,
                                                    NextNode_SkillCommand_Local =
                                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                                    NextNode_MoveCommand =
                                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                                    NextNode_SkillExecError = EnemyBlock5,
                                                    NextNode_ExecAIDisposition =
                                                        PreDefineBlock_AIDispositionProcess,
                                                },
                                        },
                                    NextNode_SkillExecConditionIsTrue =
                                        new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock4
                                        {
                                            GlobalShareNode = true,
                                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                            NextNode_SkillCommand_Local =
                                                AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                            NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                            NextNode_SkillExecError = EnemyBlock5,
                                            NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                                        },
                                },
                            NextNode_SkillExecConditionIsTrue =
                                new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock4
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                    NextNode_SkillCommand_Local =
                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                    NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                    NextNode_SkillExecError = EnemyBlock5,
                                    NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                                },
                        }
                },
        };

    /// <summary>
    /// Third enemy block, wired like EnemyBlock4 but falling through to EnemyBlock4 on every skip,
    /// false filter or execution error. Each fall-through is a reference to the whole next block,
    /// so a failed cast here enters EnemyBlock4 at its switch, not at one of its skill execution
    /// modules. That block's switch and confirmation are evaluated before any of its modules.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase EnemyBlock3 =
        new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock3
        {
            GlobalShareNode = true,
            NextNode_SkipAlgorithmBlock = EnemyBlock4,
            NextNode_ExecAlgorithmBlock =
                new AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock3
                {
                    GlobalShareNode = true,
                    NextNode_SkipBlock = EnemyBlock4,
                    NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,
                    NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,
                    NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,
                    NextNode_ExecSkillTargetFilter =
                        new AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock3
                        {
                            GlobalShareNode = true,
                            NextNode_SkipBlock = EnemyBlock4,
                            NextNode_SkillExecConditionIsFalse =
                                new AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock3
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillExecConditionIsFalse =
                                        new AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock3
                                        {
                                            GlobalShareNode = true,
                                            NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,
                                            NextNode_SkillExecConditionIsFalse = EnemyBlock4,
                                            NextNode_SkillExecConditionIsTrue =
                                                new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock3
                                                {
                                                    GlobalShareNode = true,
                                                    NextNode_SkillCommand_Character =
                                                        PreDefineBlock_Command_SkillToCharacter,
                                                    NextNode_SkillCommand_Local =
                                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                                    NextNode_MoveCommand =
                                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                                    NextNode_SkillExecError = EnemyBlock4,
                                                    NextNode_ExecAIDisposition =
                                                        PreDefineBlock_AIDispositionProcess,
                                                },
                                        },
                                    NextNode_SkillExecConditionIsTrue =
                                        new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock3
                                        {
                                            GlobalShareNode = true,
                                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                            NextNode_SkillCommand_Local =
                                                AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                            NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                            NextNode_SkillExecError = EnemyBlock4,
                                            NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                                        },
                                },
                            NextNode_SkillExecConditionIsTrue =
                                new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock3
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                    NextNode_SkillCommand_Local =
                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                    NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                    NextNode_SkillExecError = EnemyBlock4,
                                    NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                                },
                        }
                },
        };

    /// <summary>
    /// Second enemy block, falling through to EnemyBlock3. The target path nests three levels deep:
    /// enforcement confirmation's false exit owns the pre-confirmation node, whose false exit owns
    /// the target filter. Each level builds its own skill execution module instance. The block
    /// therefore creates eight new parameter objects on top of the shared leaves, dodge and
    /// disposition nodes.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase EnemyBlock2 =
        new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock2
        {
            GlobalShareNode = true,
            NextNode_SkipAlgorithmBlock = EnemyBlock3,
            NextNode_ExecAlgorithmBlock =
                new AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock2
                {
                    GlobalShareNode = true,
                    NextNode_SkipBlock = EnemyBlock3,
                    NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,
                    NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,
                    NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,
                    NextNode_ExecSkillTargetFilter =
                        new AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock2
                        {
                            GlobalShareNode = true,
                            NextNode_SkipBlock = EnemyBlock3,
                            NextNode_SkillExecConditionIsFalse =
                                new AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock2
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillExecConditionIsFalse =
                                        new AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock2
                                        {
                                            GlobalShareNode = true,
                                            NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,
                                            NextNode_SkillExecConditionIsFalse = EnemyBlock3,
                                            NextNode_SkillExecConditionIsTrue =
                                                new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock2
                                                {
                                                    GlobalShareNode = true,
                                                    NextNode_SkillCommand_Character =
                                                        PreDefineBlock_Command_SkillToCharacter,
                                                    NextNode_SkillCommand_Local =
                                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                                    NextNode_MoveCommand =
                                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                                    NextNode_SkillExecError = EnemyBlock3,
                                                    NextNode_ExecAIDisposition =
                                                        PreDefineBlock_AIDispositionProcess,
                                                },
                                        },
                                    NextNode_SkillExecConditionIsTrue =
                                        new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock2
                                        {
                                            GlobalShareNode = true,
                                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                            NextNode_SkillCommand_Local =
                                                AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                            NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                            NextNode_SkillExecError = EnemyBlock3,
                                            NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                                        },
                                },
                            NextNode_SkillExecConditionIsTrue =
                                new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock2
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                    NextNode_SkillCommand_Local =
                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                    NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                    NextNode_SkillExecError = EnemyBlock3,
                                    NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                                },
                        }
                },
        };

    /// <summary>
    /// First enemy block and the entry to the enemy chain, falling through to EnemyBlock2. It is
    /// the true-exit target of SneerBlock, ManualTargetBlock and ProtectionBlock, and the
    /// fall-through target of FriendBlock5. Example trace when ProtectionBlock reports false:
    /// FriendBlock1 to FriendBlock4 are tried, then AIReturnBackBlock, then FriendBlock5, and only
    /// then this block. After it come EnemyBlock2 to EnemyBlock5 and AIDispositionBlock, if each of
    /// them falls through.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase EnemyBlock1 =
        new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock1
        {
            GlobalShareNode = true,
            NextNode_SkipAlgorithmBlock = EnemyBlock2,
            NextNode_ExecAlgorithmBlock =
                new AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock1
                {
                    GlobalShareNode = true,
                    NextNode_SkipBlock = EnemyBlock2,
                    NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,
                    NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,
                    NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,
                    NextNode_ExecSkillTargetFilter =
                        new AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock1
                        {
                            GlobalShareNode = true,
                            NextNode_SkipBlock = EnemyBlock2,
                            NextNode_SkillExecConditionIsFalse =
                                new AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock1
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillExecConditionIsFalse =
                                        new AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock1
                                        {
                                            GlobalShareNode = true,
                                            NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,
                                            NextNode_SkillExecConditionIsFalse = EnemyBlock2,
                                            NextNode_SkillExecConditionIsTrue =
                                                new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock1
                                                {
                                                    GlobalShareNode = true,
                                                    NextNode_SkillCommand_Character =
                                                        PreDefineBlock_Command_SkillToCharacter,
                                                    NextNode_SkillCommand_Local =
                                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                                    NextNode_MoveCommand =
                                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                                    NextNode_SkillExecError = EnemyBlock2,
                                                    NextNode_ExecAIDisposition =
                                                        PreDefineBlock_AIDispositionProcess,
                                                },
                                        },
                                    NextNode_SkillExecConditionIsTrue =
                                        new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock1
                                        {
                                            GlobalShareNode = true,
                                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                            NextNode_SkillCommand_Local =
                                                AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                            NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                            NextNode_SkillExecError = EnemyBlock2,
                                            NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                                        },
                                },
                            NextNode_SkillExecConditionIsTrue =
                                new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock1
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                    NextNode_SkillCommand_Local =
                                        AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                    NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                    NextNode_SkillExecError = EnemyBlock2,
                                    NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                                },
                        }
                },
        };

    /// <summary>
    /// The friend block layout, shared by FriendBlock1 to FriendBlock5, differs from the enemy one
    /// in three ways. There is no enforcement stage, so target selection starts at friend
    /// pre-confirmation and then goes to the target filter. There are two skill execution modules
    /// instead of three. Each module's disposition exit goes to the empty leaf rather than the
    /// disposition process. This block falls through to EnemyBlock1 and is reached only from
    /// AIReturnBackBlock's continue exit.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase FriendBlock5 =
        new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock5
        {
            GlobalShareNode = true,
            NextNode_SkipAlgorithmBlock = EnemyBlock1,
            NextNode_ExecAlgorithmBlock =
                new AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock5
                {
                    GlobalShareNode = true,
                    NextNode_SkipBlock = EnemyBlock1,
                    NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,
                    NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,
                    NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,
                    NextNode_ExecSkillTargetFilter =
                        new AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock5
                        {
                            GlobalShareNode = true,
                            NextNode_SkillExecConditionIsTrue =
                                new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock5
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                    NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,
                                    NextNode_MoveCommand = PreDefineBlock_Command_Move,
                                    NextNode_SkillExecError = EnemyBlock1,
                                    NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                                },
                            NextNode_SkillExecConditionIsFalse =
                                new AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock5
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillExecConditionIsFalse = EnemyBlock1,
                                    NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,
                                    NextNode_SkillExecConditionIsTrue =
                                        new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock5
                                        {
                                            GlobalShareNode = true,
                                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                            NextNode_SkillCommand_Local =
                                                AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                            NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                            NextNode_SkillExecError = EnemyBlock1,
                                            NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                                        },
                                },
                        }
                },
        };

    /// <summary>
    /// Return-back step placed between FriendBlock4 and FriendBlock5. It can move, sync the
    /// position directly, stand by, cast a self skill, or continue to FriendBlock5. Its declaration
    /// sits after FriendBlock5 and before FriendBlock4 because it reads the former and is read by
    /// the latter. Swapping these fields would leave one of those links null.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase AIReturnBackBlock =
        new AIDecisionNodeConstructionParameter_ReturnBackProcess
        {
            GlobalShareNode = true,
            NextNode_ContinueFollowStep = FriendBlock5,
            NextNode_ReturnBackByMove = PreDefineBlock_Command_Move,
            NextNode_ReturnBackByDirectSyncPosition = PreDefineBlock_Command_DirectSyncPosition,
            NextNode_STBY = PreDefineBlock_Command_Empty,
            NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal, //释放技能-本体技能
        };

    /// <summary>
    /// Fourth friend block. Every fall-through exit (switch skip, confirmation skip, filter false
    /// and both execution errors) goes to AIReturnBackBlock rather than straight to FriendBlock5.
    /// Return-back is therefore tried between the fourth and fifth friend blocks.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase FriendBlock4 =
        new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock4
        {
            GlobalShareNode = true,
            NextNode_SkipAlgorithmBlock = AIReturnBackBlock,
            NextNode_ExecAlgorithmBlock =
                new AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock4
                {
                    GlobalShareNode = true,
                    NextNode_SkipBlock = AIReturnBackBlock,
                    NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,
                    NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,
                    NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,
                    NextNode_ExecSkillTargetFilter =
                        new AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock4
                        {
                            GlobalShareNode = true,
                            NextNode_SkillExecConditionIsTrue =
                                new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock4
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                    NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,
                                    NextNode_MoveCommand = PreDefineBlock_Command_Move,
                                    NextNode_SkillExecError = AIReturnBackBlock,
                                    NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                                },
                            NextNode_SkillExecConditionIsFalse =
                                new AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock4
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillExecConditionIsFalse = AIReturnBackBlock,
                                    NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,
                                    NextNode_SkillExecConditionIsTrue =
                                        new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock4
                                        {
                                            GlobalShareNode = true,
                                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                            NextNode_SkillCommand_Local =
                                                AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                            NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                            NextNode_SkillExecError = AIReturnBackBlock,
                                            NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                                        },
                                },
                        }
                },
        };

    /// <summary>
    /// Third friend block, falling through to FriendBlock4. Example: if pre-confirmation reports
    /// true but its skill execution module hits an error, the error exit leads to FriendBlock4's
    /// switch. If pre-confirmation reports false and the filter reports true, the filter's own
    /// module is used, and its error also leads to FriendBlock4.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase FriendBlock3 =
        new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock3
        {
            GlobalShareNode = true,
            NextNode_SkipAlgorithmBlock = FriendBlock4,
            NextNode_ExecAlgorithmBlock =
                new AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock3
                {
                    GlobalShareNode = true,
                    NextNode_SkipBlock = FriendBlock4,
                    NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,
                    NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,
                    NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,
                    NextNode_ExecSkillTargetFilter =
                        new AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock3
                        {
                            GlobalShareNode = true,
                            NextNode_SkillExecConditionIsTrue =
                                new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock3
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                    NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,
                                    NextNode_MoveCommand = PreDefineBlock_Command_Move,
                                    NextNode_SkillExecError = FriendBlock4,
                                    NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                                },
                            NextNode_SkillExecConditionIsFalse =
                                new AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock3
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillExecConditionIsFalse = FriendBlock4,
                                    NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,
                                    NextNode_SkillExecConditionIsTrue =
                                        new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock3
                                        {
                                            GlobalShareNode = true,
                                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                            NextNode_SkillCommand_Local =
                                                AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                            NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                            NextNode_SkillExecError = FriendBlock4,
                                            NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                                        },
                                },
                        }
                },
        };

    /// <summary>
    /// Second friend block, falling through to FriendBlock3. Each friend block creates six new
    /// parameter objects: switch, confirmation, pre-confirmation, target filter and two modules.
    /// Every leaf, the dodge node and the next block are shared by reference, so changes to those
    /// shared parts reach all friend blocks.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase FriendBlock2 =
        new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock2
        {
            GlobalShareNode = true,
            NextNode_SkipAlgorithmBlock = FriendBlock3,
            NextNode_ExecAlgorithmBlock =
                new AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock2
                {
                    GlobalShareNode = true,
                    NextNode_SkipBlock = FriendBlock3,
                    NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,
                    NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,
                    NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,
                    NextNode_ExecSkillTargetFilter =
                        new AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock2
                        {
                            GlobalShareNode = true,
                            NextNode_SkillExecConditionIsTrue =
                                new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock2
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                    NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,
                                    NextNode_MoveCommand = PreDefineBlock_Command_Move,
                                    NextNode_SkillExecError = FriendBlock3,
                                    NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                                },
                            NextNode_SkillExecConditionIsFalse =
                                new AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock2
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillExecConditionIsFalse = FriendBlock3,
                                    NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,
                                    NextNode_SkillExecConditionIsTrue =
                                        new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock2
                                        {
                                            GlobalShareNode = true,
                                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                            NextNode_SkillCommand_Local =
                                                AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                            NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                            NextNode_SkillExecError = FriendBlock3,
                                            NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                                        },
                                },
                        }
                },
        };

    /// <summary>
    /// First friend block, reached only from ProtectionBlock's false exit, and falling through to
    /// FriendBlock2. Every friend module's disposition exit is the empty leaf. A friend skill path
    /// that takes that exit therefore reaches neither the move leaf nor ShowBlock, unlike the same
    /// exit in the enemy blocks.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase FriendBlock1 =
        new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock1
        {
            GlobalShareNode = true,
            NextNode_SkipAlgorithmBlock = FriendBlock2,
            NextNode_ExecAlgorithmBlock =
                new AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock1
                {
                    GlobalShareNode = true,
                    NextNode_SkipBlock = FriendBlock2,
                    NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,
                    NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,
                    NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,
                    NextNode_ExecSkillTargetFilter =
                        new AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock1
                        {
                            GlobalShareNode = true,
                            NextNode_SkillExecConditionIsTrue =
                                new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock1
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                    NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,
                                    NextNode_MoveCommand = PreDefineBlock_Command_Move,
                                    NextNode_SkillExecError = FriendBlock2,
                                    NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                                },
                            NextNode_SkillExecConditionIsFalse =
                                new AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock1
                                {
                                    GlobalShareNode = true,
                                    NextNode_SkillExecConditionIsFalse = FriendBlock2,
                                    NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,
                                    NextNode_SkillExecConditionIsTrue =
                                        new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock1
                                        {
                                            GlobalShareNode = true,
                                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,
                                            NextNode_SkillCommand_Local =
                                                AIDecisionAlgorithmDesc.PreDefineBlock_Command_SkillLocal,
                                            NextNode_MoveCommand = AIDecisionAlgorithmDesc.PreDefineBlock_Command_Move,
                                            NextNode_SkillExecError = FriendBlock2,
                                            NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                                        },
                                },
                        }
                },
        };

    /// <summary>
    /// Protection check: true jumps to EnemyBlock1, and false starts the friend chain at
    /// FriendBlock1. It is the last of three checks that can send control straight to the enemy
    /// chain. Friend blocks are considered only when sneer, manual target and protection all report
    /// false.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase ProtectionBlock =
        new AIDecisionNodeConstructionParameter_ProtectionLogicProcess
        {
            GlobalShareNode = true,
            NextNode_SkillExecConditionIsTrue = EnemyBlock1,
            NextNode_SkillExecConditionIsFalse = FriendBlock1,
        };

    /// <summary>
    /// Manual target check between SneerBlock and ProtectionBlock; true goes to EnemyBlock1, and
    /// false goes to ProtectionBlock. For the same initialization-order reason as the rest of the
    /// chain, it must be declared after ProtectionBlock and before SneerBlock.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase ManualTargetBlock =
        new AIDecisionNodeConstructionParameter_ManualTargetProcess
        {
            GlobalShareNode = true,
            NextNode_SkillExecConditionIsTrue = EnemyBlock1,
            NextNode_SkillExecConditionIsFalse = ProtectionBlock,
        };

    /// <summary>
    /// Sneer check, the first decision after the special event stage. True sends control to
    /// EnemyBlock1, bypassing manual target, protection and every friend block. False moves on to
    /// ManualTargetBlock.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase SneerBlock =
        new AIDecisionNodeConstructionParameter_SneerLogicProcess
        {
            GlobalShareNode = true,
            NextNode_SkillExecConditionIsTrue = EnemyBlock1,
            NextNode_SkillExecConditionIsFalse = ManualTargetBlock,
        };

    /// <summary>
    /// Special event switch. Skipping goes to SneerBlock. Executing enters a nested special event
    /// process that either casts through the self-skill leaf or continues to SneerBlock. Both
    /// routes therefore rejoin at SneerBlock unless the special event skill exit is taken. The
    /// nested process is a new object linked only from here.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase SpecialEventBlock =
        new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_SpecialEvent
        {
            GlobalShareNode = true,
            NextNode_SkipAlgorithmBlock = SneerBlock,
            NextNode_ExecAlgorithmBlock = new AIDecisionNodeConstructionParameter_SpecialEventProcess
            {
                GlobalShareNode = true,
                NextNode_ExecSpecialEventSkill = PreDefineBlock_Command_SkillLocal,
                NextNode_ContinueFollowStep = SneerBlock,
            },
        };

    /// <summary>
    /// Entry for locally controlled master entities in a challenge. NextNode_ExecAI starts the full
    /// AI chain at SpecialEventBlock. NextNode_DirectSTBY goes to the empty leaf without passing
    /// through any skill, target or disposition node. Its field type is the concrete parameter
    /// class rather than the base type.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_ManualFieldProcess ManualFieldProcess =
        new AIDecisionNodeConstructionParameter_ManualFieldProcess
        {
            GlobalShareNode = true,
            NextNode_ExecAI = SpecialEventBlock,
            NextNode_DirectSTBY = PreDefineBlock_Command_Empty,
        };

    /// <summary>
    /// Challenge switch on the local entity's control type. Master entities go to
    /// ManualFieldProcess and from there into the AI chain. Remote entities go to the sync block,
    /// which maps directly to command leaves.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase LocalBattleEntityAIControlTypeSwitch =
        new AIDecisionNodeConstructionParameter_LocalBattleEntityAIControlType_Switch
        {
            GlobalShareNode = true,
            NextNode_LocalMasterBattleEntityType = ManualFieldProcess,
            NextNode_LocalRemoteBattleEntityType = LocalRemoteBattleEntitySyncDataExecModuleBlock,
        };

    /// <summary>
    /// Top-level split: the city exit leads to MainCityAITypeModeBlock, and the challenge exit
    /// leads to LocalBattleEntityAIControlTypeSwitch. The two sub-graphs share only the move and
    /// empty leaves, so edits to any other node affect one side only.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase MainStateSwitch =
        new AIDecisionNodeConstructionParameter_MainStateSwitch
        {
            GlobalShareNode = true,
            NextNodeCity = MainCityAITypeModeBlock,
            NextNodeChallenge = LocalBattleEntityAIControlTypeSwitch,
        };

    /// <summary>
    /// Start node with a single NextNode, MainStateSwitch. It is declared last in the region so
    /// that every node above is already built when this reference is captured; AIAlgorithm reads it
    /// afterwards.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase ThinkRoot =
        new AIDecisionNodeConstructionParameter_Start
        {
            GlobalShareNode = true,
            NextNode = MainStateSwitch,
        };
    #endregion

    /// <summary>
    /// Public entry point of the graph. It holds the same object reference as ThinkRoot, so code
    /// using AIAlgorithm begins at the start node. Pointing it at a different node changes where
    /// every consumer begins, and it has to stay below whatever field it references.
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase AIAlgorithm = ThinkRoot;
}
