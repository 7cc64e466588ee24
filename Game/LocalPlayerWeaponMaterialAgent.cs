/*
 * Swaps the shaders on every mesh and skinned mesh renderer under this object, either to fade them
 * in or out over time or to switch between a basic and a special look. Init gathers the renderers
 * once, and the other calls find nothing to work on until it has run. Fadein and Fadeout re-enable
 * the component, cancel any running fade and start a coroutine that steps a fade property at each
 * interval, then disable the component when it is done. Shaders are looked up by name, so each
 * call does nothing when a shader is not found.
 */
using System.Collections;
using UnityEngine;

public class LocalPlayerWeaponMaterialAgent : iAgentBaseInterface
{
    public static readonly string SpecialShaderName = "Self-Illumin/Weapon Special";
	public static readonly string BasicShaderName   = "Self-Illumin/Weapon Basic";
	public static readonly string FadeShaderName    = "Self-Illumin/Weapon Fade";
	public static readonly string FadePropertyKey   = "_FadeFloat";
	public static readonly float  FadeStepValue     = 0.1f;
	public static readonly float FadeStepTimeLenght = 0.2f;
	
	/// <summary>
	/// Guards Init so the renderer search runs only once; renderers added to the hierarchy later
	/// are not picked up.
	/// </summary>
	[SerializeField]
    public bool AgentIsInitialized = false;
	
	[SerializeField]
	public SkinnedMeshRenderer[] SkinMeshRenders = null;
	
	[SerializeField]
	public MeshRenderer[] MeshRenders            = null;
	
    public void Init()
    {
        if (AgentIsInitialized == false)
        {
			// Passing true includes inactive children, so renderers that are hidden at init time
			// can still be faded later.
			SkinMeshRenders = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
			MeshRenders     = gameObject.GetComponentsInChildren<MeshRenderer>(true);
            this.AgentIsInitialized = true;
        }
    }
	
	public void Fadein()
	{
		if(this.enabled == false)
			this.enabled = true;
		
		if(this.SkinMeshRenders == null && this.MeshRenders == null)
			return;
		
		if(this.SkinMeshRenders.Length == 0 && this.MeshRenders.Length == 0)
			return;
		
		// Stopping first keeps two fades from writing the fade property at the same time; an
		// interrupted fade leaves its materials on whatever shader and value it had reached.
		StopAllCoroutines();
		StartCoroutine(this.FadeinProcess());
	}
	
	public void Fadeout()
	{
		if(this.enabled == false)
			this.enabled = true;
		
		if(this.SkinMeshRenders == null && this.MeshRenders == null)
			return;
		
		if(this.SkinMeshRenders.Length == 0 && this.MeshRenders.Length == 0)
			return;
		
		StopAllCoroutines();
		StartCoroutine(this.FadeoutProcess());
	}
	
