/*
 * On Awake strips shadow casting, shadow receiving and light probe use from the bound renderer,
 * and at high render quality also disables that renderer and deactivates its own GameObject.
 */
using UnityEngine;

public class CharacterShadowAgent : ResOptimizeInterface
{
    [SerializeField, HideInInspector]
    public Renderer BindRenderer;

    private void Awake()
    {
        if (BindRenderer != null)
        {
            if (BindRenderer.castShadows)
            {
                BindRenderer.castShadows = false;
            }

            if (BindRenderer.receiveShadows)
            {
                BindRenderer.receiveShadows = false;
            }

            if (BindRenderer.useLightProbes)
            {
                BindRenderer.useLightProbes = false;
            }
        }

        // This runs even when BindRenderer is null, so the object is still deactivated.
        if (RenderQualityManager.IsHighLevel())
        {
            if (BindRenderer != null && BindRenderer.enabled)
            {
                BindRenderer.enabled = false;
            }

            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
