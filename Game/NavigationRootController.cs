/*
 * Scene component that holds a level's navigation data: node GameObjects grouped by name, plus
 * serialized grid values such as the corner points, the lengths and the AStarData int array. Awake
 * groups the nodes and registers the component as NavigationDataDefine.CONTROLLER, which then
 * calls the show and hide methods here by layer name. OnEnable copies the grid values into
 * NavigationCommon's statics. OnDisable and OnDestroy reset them only while NavigationCommon still
 * holds this controller's AStarData array.
 */
using UnityEngine;
using System.Collections.Generic;

public class NavigationRootController : MonoBehaviour
{
    #region View Mesh

    public static readonly string mShowNavDataMeshFlag = "__ShowNavDataMeshFlag__";
    public static readonly string GhostShaderName = "<<Haymaker>>/UnlitAlphaGhost";

    #endregion

    #region NavNode Active-Deactive

    /// <summary>
    /// Several nodes may share a name, so each name maps to a list, and null entries are skipped.
    /// The dictionary is rebuilt from NavSpaceNodes because it is not serialized and is null after
    /// loading.
    /// </summary>
    private void Awake()
    {
        if (NavSpaceNodes != null && NavSpaceNodes.Length > 0)
        {
            if (NavSpaceNodeDict == null)
            {
                NavSpaceNodeDict = new Dictionary<string, List<GameObject>>();
            }
            if (NavSpaceNodeDict.Count > 0)
            {
                NavSpaceNodeDict.Clear();
            }

            foreach(GameObject go in NavSpaceNodes)
            {
                if (go == null)
                    continue;
                
                if (NavSpaceNodeDict.ContainsKey(go.name))
                {
                    NavSpaceNodeDict[go.name].Add(go);
                }
                else
                {
                    NavSpaceNodeDict.Add(go.name, new List<GameObject>());
                    NavSpaceNodeDict[go.name].Add(go);
                }
            }
        }

        // The last controller to wake wins, and NavigationDataDefine sends every later layer
        // change to it.
        NavigationDataDefine.CONTROLLER = this;
    }

    /// <summary>
    /// Clears the static reference and the shared grid data so nothing from an unloaded scene is
    /// used. Both are left alone when they belong to another controller.
    /// </summary>
    private void OnDestroy()
    {
        if (NavigationDataDefine.CONTROLLER == this)
            NavigationDataDefine.CONTROLLER = null;

        if(NavSpaceNodeDict != null && NavSpaceNodeDict.Count > 0)
        {
            foreach(KeyValuePair<string,List<GameObject>> kvp in NavSpaceNodeDict)
            {
                kvp.Value.Clear();
            }
            NavSpaceNodeDict.Clear();
        }

        if (NavigationCommon.AStarData != AStarData)
            return;

        NavigationCommon.UpperLeft = Vector3.zero;
        NavigationCommon.LowerLeft = Vector3.zero;
        NavigationCommon.UpperRight = Vector3.zero;
        NavigationCommon.LowerRight = Vector3.zero;
        NavigationCommon.SpaceCenter = Vector3.zero;
        NavigationCommon.LenghtX = 0.0f;
        NavigationCommon.LenghtZ = 0.0f;
        NavigationCommon.AStarData = null;
        NavigationCommon.AStarDataLenghtX = 0;
        NavigationCommon.AStarDataLenghtZ = 0;
    }

    /// <summary>
    /// Unpublishes the grid when this component or its GameObject is turned off, so
    /// NavigationCommon does not keep reading an inactive controller's data. OnEnable publishes it
    /// again.
    /// </summary>
    private void OnDisable()
    {
        if (NavigationCommon.AStarData != AStarData)
            return;
        NavigationCommon.UpperLeft = Vector3.zero;
        NavigationCommon.LowerLeft = Vector3.zero;
        NavigationCommon.UpperRight = Vector3.zero;
        NavigationCommon.LowerRight = Vector3.zero;
        NavigationCommon.SpaceCenter = Vector3.zero;
        NavigationCommon.LenghtX = 0.0f;
        NavigationCommon.LenghtZ = 0.0f;
        NavigationCommon.AStarData = null;
        NavigationCommon.AStarDataLenghtX = 0;
        NavigationCommon.AStarDataLenghtZ = 0;
    }

