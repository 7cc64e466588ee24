/*
 * A plain data struct for a trial reward: damage, reward number, type and ID.
 */
using System;

public struct TrialReward
{
    public int DamageNum;
    public int RewardNum;
    public uint Type;
    public int RewardId;
}