	/// <summary>
	/// Only runs when there is at least one skinned or mesh renderer.
	/// </summary>
	IEnumerator FadeinProcess()
	{
        if ((this.SkinMeshRenders != null && this.SkinMeshRenders.Length > 0) || (this.MeshRenders != null && this.MeshRenders.Length > 0))
		{
			Shader _fadeshader = Shader.Find(FadeShaderName);
			Shader _basicShder = Shader.Find(BasicShaderName);
			if ((_fadeshader != null) && (_basicShder != null))
			{
				ArpgAUX.SetMaterialShader(SkinMeshRenders, _fadeshader, BasicShaderName);
				ArpgAUX.SetMaterialShader(MeshRenders, _fadeshader, BasicShaderName);

				// Alpha rises by FadeStepTimeLenght after each wait of the same length, so with
				// 0.2 it goes 0, 0.2, 0.4 and on to 1 in about five steps, roughly one second; the
				// clamp keeps it from passing 1.
				float _alpha = 0.0f;
				ArpgAUX.SetMaterialPropertyValue(SkinMeshRenders, FadePropertyKey, _alpha, FadeShaderName);
				ArpgAUX.SetMaterialPropertyValue(MeshRenders, FadePropertyKey, _alpha, FadeShaderName);
				while (_alpha < 1.0f)
				{
					yield return new WaitForSeconds(FadeStepTimeLenght);
					_alpha = Mathf.Clamp(_alpha + FadeStepTimeLenght, 0.0f, 1.0f);
					ArpgAUX.SetMaterialPropertyValue(SkinMeshRenders, FadePropertyKey, _alpha, FadeShaderName);
					ArpgAUX.SetMaterialPropertyValue(MeshRenders, FadePropertyKey, _alpha, FadeShaderName);
				}

				// Materials on the fade shader go back to the basic shader at alpha 1.
				ArpgAUX.SetMaterialShader(SkinMeshRenders, _basicShder, FadeShaderName);
				ArpgAUX.SetMaterialShader(MeshRenders, _basicShder, FadeShaderName);
				this.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Runs only when there are skinned or mesh renderers, like FadeinProcess. It does not require the
	/// basic shader to exist.
	/// </summary>
	IEnumerator FadeoutProcess()
	{
		if ((this.SkinMeshRenders != null && this.SkinMeshRenders.Length > 0) || (this.MeshRenders != null && this.MeshRenders.Length > 0))
		{
			Shader _fadeshader = Shader.Find(FadeShaderName);
			if (_fadeshader != null)
			{
				ArpgAUX.SetMaterialShader(SkinMeshRenders, _fadeshader, BasicShaderName);
				ArpgAUX.SetMaterialShader(MeshRenders, _fadeshader, BasicShaderName);

				// Counts down the same way from 1 to 0, and the materials stay on the fade shader
				// at 0 when the coroutine ends.
				float _alpha = 1.0f;
				ArpgAUX.SetMaterialPropertyValue(SkinMeshRenders, FadePropertyKey, _alpha, FadeShaderName);
				ArpgAUX.SetMaterialPropertyValue(MeshRenders, FadePropertyKey, _alpha, FadeShaderName);
				while (_alpha > 0.0f)
				{
					yield return new WaitForSeconds(FadeStepTimeLenght);
					_alpha = Mathf.Clamp(_alpha - FadeStepTimeLenght, 0.0f, 1.0f);
					ArpgAUX.SetMaterialPropertyValue(SkinMeshRenders, FadePropertyKey, _alpha, FadeShaderName);
					ArpgAUX.SetMaterialPropertyValue(MeshRenders, FadePropertyKey, _alpha, FadeShaderName);
				}

				// The next Fadein or Fadeout undoes this, because both turn the component back on
				// before they start.
				this.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Moves materials from the basic shader to the special one; it does nothing when there are no
	/// renderers or the special shader is not found.
	/// </summary>
	public void BindSpecialMaterial()
	{
		if(this.SkinMeshRenders == null && this.MeshRenders == null)
			return;
		
		if(this.SkinMeshRenders.Length == 0 && this.MeshRenders.Length == 0)
			return;
		
		Shader _shader = Shader.Find(SpecialShaderName);
		if(_shader == null)
			return;
			
		ArpgAUX.SetMaterialShader(this.SkinMeshRenders, _shader, BasicShaderName);
		ArpgAUX.SetMaterialShader(this.MeshRenders    , _shader, BasicShaderName);
	}
	
	/// <summary>
	/// Reverse of BindSpecialMaterial: moves materials from the special shader back to the basic
	/// one, with the same early returns.
	/// </summary>
	public void UnbindSpecialMaterial()
	{
		if(this.SkinMeshRenders == null && this.MeshRenders == null)
			return;
		
		if(this.SkinMeshRenders.Length == 0 && this.MeshRenders.Length == 0)
			return;
		
		Shader _shader = Shader.Find(BasicShaderName);
		if(_shader == null)
			return;
			
		ArpgAUX.SetMaterialShader(this.SkinMeshRenders, _shader, SpecialShaderName);
		ArpgAUX.SetMaterialShader(this.MeshRenders    , _shader, SpecialShaderName);
	}
}
