/*
 * Keeps a bitmask of active navigation space layers and shows or hides matching scene nodes
 * through the registered NavigationRootController. Each name in SpaceLayer_Name is resolved once
 * to a NavMesh area index and cached in an array and a name-keyed dictionary. SpaceLayerMask turns
 * that index into a single bit. The Active and Deactive overloads accept names, ints or either
 * enum, set or clear that bit in the shared mask, and then pass the layer name to CONTROLLER if a
 * controller has registered in its Awake. The list overloads replace the whole mask rather than
 * adding to it.
 */
using UnityEngine;
using System.Collections.Generic;

public class NavigationDataDefine
{
    /// <summary>
    /// Index i here must match SPACELAYER_INDICATOR value i, and SPACE_INDICATOR value i for the
    /// first twenty. The int and enum overloads index this array directly, and these names are also
    /// the GameObject names the controller looks up.
    /// </summary>
    public static readonly string[] SpaceLayer_Name = new string[] 
    { 
        "SPACE_0", "SPACE_1", "SPACE_2", "SPACE_3", "SPACE_4",
        "SPACE_5", "SPACE_6", "SPACE_7", "SPACE_8", "SPACE_9",
        "SPACE_10", "SPACE_11", "SPACE_12", "SPACE_13", "SPACE_14",
        "SPACE_15", "SPACE_16", "SPACE_17", "SPACE_18", "SPACE_19",
        "PATH"
    };
    public enum SPACELAYER_INDICATOR
    {
        SPACELAYER_0,
        SPACELAYER_1,
        SPACELAYER_2,
        SPACELAYER_3,
        SPACELAYER_4,
        SPACELAYER_5,
        SPACELAYER_6,
        SPACELAYER_7,
        SPACELAYER_8,
        SPACELAYER_9,
        SPACELAYER_10,
        SPACELAYER_11,
        SPACELAYER_12,
        SPACELAYER_13,
        SPACELAYER_14,
        SPACELAYER_15,
        SPACELAYER_16,
        SPACELAYER_17,
        SPACELAYER_18,
        SPACELAYER_19,
        SPACELAYER_PATH,

        /// <summary>
        /// Count sentinel: equals SpaceLayer_Name.Length (21) and sizes the cache, and SpaceLayer
        /// maps it to -1.
        /// </summary>
        SPACELAYER_MAX,
    }

    /// <summary>
    /// Same order as the first twenty layer values, so casting to int indexes SpaceLayer_Name; it
    /// has no PATH entry.
    /// </summary>
    public enum SPACE_INDICATOR
    {
        SPACE_0,
        SPACE_1,
        SPACE_2,
        SPACE_3,
        SPACE_4,
        SPACE_5,
        SPACE_6,
        SPACE_7,
        SPACE_8,
        SPACE_9,
        SPACE_10,
        SPACE_11,
        SPACE_12,
        SPACE_13,
        SPACE_14,
        SPACE_15,
        SPACE_16,
        SPACE_17,
        SPACE_18,
        SPACE_19,
    }

    /// <summary>
    /// Set in NavigationRootController.Awake and cleared in its OnDestroy. Every method here checks
    /// it for null, so the mask still updates when no controller is present.
    /// </summary>
    public static NavigationRootController CONTROLLER = null;

    #region =============== ACTIVED SPACE LAYER =====================
    
    /// <summary>
    /// Returned for null, empty, unknown or out-of-range layers. It is declared before
    /// mActivedNavDataLayer because static initializers run in textual order; if it were moved
    /// below, the mask would start at 0 instead of -1.
    /// </summary>
    public static readonly int ERRORSPACELAYERINDICATOR = -1;
    /// <summary>
    /// Bit n set means NavMesh area n is active. Until a method here runs, it reads -1, which has
    /// every bit set.
    /// </summary>
    private static int mActivedNavDataLayer = ERRORSPACELAYERINDICATOR; 

    /// <summary>
    /// Rebuilds the mask from every layer including PATH, then shows every node in the controller's
    /// array, whether or not its name is in SpaceLayer_Name.
    /// </summary>
    public static void ActiveAllSpaceLayer()
    {
        mActivedNavDataLayer = 0;
        for (int i = 0; i < (int)SPACELAYER_INDICATOR.SPACELAYER_MAX; i++)
        {
            mActivedNavDataLayer |= SpaceLayerMask(i);
        }

        if (CONTROLLER != null)
            CONTROLLER.ActiveAllNavNode();
    }

