/*
 * Hides the blood bar of the hero placed at the chosen team slot, if that slot holds a hero whose
 * character is loaded.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class HideHeroFloatBar : FsmStateAction
    {
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;
        public override void OnEnter()
        {
            // Only POS1 to POS4 are handled; any other HeroPosEnum value falls through and the
            // action just finishes.
            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        ulong teamHeroID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);
                        // An ID of 0 is treated as an empty slot. Unlike ShowHeroFloatBar, this
                        // action does not skip dead heroes.
                        if (teamHeroID != 0)
                        {
                            iCharacterControllerBaseInterface character = cCharacterManager.GetCharacterInAllGroup(teamHeroID);
                            if (character != null)
                            {
                                character.ShowBloodBar = false;
                            }
                        }
                    }
                    break;
            }
            Finish();
        }
    }
}
