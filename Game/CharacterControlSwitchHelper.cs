/*
 * A subclass of iAgentBaseInterface that adds no members of its own.
 */
using UnityEngine;

public class CharacterControlSwitchHelper : iAgentBaseInterface
{
}
