/*
 * Configures a light once at Start for the main scene. It sets automatic render mode and
 * directional type, builds a culling mask from the listed layers, and turns shadows on only at
 * high render quality.
 */
using UnityEngine;

public class MainSceneLightQualityAgent : MonoBehaviour
{
    [HideInInspector]
    [SerializeField]
    public Light BindLight = null;

    public static readonly string MainSceneLightName = "mainlight";


    void Start()
    {
        // A light assigned in the serialized field takes precedence; otherwise the Light on the
        // same GameObject is used.
        if (BindLight == null)
        {
            BindLight = GetComponent<Light>();
        }

        if (BindLight != null)
        {
            BindLight.renderMode = LightRenderMode.Auto;

            BindLight.type = LightType.Directional;
            
            // Each layer name is turned into its index and shifted into a bit, so the light
            // affects only objects on those layers.
            BindLight.cullingMask = (
                                        1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Dead) |
                                        1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_DynamicLight) |
                                        1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy) |
                                        1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy_pick) |
                                        1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_EnemyAttack) |
                                        1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Hero) |
                                        1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Hero_pick) |
                                        1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_HeroAttack) |
                                        1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Neutral) |
                                        1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Neutral_pick) |
                                        1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NeutralAttack) |
                                        1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Player_pick) |
                                        1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_SceneNodeHidden) |
                                        1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Unkown)
                                    );
            
            // Hard shadows only at the high render level; every other level gets none.
            if (RenderQualityManager.IsHighLevel())
            {
                BindLight.shadows = LightShadows.Hard;
            }
            else
            {
                BindLight.shadows = LightShadows.None;
            }

            // The component is disabled once the light is configured; if no light was found it
            // stays enabled.
            enabled = false;
        }
    }
    
}