    /// <summary>
    /// Clears the whole mask, then hides every node in the controller's array.
    /// </summary>
    public static void DeactiveAllSpaceLayer()
    {
        mActivedNavDataLayer = 0;
        if (CONTROLLER != null)
            CONTROLLER.DeactiveAllNavNode();
    }

    /// <summary>
    /// Adds this bit without clearing the others. An unknown name makes SpaceLayer return -1, and
    /// C# masks a shift count to its low five bits, so 1 &lt;&lt; -1 sets bit 31.
    /// </summary>
    public static void ActiveSpaceLayer(string _space)
    {
        mActivedNavDataLayer |= SpaceLayerMask(_space);
        if (CONTROLLER != null)
            CONTROLLER.ActiveNavNode(_space);
    }

    /// <summary>
    /// Clears only this layer's bit; in the same -1 case it clears bit 31.
    /// </summary>
    public static void DeactiveSpaceLayer(string _space)
    {
        mActivedNavDataLayer &= ~SpaceLayerMask(_space);
        if (CONTROLLER != null)
            CONTROLLER.DectiveNavNode(_space);
    }

    /// <summary>
    /// _space is an index into SpaceLayer_Name (0 to 20), used both for the area bit and for the
    /// node name sent to CONTROLLER.
    /// </summary>
    public static void ActiveSpaceLayer(int _space)
    {
        mActivedNavDataLayer |= SpaceLayerMask(_space);
        if (CONTROLLER != null)
            CONTROLLER.ActiveNavNode(SpaceLayer_Name[_space]);
    }

    public static void DeactiveSpaceLayer(int _space)
    {
        mActivedNavDataLayer &= ~SpaceLayerMask(_space);
        if (CONTROLLER != null)
            CONTROLLER.DectiveNavNode(SpaceLayer_Name[_space]);
    }

    public static void ActiveSpaceLayer(SPACELAYER_INDICATOR _space)
    {
        mActivedNavDataLayer |= SpaceLayerMask(_space);
        if (CONTROLLER != null)
            CONTROLLER.ActiveNavNode(SpaceLayer_Name[(int)_space]);
    }

    public static void DeactiveSpaceLayer(SPACELAYER_INDICATOR _space)
    {
        mActivedNavDataLayer &= ~SpaceLayerMask(_space);
        if (CONTROLLER != null)
            CONTROLLER.DectiveNavNode(SpaceLayer_Name[(int)_space]);
    }

    /// <summary>
    /// SpaceTran turns SPACE_n into SPACELAYER_n for the mask lookup. The node name comes straight
    /// from the int value, which is the same index for SPACE_0 to SPACE_19.
    /// </summary>
    public static void ActiveSpaceLayer(SPACE_INDICATOR _space)
    {
        mActivedNavDataLayer |= SpaceLayerMask(SpaceTran(_space));
        if (CONTROLLER != null)
            CONTROLLER.ActiveNavNode(SpaceLayer_Name[(int)_space]);
    }

    public static void DeactiveSpaceLayer(SPACE_INDICATOR _space)
    {
        mActivedNavDataLayer &= ~SpaceLayerMask(SpaceTran(_space));
        if(CONTROLLER != null)
            CONTROLLER.DectiveNavNode(SpaceLayer_Name[(int)_space]);
    }


    /// <summary>
    /// Replaces the active set: the mask and every node are cleared first, so a null or empty list
    /// leaves all layers off. Each listed name is then added as in the single-name overload; a
    /// repeated name sets the same bit again and changes nothing else.
    /// </summary>
    public static void ActiveSpaceLayer(List<string> _spaces)
    {
        mActivedNavDataLayer = 0;
        if (CONTROLLER != null)
            CONTROLLER.DeactiveAllNavNode();

        if (_spaces == null)
            return;
        if (_spaces.Count == 0)
            return;

        for (int i = 0; i < _spaces.Count; i++)
        {
            mActivedNavDataLayer |= SpaceLayerMask(_spaces[i]);
            if(CONTROLLER != null)
                CONTROLLER.ActiveNavNode(_spaces[i]);
        }
    }

    /// <summary>
    /// Same replace behaviour as the string-list overload, with each int used as an index into
    /// SpaceLayer_Name.
    /// </summary>
    public static void ActiveSpaceLayer(List<int> _spaces)
    {
        mActivedNavDataLayer = 0;
        if (CONTROLLER != null)
            CONTROLLER.DeactiveAllNavNode();

        if (_spaces == null)
            return;
        if (_spaces.Count == 0)
            return;

        for (int i = 0; i < _spaces.Count; i++)
        {
            mActivedNavDataLayer |= SpaceLayerMask(_spaces[i]);
            if (CONTROLLER != null)
                CONTROLLER.ActiveNavNode(SpaceLayer_Name[_spaces[i]]);
        }
    }

