/*
 * Holds shared formation state in static fields. Init creates a formation root and the
 * victory-show object once and keeps both across scene loads. The positions and facing angle are
 * written and read by other code, such as the formation agent's LateUpdate. ResetMainCityPos picks
 * which side of the main city is used, and Instance lazily creates a single manager on first
 * access.
 */
using UnityEngine;
using System;

/// <summary>
/// 阵型管理器
/// </summary>

public class FormationManager : iMemoryEventInterface
{
	public enum MainCityPosition
	{
		LEFT,
		RIGHT,
	}
	public static MainCityPosition CityPos = MainCityPosition.LEFT;
	public static readonly string FormationPrefabName = "Formation/Normal";
	public static GameObject FormationNormalRoot = null;
	public static Vector3 Position_Master = Vector3.zero;
	public static Vector3 Position_HeroPos2 = Vector3.zero;
	public static Vector3 Position_HeroPos3 = Vector3.zero;
	public static Vector3 Position_HeroPos4 = Vector3.zero;
	public static float EulerY_Master = 0.0f;
	public static Vector3 CityPosition = Vector3.zero;
	/// <summary>
	/// Range(0, 100) on integers returns 0 to 99, so 0–49 chooses LEFT and 50–99 chooses RIGHT, an
	/// even split.
	/// </summary>
	public static void ResetMainCityPos()
	{
		int rand = UnityEngine.Random.Range(0, 100);
		if (rand < 50)
		{
			FormationManager.CityPos = FormationManager.MainCityPosition.LEFT;
		}
		else
		{
			FormationManager.CityPos = FormationManager.MainCityPosition.RIGHT;
		}
    }

    /// <summary>
    /// Loads both prefabs from Resources, places them at the origin, keeps them across scene loads
    /// and puts them on the logic layer and tag. VictoryShowModule.SELF is assigned as soon as
    /// Instantiate returns, which is before the module's Start deactivates the object through SELF.
    /// </summary>
    public void Init()
    {
        FormationNormalRoot = UnityEngine.Object.Instantiate(Resources.Load(FormationManager.FormationPrefabName, typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
        FormationManager.FormationNormalRoot.name = "FormationNormal";
        UnityEngine.Object.DontDestroyOnLoad(FormationNormalRoot);
        FormationManager.FormationNormalRoot.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Logic);
        FormationManager.FormationNormalRoot.tag = UnityLayerAndTags.mUnityTag_Logic;

        VictoryShowModule.SELF = UnityEngine.Object.Instantiate(Resources.Load(VictoryShowModule.VictoryShowPrefabName, typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
        VictoryShowModule.SELF.name = VictoryShowModule.VictoryShowPrefabName;
        UnityEngine.Object.DontDestroyOnLoad(VictoryShowModule.SELF);
        VictoryShowModule.SELF.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Logic);
        VictoryShowModule.SELF.tag = UnityLayerAndTags.mUnityTag_Logic;
    }

    private static FormationManager _mInstance = null;

    /// <summary>
    /// Created on first access; every later access returns the same instance.
    /// </summary>
    public static FormationManager Instance
    {
        get
        {
            if (null == FormationManager._mInstance)
            {
                FormationManager._mInstance = new FormationManager();
            }

            return FormationManager._mInstance;
        }
    }
}
