/// <summary>
/// The state masks buffs set on a GameBattleEntity through AddMask/DelMask. Those that stand for
/// the same state as a GameBattleEntityMask bit share its bit, so the entity's own checks
/// (HaveSpellImmuneBuff, HaveInvincibleBuff, CanMove, knock-down) see them; the rest have bits of their own.
/// </summary>
[System.Flags]
public enum BattleMask : ulong
{
    CannotSpellMask = (ulong)GameBattleEntityMask.SPELL_FORBID_MASK,
    InvincibleMask = (ulong)GameBattleEntityMask.INVINCIBLE_MASK,
    CannotMoveMask = (ulong)GameBattleEntityMask.CAN_NOT_MOVE_MASK,
    CannotConfirmBeHitDownMask = (ulong)GameBattleEntityMask.HIT_KNOCK_DECMASK,
    CannotAttackMask = 1UL << 48,
    CannotSkillMask = 1UL << 49,
    CannotModelMask = 1UL << 50,
    CannotControlMask = 1UL << 51,
    CannotProcessEntryMask = 1UL << 52,
    CannotSkillInterruptMask = 1UL << 53,
    CannotAttackFriendly = 1UL << 54,
    CannotAttackHostility = 1UL << 55,
    FullDamageAbsorbMask = 1UL << 56,
    MirrorSkillMask = 1UL << 57,
    ProtedAttackMask = 1UL << 58,
}
