/*
 * Shows the blood bar of the hero at the chosen team slot, provided the slot holds a hero whose
 * character is loaded and alive.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class ShowHeroFloatBar : FsmStateAction
    {
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;
        public override void OnEnter()
        {
            // Slots other than POS1 to POS4 fall through the switch, so the action finishes
            // without effect.
            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        ulong teamHeroID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);
                        if (teamHeroID != 0)
                        {
                            iCharacterControllerBaseInterface character = cCharacterManager.GetCharacterInAllGroup(teamHeroID);
                            // Dead heroes are skipped, so their bars stay hidden; HideHeroFloatBar
                            // has no such check.
                            if (character != null && !character.IsDead)
                            {
                                character.ShowBloodBar = true;
                            }
                        }
                    }
                    break;
            }
            Finish();
        }
    }
}
