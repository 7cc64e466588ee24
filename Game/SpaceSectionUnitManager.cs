using UnityEngine;

/// <summary>
/// Hands each bound character its space section unit (the cells around it that other characters
/// stand in) from a simple pool, holds the parent object of the units' calculation helpers, and fills the
/// section cells' center table once at the start.
/// </summary>
public class SpaceSectionUnitManager
{
    /// <summary>
    /// The parent of every SpaceSectionUnit helper object.
    /// </summary>
    public static GameObject Root = null;

    private static SpaceSectionUnitManager _mInstance = null;
    private static bool _cellCentersReady = false;

    public static SpaceSectionUnitManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new SpaceSectionUnitManager();
            }
            return _mInstance;
        }
    }

    public void Init()
    {
        Root = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(Root, "SpaceSectionUnitManager");
        Root.transform.parent = cGameChiefDispatcher.Instance.SystemChiefDispatcher.transform;
        // The section cells' centers, looked up by every unit, are worked out once (the table takes
        // them once only) with the root as scratch transform.
        if (!_cellCentersReady)
        {
            SectionCell.InitLookUpTable(Root.transform);
            _cellCentersReady = true;
        }
    }

    public SpaceSectionUnit BindSpaceSectionUnit(iCharacterControllerBaseInterface _character)
    {
        SpaceSectionUnit unit = SimpleObjectPoolManager.Instance.GetObject<SpaceSectionUnit>();
        unit.BindCharacter(_character);
        return unit;
    }

    public void UnbindSpaceSectionUnit(SpaceSectionUnit _unit)
    {
        if (_unit == null)
        {
            return;
        }
        _unit.UnbindCharacter();
        SimpleObjectPoolManager.Instance.Discard(_unit);
    }
}