    /// <summary>
    /// Same replace behaviour, with each enum value used as an index into SpaceLayer_Name.
    /// </summary>
    public static void ActiveSpaceLayer(List<SPACELAYER_INDICATOR> _spaces)
    {
        mActivedNavDataLayer = 0;
        if (CONTROLLER != null)
            CONTROLLER.DeactiveAllNavNode();

        if (_spaces == null)
            return;
        if (_spaces.Count == 0)
            return;

        for (int i = 0; i < _spaces.Count; i++)
        {
            mActivedNavDataLayer |= SpaceLayerMask(_spaces[i]);
            if (CONTROLLER != null)
                CONTROLLER.ActiveNavNode(SpaceLayer_Name[(int)_spaces[i]]);
        }
    }

    #endregion

    /// <summary>
    /// Read-only view of the combined bitmask built by the methods above.
    /// </summary>
    public static int NavLayer
    {
        get
        {
            return mActivedNavDataLayer;
        }
    }

    #region =============== String To Layer ===============

    /// <summary>
    /// Example: if SpaceLayer returns area 3, the mask is 1 &lt;&lt; 3 = 8.
    /// </summary>
    public static int SpaceLayerMask(string _layerName)
    {
        return 1 << SpaceLayer(_layerName);
    }

    /// <summary>
    /// Looks the name up in lazily built caches. Both caches are filled on the first call to any
    /// SpaceLayer overload, so the NavMesh lookup used by whichever overload runs first is the one
    /// stored. Names not in SpaceLayer_Name return -1.
    /// </summary>
    public static int SpaceLayer(string _layerName)
    {
        if (string.IsNullOrEmpty(_layerName))
        {
            return ERRORSPACELAYERINDICATOR;
        }


        // Fills area indexes in SpaceLayer_Name order, so SpaceLayerIndicator[i] belongs to layer
        // i.
        if (SpaceLayerIndicator == null)
        {
            SpaceLayerIndicator = new int[(int)SPACELAYER_INDICATOR.SPACELAYER_MAX];
            for (int i = 0; i < (int)SPACELAYER_INDICATOR.SPACELAYER_MAX; i++)
            {
                SpaceLayerIndicator[i] = NavMesh.GetAreaFromName(SpaceLayer_Name[i]);
            }
        }

        // Built from the array, so the array must be filled first. Add would throw on a duplicate
        // key, and the names in SpaceLayer_Name are all distinct.
        if (SpaceLayerIndicatorDict == null)
        {
            SpaceLayerIndicatorDict = new Dictionary<string, int>();
            for (int i = 0; i < (int)SPACELAYER_INDICATOR.SPACELAYER_MAX; i++)
            {
                SpaceLayerIndicatorDict.Add(SpaceLayer_Name[i], SpaceLayerIndicator[i]);
            }
        }

        if (SpaceLayerIndicatorDict.ContainsKey(_layerName))
        {
            return SpaceLayerIndicatorDict[_layerName];
        }
        else
        {
            return ERRORSPACELAYERINDICATOR;
        }
    }

    #endregion

    #region =============== Enum_SpaceLayer To Layer ===============
    public static int SpaceLayerMask(SPACELAYER_INDICATOR _layerIndicator)
    {
        return 1 << SpaceLayer(_layerIndicator);
    }

    /// <summary>
    /// Only SPACELAYER_MAX is screened here; any other value goes straight into SpaceLayer_Name as
    /// an index.
    /// </summary>
    public static int SpaceLayer(SPACELAYER_INDICATOR _layerIndicator)
    {
        if (_layerIndicator == SPACELAYER_INDICATOR.SPACELAYER_MAX)
        {
            return ERRORSPACELAYERINDICATOR;
        }

        string tLayerName = SpaceLayer_Name[(int)_layerIndicator];

        if (SpaceLayerIndicator == null)
        {
            SpaceLayerIndicator = new int[(int)SPACELAYER_INDICATOR.SPACELAYER_MAX];
            for (int i = 0; i < (int)SPACELAYER_INDICATOR.SPACELAYER_MAX; i++)
            {
                SpaceLayerIndicator[i] = NavMesh.GetNavMeshLayerFromName(SpaceLayer_Name[i]);
            }
        }

        if (SpaceLayerIndicatorDict == null)
        {
            SpaceLayerIndicatorDict = new Dictionary<string, int>();
            for (int i = 0; i < (int)SPACELAYER_INDICATOR.SPACELAYER_MAX; i++)
            {
                SpaceLayerIndicatorDict.Add(SpaceLayer_Name[i], SpaceLayerIndicator[i]);
            }
        }

        // Uses the indexer without ContainsKey because every name in SpaceLayer_Name is a key once
        // the cache is built.
        return SpaceLayerIndicatorDict[tLayerName];
    }
    #endregion

