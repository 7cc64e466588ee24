/*
 * Position-sync executor for fixed entities: it only clears the agent's movable flag after base
 * construction and adds no behaviour.
 */
using UnityEngine;

public class CharacterPositionSyncExecutor_Static : iCharacterPositionSyncExecutorInterface
{
    public CharacterPositionSyncExecutor_Static(iCharacterControllerBaseInterface CharacterController,
                            CharacterPositionSyncAgent agent, GameObject root)
        : base (CharacterController, agent, root)
    {
        agent.mIsMovable = false;
    }
}
