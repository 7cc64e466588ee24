/*
 * Marks a scene point by group ID and flag name. It registers itself with SceneFlagObjectManager
 * on wake and unregisters on destroy. On request it hands back its position, facing and message
 * through ref parameters.
 */
using UnityEngine;

public class SceneFlagAgent : MonoBehaviour 
{
    [HeaderAttribute("组ID(启用触发机制后,高ID组触发后,低ID组全部触发)")]
    [SerializeField]
    public int GroupID = 0;  // 组ID .不同组虽然允许拥有相同 Flag Name 

    [HeaderAttribute("Scene Flag 名称(每个GROUP唯一!)")]
    [SerializeField]
    [TooltipAttribute("每个GROUP唯一")]
    public string SceneFlagName;       // Flag Name ,当前组内保证唯一性 

    [HeaderAttribute("朝向(欧拉角)")]
    [SerializeField]
    public float DirectEuler = 0.0f;          // 朝向 

    [HeaderAttribute("附加信息")]
    [SerializeField]
    public string AffixMessage;        // 附加信息

    private void Awake()
    {
        SceneFlagObjectManager.Register( this );
    }

    private void OnDestroy()
    {
        SceneFlagObjectManager.Unregister( this );
    }

    /// <summary>
    /// Writes the world position, not the local one, so callers get the placed point whatever the
    /// object's parent is.
    /// </summary>
    public void Information( ref Vector3 _pos, ref float _direct, ref string _message )
    {
        _pos = transform.position;
        _direct = DirectEuler;
        _message = AffixMessage;
    }
}