    #region =============== Int To Layer ===============

    public static int SpaceLayerMask(int _layerIndicator)
    {
        return 1 << SpaceLayer(_layerIndicator);
    }

    /// <summary>
    /// Checked against the range 0 to 20 before indexing; anything outside that range returns -1.
    /// </summary>
    public static int SpaceLayer(int _layerIndicator)
    {
        if (_layerIndicator >= (int)SPACELAYER_INDICATOR.SPACELAYER_MAX)
        {
            return ERRORSPACELAYERINDICATOR;
        }

        if (_layerIndicator < 0)
        {
            return ERRORSPACELAYERINDICATOR;
        }

        string tLayerName = SpaceLayer_Name[_layerIndicator];

        if (SpaceLayerIndicator == null)
        {
            SpaceLayerIndicator = new int[(int)SPACELAYER_INDICATOR.SPACELAYER_MAX];
            for (int i = 0; i < (int)SPACELAYER_INDICATOR.SPACELAYER_MAX; i++)
            {
                SpaceLayerIndicator[i] = NavMesh.GetNavMeshLayerFromName(SpaceLayer_Name[i]);
            }
        }

        if (SpaceLayerIndicatorDict == null)
        {
            SpaceLayerIndicatorDict = new Dictionary<string, int>();
            for (int i = 0; i < (int)SPACELAYER_INDICATOR.SPACELAYER_MAX; i++)
            {
                SpaceLayerIndicatorDict.Add(SpaceLayer_Name[i], SpaceLayerIndicator[i]);
            }
        }

        return SpaceLayerIndicatorDict[tLayerName];
    }

    #endregion

    #region ============ Gen Navdata For Space =============
    /// <summary>
    /// Area index per layer, filled on first use and null until then.
    /// </summary>
    private static int[] SpaceLayerIndicator = null;
    private static Dictionary<string, int> SpaceLayerIndicatorDict = null;

    /// <summary>
    /// Maps SPACE_n to SPACELAYER_n one to one. Any value outside SPACE_0 to SPACE_19, such as a
    /// cast int, falls through to SPACELAYER_MAX, which SpaceLayer turns into -1.
    /// </summary>
    private static SPACELAYER_INDICATOR SpaceTran(SPACE_INDICATOR _space)
    {
        SPACELAYER_INDICATOR _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_MAX;
        switch (_space)
        {
            case SPACE_INDICATOR.SPACE_0:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_0;
                break;
            case SPACE_INDICATOR.SPACE_1:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_1;
                break;
            case SPACE_INDICATOR.SPACE_2:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_2;
                break;
            case SPACE_INDICATOR.SPACE_3:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_3;
                break;
            case SPACE_INDICATOR.SPACE_4:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_4;
                break;
            case SPACE_INDICATOR.SPACE_5:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_5;
                break;
            case SPACE_INDICATOR.SPACE_6:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_6;
                break;
            case SPACE_INDICATOR.SPACE_7:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_7;
                break;
            case SPACE_INDICATOR.SPACE_8:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_8;
                break;
            case SPACE_INDICATOR.SPACE_9:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_9;
                break;
            case SPACE_INDICATOR.SPACE_10:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_10;
                break;
            case SPACE_INDICATOR.SPACE_11:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_11;
                break;
            case SPACE_INDICATOR.SPACE_12:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_12;
                break;
            case SPACE_INDICATOR.SPACE_13:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_13;
                break;
            case SPACE_INDICATOR.SPACE_14:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_14;
                break;
            case SPACE_INDICATOR.SPACE_15:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_15;
                break;
            case SPACE_INDICATOR.SPACE_16:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_16;
                break;
            case SPACE_INDICATOR.SPACE_17:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_17;
                break;
            case SPACE_INDICATOR.SPACE_18:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_18;
                break;
            case SPACE_INDICATOR.SPACE_19:
                _spaceLayer = SPACELAYER_INDICATOR.SPACELAYER_19;
                break;
        }

        return _spaceLayer;
    }
    #endregion
}
