/*
 * Turns a baked mesh snapshot into a fading afterimage. Ghost stores the timing and colour,
 * resolves the shader, collects the renderer's materials that expose _Color, switches them to the
 * ghost shader at a fully transparent colour, and enables the component. Update then walks a
 * three-step state machine: FadeOut waits out the delay and shows the ghost colour, Stay holds it
 * for the keep time, and FadeIn blends toward the same colour at zero alpha before the object is
 * handed to the pool. MeshRender must be assigned before Ghost is called, or no materials are
 * collected.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 角色残影控制器
/// </summary>
public class CharacterGhostEffectController : MonoBehaviour
{
	[System.NonSerialized]
	[HideInInspector]
	public Shader GhostShader;

	[System.NonSerialized]
	[HideInInspector]
	public MeshRenderer MeshRender;
	
	/// <summary>
	/// 原始Model中的所有材质引用刷新到此List未
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	List<Material> BindMaterials;
	
	/// <summary>
	/// 默认的残影Shader
	/// </summary>
	public static readonly string DefaultGhostShaderName = "<<Haymaker>>/UnlitAlphaGhost";
	
	/// <summary>
	/// 根据此关键字之匹配，所有Shader都必须包含此关键字才有残影效果
	/// </summary>
	public static readonly string MainColorPropertyName = "_Color";
	
	
	/// <summary>
	/// 残影喷射的颜色与时间
	/// </summary>
	
	float mGhostKeepTime = 0.5f;
	
	float mGhostFadeInTime = 0.5f;
	
	/// <summary>
	/// Length of the whole fade, set together with the remaining time by FadeInTime so that their
	/// ratio starts at 1.
	/// </summary>
	float mGhostFadeInTimeTotalTime = 0.5f;
	
	/// <summary>
	/// Seconds FadeOut waits before the ghost colour appears; zero is allowed here, unlike the
	/// other timers.
	/// </summary>
	float mGhostFadeOutDelayTime = 0.2f;
	
	/// <summary>
	/// 使用的残影Shader名
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	public string ActivedGhostShaderName = string.Empty;
	
	/// <summary>
	/// 默认的残影颜色
	/// </summary>
	public static readonly Color GhostColorValueDefault = new Color(0f, 0f, 1f, 0.2f);
	
	public static readonly Color GhostColorValueFadeInDefault = new Color(0f, 0f, 1f, 0.0f);
	
	/// <summary>
	/// Written by ChangeToGhostShader so the ghost stays invisible during the delay.
	/// </summary>
	public static readonly Color GhostColorValueHidden = new Color(0f, 0f, 0f, 0.0f);
	
	/// <summary>
	/// 残影持续时间
	/// </summary>
	public float GhostTime
	{
		set
		{
			// Clamped to 0.001–10 s, so a zero or negative keep time still ends on the first Stay
			// frame.
			mGhostKeepTime = Mathf.Clamp(value, 0.001f, 10f);
		}
	}
	
	public float FadeInTime
	{
		set
		{
			mGhostFadeInTime = Mathf.Clamp(value, 0.001f, 10f);
			// Resetting the total here keeps the progress ratio in GhostProcess_FadeIn at 0 when
			// the fade starts.
			mGhostFadeInTimeTotalTime = mGhostFadeInTime;
		}
	}
	
	
	public float GhostFadeOutDelayTime
	{
		set
		{
			mGhostFadeOutDelayTime = Mathf.Clamp(value, 0f, 10f);
		}
	}
	
	/// <summary>
	/// 残影分三个阶段，FadeOut 残影喷射，Stay维持残影，FadeIn 渐隐消失
	/// </summary>
	public enum GhostProcessState
	{
		FadeOut,
		Stay,
		FadeIn
	}
	
	/// <summary>
	/// 当前残影策略
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	public GhostProcessState State = GhostProcessState.Stay;
	
	/// <summary>
	/// 残影颜色缓存
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	Color GhostColorValue = Color.black;
	
	[System.NonSerialized]
	[HideInInspector]
	Color GhostColorValueFadeIn = Color.black;
	
	/// <summary>
	/// The setters clamp the times. The fade-in colour is the ghost colour with alpha forced to 0,
	/// so the fade changes only transparency.
	/// </summary>
	public void Ghost(Color _ghostColor,
		float _delayTime,
		string _shaderName,
		float _keepTime = 0.5f,
		float _fadeInTime = 0.5f)
	{
		GhostFadeOutDelayTime = _delayTime;
		GhostTime = _keepTime;
		FadeInTime = _fadeInTime;
		GhostColorValue = _ghostColor;
		GhostColorValueFadeIn = _ghostColor;
		GhostColorValueFadeIn.a = 0f;
		ActivedGhostShaderName = _shaderName;
		GhostProcess_Start();
		enabled = true;
	}
	
	
	/// <summary>
	/// 残影Shader初始化
	/// </summary>
	public void InitShader()
	{
		GhostShader = null;
		
		if (!string.IsNullOrEmpty(ActivedGhostShaderName))
		{
			GhostShader = Shader.Find(ActivedGhostShaderName);	
		}
		
		if (GhostShader == null)
		{
			GhostShader = Shader.Find(DefaultGhostShaderName);
		}
	}
	
	void GhostProcess_Start()
	{
		InitShader();
		InitBindMaterials();
		ChangeToGhostShader();
		State = GhostProcessState.FadeOut;
	}
	
	void GhostProcess_FadeOut()
	{
		mGhostFadeOutDelayTime -= Time.smoothDeltaTime;
		if (mGhostFadeOutDelayTime <= 0f)
		{
			//显示残影颜色，进入维持阶段
			ChangeToGhostColor();
			State = GhostProcessState.Stay;	
		}
	}
	
	void GhostProcess_Stay()
	{
		mGhostKeepTime -= Time.smoothDeltaTime;
		if (mGhostKeepTime <= 0f)
		{
			//开始渐隐
			State = GhostProcessState.FadeIn;
		}
	}
	
	void GhostProcess_FadeIn()
	{
		// This is progress from 0 to 1. With a 0.5 s fade and 0.25 s left, 1 - 0.25/0.5 = 0.5, so
		// an alpha of 0.2 is drawn at 0.1. The clamp holds progress at 1 once the remaining time
		// goes negative.
		float _time = 1f - (mGhostFadeInTime / mGhostFadeInTimeTotalTime);
		_time = Mathf.Clamp(_time, 0f, 1f);
		
		if (BindMaterials != null && BindMaterials.Count > 0)
		{
			for (var i = 0; i < BindMaterials.Count; ++i)
			{
				BindMaterials[i].color = Color.Lerp(GhostColorValue, GhostColorValueFadeIn, _time);
			}
		}
		
		mGhostFadeInTime -= Time.smoothDeltaTime;

		if (mGhostFadeInTime <= 0f)
		{
			// Disabling first stops further Updates before the object goes through
			// GameObjectPoolManager.
			enabled = false;
			//残影结束
			GameObjectPoolManager.DestoryGameObject(this.gameObject);
		}
	}
	
	void Update()
	{
		//残影策略FSM
		switch (State)
		{
			case GhostProcessState.FadeOut:
				GhostProcess_FadeOut();
				break;
			case GhostProcessState.Stay:
				GhostProcess_Stay();
				break;
			case GhostProcessState.FadeIn:
				GhostProcess_FadeIn();
				break;
		}
	}
	
	/// <summary>
	/// 初始化残影要使用的Material
	/// </summary>
	void InitBindMaterials()
	{
		if (MeshRender == null)
		{
			return;
		}
		
		BindMaterials = new List<Material>();
		
		if (MeshRender.materials != null && MeshRender.materials.Length > 0)
		{
			for (var i = 0; i < MeshRender.materials.Length; ++i)
			{
				// Only materials with _Color are kept, since every phase drives Material.color.
				if (MeshRender.materials[i].HasProperty(MainColorPropertyName))
				{
					BindMaterials.Add(MeshRender.materials[i]);
				}
			}
		}
	}
	
	/// <summary>
	/// 转换会残影Shader
	/// </summary>
	void ChangeToGhostShader()
	{
		if (BindMaterials != null && BindMaterials.Count > 0)
		{
			for (var i = 0; i < BindMaterials.Count; ++i)
			{
				BindMaterials[i].shader = GhostShader;
				BindMaterials[i].color = GhostColorValueHidden;
			}
		}
	}
	
	/// <summary>
	/// 转换残影颜色
	/// </summary>
	void ChangeToGhostColor()
	{
		if (BindMaterials != null && BindMaterials.Count > 0)
		{
			for (var i = 0; i < BindMaterials.Count; ++i)
			{
				BindMaterials[i].color = GhostColorValue;
			}
		}
	}
	
	void OnDestroy()
	{
		//清理Material
		if(BindMaterials != null)
		{
			for (var i = 0; i < BindMaterials.Count; ++i)
			{
				// Destroys each collected material, not only the list entries.
				GameObject.Destroy(BindMaterials[i]);	
				BindMaterials[i] = null;
			}
			BindMaterials.Clear();
		}
	}
}
