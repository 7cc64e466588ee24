using UnityEngine;

/// <summary>
/// Agent on a character's manual-target indicator bubble: showing it tints every renderer under the
/// indicator with the given mask color.
/// </summary>
public class ManualIndicatorAgent : iAgentBaseInterface
{
    public void ShowIndicator(Color _maskColor)
    {
        Renderer[] _renderers = GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < _renderers.Length; i++)
        {
            if (_renderers[i] != null && _renderers[i].material != null)
            {
                _renderers[i].material.color = _maskColor;
            }
        }
    }
}
