/*
 * Runs in LateUpdate to follow the manually controlled character and publish formation positions
 * into FormationManager's static fields. When such a character exists, the agent moves to its
 * position at its last valid ground height and turns to its yaw. Both the raw and the
 * ground-adjusted positions are sent as global parameters. The agent's own position and yaw then
 * become the master values. In challenge mode, each of three groups supplies its first candidate
 * on a valid navigation grid, snapped to ground height. In main-city mode, the side chosen by
 * FormationManager.CityPos gives the city position.
 */
using UnityEngine;

public class FormationNormalAgent : MonoBehaviour
{
	[SerializeField]
	public GameObject[] Agent1st = null;
	[SerializeField]
	public GameObject[] Agent2nd = null;
	[SerializeField]
	public GameObject[] Agent3th = null;
    [SerializeField]
    public GameObject CityPosLeft = null;
    [SerializeField]
    public GameObject CityPosRight = null;
    Vector3 _euler = Vector3.zero;

	void LateUpdate()
	{
        if (cCharacterManager.Manual != null)
        {
			// Reset so that pitch and roll stay zero; only yaw is copied from the character.
			_euler = Vector3.zero;
            iCharacterControllerBaseInterface _character = cCharacterManager.Manual;
			Vector3 pos = _character.RootPosition;
            PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[237], pos);
			pos.y = _character.LastStandValidGroundHeight;
			PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[236], pos);
			this.transform.position = pos;
			_euler.y = _character.Root.transform.eulerAngles.y;
			this.transform.eulerAngles = _euler;
		}

		// Runs even when there is no controlled character, so the master values then keep the
		// agent's last placement.
		FormationManager.Position_Master = this.transform.position;
        FormationManager.EulerY_Master = this.transform.eulerAngles.y;
		if (cGameChiefDispatcher.IsChallengeMode)
		{
			// If no candidate in a group lies on a valid grid, the previous value for that hero
			// position is kept; the same holds for the city position below.
			for (int index = 0; index < Agent1st.Length; index++)
			{
				Vector3 pos = Agent1st[index].transform.position;
				if (NavigationCommon.IsValidGrid(pos.x, pos.z) == true)
				{
					pos.y = NavigationCommon.GetGroundHeight(pos.x, pos.z);
					FormationManager.Position_HeroPos2 = pos;
					break;
				}
			}

			for (int index = 0; index < Agent2nd.Length; index++)
			{
				Vector3 pos = Agent2nd[index].transform.position;
				if (NavigationCommon.IsValidGrid(pos.x, pos.z) == true)
				{
					pos.y = NavigationCommon.GetGroundHeight(pos.x, pos.z);
					FormationManager.Position_HeroPos3 = pos;
					break;
				}
			}

			for (int index = 0; index < Agent3th.Length; index++)
			{
				Vector3 pos = Agent3th[index].transform.position;
				if (NavigationCommon.IsValidGrid(pos.x, pos.z) == true)
				{
					pos.y = NavigationCommon.GetGroundHeight(pos.x, pos.z);
					FormationManager.Position_HeroPos4 = pos;
					break;
				}
			}
		}
		else if (cGameChiefDispatcher.IsMainCityMode)
        {
            if (FormationManager.CityPos == FormationManager.MainCityPosition.LEFT)
            {
                Vector3 pos = CityPosLeft.transform.position;
                if (NavigationCommon.IsValidGrid(pos.x, pos.z) == true)
                {
                    pos.y = NavigationCommon.GetGroundHeight(pos.x, pos.z);
                    FormationManager.CityPosition = pos;
                }
            }
            else if (FormationManager.CityPos == FormationManager.MainCityPosition.RIGHT)
            {
                Vector3 pos = CityPosRight.transform.position;
                if (NavigationCommon.IsValidGrid(pos.x, pos.z) == true)
                {
                    pos.y = NavigationCommon.GetGroundHeight(pos.x, pos.z);
                    FormationManager.CityPosition = pos;
                }
            }
        }
    }
}