    /// <summary>
    /// Publishes this controller's serialized grid to NavigationCommon's statics. The array is
    /// shared by reference, so changes made through NavigationCommon.AStarData change this
    /// component's data.
    /// </summary>
    private void OnEnable()
    {
        NavigationCommon.UpperLeft = UpperLeft;
        NavigationCommon.LowerLeft = LowerLeft;
        NavigationCommon.UpperRight = UpperRight;
        NavigationCommon.LowerRight = LowerRight;
        NavigationCommon.SpaceCenter = SpaceCenter;
        NavigationCommon.LenghtX = LenghtX;
        NavigationCommon.LenghtZ = LenghtZ;
        NavigationCommon.AStarData = AStarData;
        NavigationCommon.AStarDataLenghtX = AStarDataLenghtX;
        NavigationCommon.AStarDataLenghtZ = AStarDataLenghtZ;
    }



    /// <summary>
    /// Show a layer of Nav
    /// eg: Active("PATH")
    /// </summary>
    public void ActiveNavNode(string _nodeName)
    {
        if (string.IsNullOrEmpty(_nodeName))
        {
            return;
        }
        // The name must exactly match a node GameObject's name, as the SpaceLayer_Name strings do;
        // an unknown name does nothing.
        if (NavSpaceNodeDict != null && NavSpaceNodeDict.Count > 0 && NavSpaceNodeDict.ContainsKey(_nodeName))
        {
            List<GameObject> tList = NavSpaceNodeDict[_nodeName];
            for (int i = 0; i < tList.Count; i++)
            {
                // activeSelf checks the node's own flag, so a node under an inactive parent is
                // switched on here but stays hidden until its parent is active.
                if (!tList[i].activeSelf)
                {
                    tList[i].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Hide a layer of Nav
    /// eg: DectiveNavNode("PATH")
    /// </summary>
    public void DectiveNavNode(string _nodeName)
    {
        if (string.IsNullOrEmpty(_nodeName))
        {
            return;
        }
        if (NavSpaceNodeDict != null && NavSpaceNodeDict.Count > 0 && NavSpaceNodeDict.ContainsKey(_nodeName))
        {
            List<GameObject> tList = NavSpaceNodeDict[_nodeName];
            for (int i = 0; i < tList.Count; i++)
            {
                if (tList[i].activeSelf)
                {
                    tList[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// All nav layer will active
    /// </summary>
    public void ActiveAllNavNode()
    {
        // Walks the serialized array instead of the dictionary, so it also reaches nodes whose
        // names are not layer names, and it works before Awake has built the dictionary.
        if (NavSpaceNodes != null && NavSpaceNodes.Length > 0)
        {
            for (int i = 0; i < NavSpaceNodes.Length; i++)
            {
                if (!NavSpaceNodes[i].activeSelf)
                    NavSpaceNodes[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// All nav layer will deactive
    /// </summary>
    public void DeactiveAllNavNode()
    {
        if (NavSpaceNodes != null && NavSpaceNodes.Length > 0)
        {
            for (int i = 0; i < NavSpaceNodes.Length; i++)
            {
                if (NavSpaceNodes[i].activeSelf)
                    NavSpaceNodes[i].SetActive(false);
            }
        }
    }

    #endregion

    #region DATA

    [SerializeField, HideInInspector]
    public GameObject[] NavSpaceNodes;
     
    /// <summary>
    /// Built in Awake from NavSpaceNodes; NonSerialized, so it is rebuilt on each load.
    /// </summary>
    [System.NonSerialized, HideInInspector]
    private Dictionary<string, List<GameObject>> NavSpaceNodeDict;

    [SerializeField, HideInInspector]
    public float LenghtX;

    [SerializeField, HideInInspector]
    public float LenghtZ;


    /// <summary>
    /// One-dimensional int array published together with AStarDataLenghtX and AStarDataLenghtZ. The
    /// array reference itself identifies this controller in OnDisable and OnDestroy.
    /// </summary>
    [SerializeField, HideInInspector]
    public int[] AStarData;

    [SerializeField, HideInInspector]
    public int AStarDataLenghtX;

    [SerializeField, HideInInspector]
    public int AStarDataLenghtZ;

    [SerializeField, HideInInspector]
    public int AStarDataCount;

    [SerializeField, HideInInspector]
    public int AStarDataSizeKB;


    [SerializeField, HideInInspector]
    public int ValidAStarBlock;


    /// <summary>
    /// Corner and center points, copied into NavigationCommon in OnEnable and reset to zero when
    /// the grid is unpublished.
    /// </summary>
    [SerializeField, HideInInspector]
    public Vector3 UpperLeft = Vector3.zero;

    [SerializeField, HideInInspector]
    public Vector3 LowerLeft = Vector3.zero;

    [SerializeField, HideInInspector]
    public Vector3 UpperRight = Vector3.zero;

    [SerializeField, HideInInspector]
    public Vector3 LowerRight = Vector3.zero;

    [SerializeField, HideInInspector]
    public Vector3 SpaceCenter = Vector3.zero;
    #endregion
}
