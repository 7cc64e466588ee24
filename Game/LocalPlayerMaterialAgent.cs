/*
 * Fades a character's skinned meshes in or out by switching them to a fade shader and stepping its
 * _FadeFloat property over time. FadeinProcess raises the value from 0 to 1 and then restores the
 * basic shader. FadeoutProcess lowers it from 1 to 0 and leaves the fade shader on. Each coroutine
 * acts only when there are renderers and the shaders it needs are found, and disables the
 * component when finished. OnDestroy releases the renderer array and the owner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LocalPlayerMaterialAgent : iAgentBaseInterface
{
    public static readonly string SpecialShaderName = "Self-Illumin/Character Special";    
    public static readonly string BasicShaderName   = "Self-Illumin/Character Basic";
    public static readonly string FadeShaderName    = "Self-Illumin/Character Fade";

    public static readonly string FadePropertyKey   = "_FadeFloat";

    public static readonly float FadeStepValue      = 1f / 10f;
    public static readonly float FadeStepTimeLenght = 0.2f;
    
    public SkinnedMeshRenderer[] SkinMeshRenders;
    
    void OnDestroy()
    {
        if (SkinMeshRenders != null)
        {
            if (SkinMeshRenders.Length > 0)
            {
                for (int i = 0; i < SkinMeshRenders.Length; i++)
                {
                    SkinMeshRenders[i] = null;
                }
            }
            SkinMeshRenders = null;
        }
        
        Owner = null;
    }

    public void Fadein()
    {
    }

    public void Fadeout()
    {        
    }

    IEnumerator FadeinProcess()
    {
        if (SkinMeshRenders != null
            && SkinMeshRenders.Length > 0)
        {
            Shader _fadeshader = Shader.Find(FadeShaderName);
            Shader _basicShder = Shader.Find(BasicShaderName);
            // Both shaders are required because the basic one is restored at the end. If either is
            // missing, nothing changes.
            if (_fadeshader != null
                && _basicShder != null)
            {
                ArpgAUX.SetMaterialShader(SkinMeshRenders, _fadeshader);

                float _alpha = 0f;
                ArpgAUX.SetMaterialPropertyValue(SkinMeshRenders, FadePropertyKey, _alpha);

                while (_alpha < 1f)
                {
                    yield return new WaitForSeconds(FadeStepTimeLenght);
                    // Alpha moves by 0.2 per 0.2 s wait, so a full fade takes five steps, about
                    // one second. The clamp keeps it within 0 to 1.
                    _alpha = Mathf.Clamp(_alpha + FadeStepTimeLenght, 0f, 1f);
                    ArpgAUX.SetMaterialPropertyValue(SkinMeshRenders, FadePropertyKey, _alpha);
                }
                // The basic shader is restored only after alpha reaches 1.
                ArpgAUX.SetMaterialShader(SkinMeshRenders, _basicShder);

                enabled = false;
            }
        }
    }

    IEnumerator FadeoutProcess()
    {
        if (SkinMeshRenders != null
            && SkinMeshRenders.Length > 0
            && SkinMeshRenders != null
            && SkinMeshRenders.Length > 0)
        {
            Shader _fadeshader = Shader.Find(FadeShaderName);

            if (_fadeshader != null)
            {
                ArpgAUX.SetMaterialShader(SkinMeshRenders, _fadeshader);

                float _alpha = 1f;
                ArpgAUX.SetMaterialPropertyValue(SkinMeshRenders, FadePropertyKey, _alpha);

                while (_alpha > 0f)
                {
                    yield return new WaitForSeconds(FadeStepTimeLenght);
                    _alpha = Mathf.Clamp(_alpha - FadeStepTimeLenght, 0f, 1f);
                    ArpgAUX.SetMaterialPropertyValue(SkinMeshRenders, FadePropertyKey, _alpha);
                }

                // The fade shader is left applied at alpha 0. Only fade-in restores the basic
                // shader.
                enabled = false;
            }
        }
    }

    public void BindSpecialMaterial()
    {
    }

    public void UnbindSpecialMaterial()
    {
    }
}
