/*
 * Drives colour feedback on the materials of all child renderers. Init, called once, sorts
 * materials into three lists by whether they expose _Color, _HitEffectRimPower or _IceSwitch. It
 * also fetches the default _Color values that HitedColorEffectManager cached under the same prefab
 * name. PlayHitedEffect drops the rim power, and LateUpdate holds it and then ramps it back.
 * Freeze, slow and poison flags tint the main colours every LateUpdate, and a coroutine restores
 * the defaults once all three are off. OnDisable clears every flag and writes back the defaults,
 * the resting rim power and the ice-off value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HitedColorEffect : ResOptimizeInterface
{
	/// <summary>
	/// 运行时缓存角色的颜色
	/// </summary>
	List<Material> _mMaterialList = new List<Material>();
	
	[System.NonSerialized]
	[HideInInspector]
	bool _mShowHitedColorEffect = false;
	[System.NonSerialized]
	[HideInInspector]
	bool _mShowFreezeColorEffect = false;
	[System.NonSerialized]
	[HideInInspector]
	bool _mShowSlowColorEffect = false;
	[System.NonSerialized]
	[HideInInspector]
	bool _mShowPoisonColorEffect = false;
	[System.NonSerialized]
	[HideInInspector]
	bool _mAutoResetDefaultColor = false;
	
	/// <summary>
	/// 角色默认颜色
	/// </summary>
	List<Color> _mDefaultMainColorList = null;
	
	/// <summary>
	/// 新定义出来的Rim power Property 材质，受击会改变edge lit's value
	/// </summary>
	List<Material> _mRimPowerMaterialList = new List<Material>();
	
	/// <summary>
	/// 被击中后的HitColorState
	/// </summary>
	public enum HITCOLORSTATE
	{
		KEEP,
		FADEOUT
	}
	
	[System.NonSerialized]
	[HideInInspector]
	HITCOLORSTATE STATE = HITCOLORSTATE.KEEP;
	
	/// <summary>
	/// 控制rim power property的变化曲线
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	float HitColorKeepTime = HitColorKeepTimeLenght;

	[System.NonSerialized]
	[HideInInspector]
	float HitColorFadeOutTime = HitColorFadeOutTimeLenght;
	
	[System.NonSerialized]
	[HideInInspector]
	bool _mHitedEffectControllerIsInitialized = false;

	public static readonly Color _mFreezeColorEffect = Color.blue;
	
	public static readonly float _mFreezeColorEffectPercent = 0.5f;
	

	public static readonly Color _mSlowColorEffect = Color.blue;
	
	public static readonly float _mSlowColorEffectPercent = 0.5f;
	

	public static readonly Color _mPoisonColorEffect = Color.green;
	
	public static readonly float _mPoisonColorEffectPercent = 0.5f;
	

	private static readonly string MainColorPropertyKeyWord = "_Color";
	
	private static readonly string RimPowerPropertyKeyWord = "_HitEffectRimPower";
	
	private static readonly float mRimPowerFadeStartValue = 0.5f;
	
	private static readonly float mRimPowerFadeEndValue = 7.0f;
	
	[System.NonSerialized]
	[HideInInspector]
	float mHitFadeValue = 0.0f;

	/// <summary>
	/// Reaching this value ends the flash. It equals the end value, so the ramp stops exactly when
	/// the lerp factor reaches 1.
	/// </summary>
	private static readonly float mRimPowerFadeCutOffValue = 7.0f;

	public static readonly string IceEffectPropertyKeyWord = "_IceSwitch";

	public static readonly float EnableIceEffectValue = 0f;

	public static readonly float DisableIceEffectValue = 1f;

	public static readonly float HitColorKeepTimeLenght = 0.15f;

	public static readonly float HitColorFadeOutTimeLenght = 0.05f;

	private static readonly uint ResetColorCheckRate = 3;
	
	List<Material> _mIceEffectMaterialList = new List<Material>();

	public void PlayHitedEffect()
	{
		_mShowHitedColorEffect = true;
		// Resets both timers and the state, so a hit during a running flash starts it over from
		// 0.5.
		mHitFadeValue = mRimPowerFadeStartValue;
		STATE = HITCOLORSTATE.KEEP;
		HitColorKeepTime = HitColorKeepTimeLenght;
		HitColorFadeOutTime = HitColorFadeOutTimeLenght;
		if (_mRimPowerMaterialList.Count > 0)
		{
				for (var i = 0; i < _mRimPowerMaterialList.Count; ++i)
				{
					_mRimPowerMaterialList[i].SetFloat(RimPowerPropertyKeyWord, mHitFadeValue);
				}
		}
	}

	public void StartIceEffect()
	{
		if (_mIceEffectMaterialList.Count > 0)
		{
			for (var i = 0; i < _mIceEffectMaterialList.Count; ++i)
			{
				_mIceEffectMaterialList[i].SetFloat(IceEffectPropertyKeyWord, EnableIceEffectValue);
			}
		}
	}
	
	public void StopIceEffect()
	{
		if (_mIceEffectMaterialList.Count > 0)
		{
			for (var i = 0; i < _mIceEffectMaterialList.Count; ++i)
			{
				_mIceEffectMaterialList[i].SetFloat(IceEffectPropertyKeyWord, DisableIceEffectValue);
			}
		}
	}
	
	
	public void StartFreezeEffect()
	{
		_mShowFreezeColorEffect = true;
		// Launches the restore coroutine only if one is not already running.
		StartAutoResetColor();
	}

	public void StopFreezeEffect()
	{
		// The tint stays in place; the restore coroutine or OnDisable later writes the default
		// back.
		_mShowFreezeColorEffect = false;
	}

	public void StartSlowEffect()
	{
		_mShowSlowColorEffect = true;
		StartAutoResetColor();
	}
	
	public void StopSlowEffect()
	{
		_mShowSlowColorEffect = false;
	}
	
	public void StartPoisionEffect()
	{
		_mShowPoisonColorEffect = true;
		StartAutoResetColor();
	}
	
	public void StopPoisionEffect()
	{
		_mShowPoisonColorEffect = false;
	}

	void OnDisable()
	{
		_mShowHitedColorEffect = false;
		_mShowFreezeColorEffect = false;
		_mShowSlowColorEffect = false;
		_mShowPoisonColorEffect = false;
		_mAutoResetDefaultColor = false;
		// Needs the default list to have at least as many entries as _mMaterialList, index for
		// index.
		if (_mDefaultMainColorList != null && _mMaterialList.Count > 0)
		{
			for (var i = 0; i < _mMaterialList.Count; ++i)
			{
				_mMaterialList[i].color = _mDefaultMainColorList[i];
			}
		}
		
		if (_mRimPowerMaterialList.Count > 0)
		{
			for (var i = 0; i < _mRimPowerMaterialList.Count; ++i)
			{
				// Writes the resting rim power 7.0, so a flash interrupted by disabling ends at
				// its final value.
				_mRimPowerMaterialList[i].SetFloat(RimPowerPropertyKeyWord, mRimPowerFadeEndValue);
			}
		}
		
		if (_mIceEffectMaterialList.Count > 0)
		{
			for (var i = 0; i < _mIceEffectMaterialList.Count; ++i)
			{
				_mIceEffectMaterialList[i].SetFloat(IceEffectPropertyKeyWord, DisableIceEffectValue);
			}
		}
	}
	
	void LateUpdate()
	{
		//HItedEffect
		if (_mShowHitedColorEffect)
		{
			// With no rim-power materials, nothing is animated and the flag stays set until
			// OnDisable.
			if (_mRimPowerMaterialList.Count > 0)
			{
				switch (STATE)
				{
					case HITCOLORSTATE.KEEP:
						HitColorKeepTime -= Time.deltaTime;
						if (HitColorKeepTime <= 0f)
						{
							STATE = HITCOLORSTATE.FADEOUT;	
						}
						break;
					case HITCOLORSTATE.FADEOUT:
						// Ramp factor example: with the 0.05 s length and 0.025 s left, 1 - 0.5 =
						// 0.5 gives 0.5 + (7 - 0.5) * 0.5 = 3.75. The first FADEOUT frame draws
						// 0.5, and the frame after the time runs out draws 7 and ends the flash.
						float _fadeOutTime = 1f - (HitColorFadeOutTime / HitColorFadeOutTimeLenght);
						_fadeOutTime = Mathf.Clamp(_fadeOutTime, 0f, 1f);
						mHitFadeValue = Mathf.Lerp(mRimPowerFadeStartValue, mRimPowerFadeEndValue, _fadeOutTime);
						if (mHitFadeValue >= mRimPowerFadeCutOffValue)
						{
							mHitFadeValue = mRimPowerFadeEndValue;
							_mShowHitedColorEffect = false;
						}
						for (var i = 0; i < _mRimPowerMaterialList.Count; ++i)
						{
							_mRimPowerMaterialList[i].SetFloat(RimPowerPropertyKeyWord, mHitFadeValue);
						}
						
						HitColorFadeOutTime -= Time.deltaTime;
						
						break;
				}
			}
		}
		
		if (_mDefaultMainColorList != null)
		{
			if (_mShowFreezeColorEffect
				|| _mShowSlowColorEffect
				|| _mShowPoisonColorEffect)
			{
				for (var i = 0; i < _mMaterialList.Count; ++i)
				{
					// Each active effect blends halfway toward its colour, starting from the
					// default, in freeze, slow, poison order. White with freeze gives (0.5, 0.5,
					// 1, 1), and adding poison then gives (0.25, 0.75, 0.5, 1), so later effects
					// weigh more.
					var _colorTarget = _mDefaultMainColorList[i];
					if (_mShowFreezeColorEffect)
					{
						_colorTarget = (_mFreezeColorEffect * _mFreezeColorEffectPercent) 
							+ (_colorTarget * (1f - _mFreezeColorEffectPercent));
					}
					
					if (_mShowSlowColorEffect)
					{
						_colorTarget = (_mSlowColorEffect * _mSlowColorEffectPercent) 
							+ (_colorTarget * (1f - _mSlowColorEffectPercent));
					}

					if (_mShowPoisonColorEffect)
					{
						_colorTarget = (_mPoisonColorEffect * _mPoisonColorEffectPercent) 
							+ (_colorTarget * (1f - _mPoisonColorEffectPercent));
					}
					
					_mMaterialList[i].color = _colorTarget;
				}
			}
		}
	}
	
	/// <summary>
	/// 初始化此效果控制器
	/// </summary>
	public void Init(string _prefabName)
	{
		// Later calls return at once, so the lists are filled only once per component.
		if (_mHitedEffectControllerIsInitialized)
		{
			return;
		}

		// Includes inactive children, matching the manager's scan so the colour indices line up.
		var _rendererArray = gameObject.GetComponentsInChildren<Renderer>(true);
		for (var i = 0; i < _rendererArray.Length; ++i)
		{
			var _materials = _rendererArray[i].materials;
			if (_materials.Length > 0)
			{
				for (var j = 0; j < _materials.Length; ++j)
				{
					if (_materials[j].HasProperty(MainColorPropertyKeyWord))
					{
						_mMaterialList.Add(_materials[j]);
					}
					
					if (_materials[j].HasProperty(RimPowerPropertyKeyWord))
					{
						_mRimPowerMaterialList.Add(_materials[j]);
					}

					if (_materials[j].HasProperty(IceEffectPropertyKeyWord))
					{
						_mIceEffectMaterialList.Add(_materials[j]);
					}
				}
			}
		}
		
		// Null when the manager has no cached colours for this name, which turns off tinting and
		// restore.
		_mDefaultMainColorList = HitedColorEffectManager.Instance.GetDefaultColor(_prefabName);
		_mHitedEffectControllerIsInitialized = true;
	}
	
	void StartAutoResetColor()
	{
		// Keeps a single restore coroutine even when several status effects start.
		if (_mAutoResetDefaultColor)
		{
			return;
		}
		
		_mAutoResetDefaultColor = true;
		StartCoroutine(AutoResetColor());
	}

	IEnumerator AutoResetColor()
	{
		while (_mAutoResetDefaultColor)
		{
			// After each yield, the loop checks whether every status flag is off. Only then are
			// the defaults written and the flag cleared, which ends the coroutine.
			yield return ResetColorCheckRate;
			if (!_mShowFreezeColorEffect
				&& !_mShowSlowColorEffect
				&& !_mShowPoisonColorEffect)
			{
				for (int i = 0; _mDefaultMainColorList != null && i < _mMaterialList.Count; ++i)
				{
					_mMaterialList[i].color = _mDefaultMainColorList[i];
				}
				_mAutoResetDefaultColor = false;
			}
		}
	}

	/// <summary>
	/// 释放HitedColorEffect的材质缓存
	/// </summary>
	void Destroy()
	{
		if (_mMaterialList.Count > 0)
		{
			for (int i = 0; i < _mMaterialList.Count; ++i)
			{
				_mMaterialList[i] = null;
			}
			_mMaterialList.Clear();
		}
		if (_mRimPowerMaterialList.Count > 0)
		{
			for (int i = 0; i < _mRimPowerMaterialList.Count; ++i)
			{
				_mRimPowerMaterialList[i] = null;
			}
			_mRimPowerMaterialList.Clear();
		}

		if (_mIceEffectMaterialList.Count > 0)
		{
			for (int i = 0; i < _mIceEffectMaterialList.Count; ++i)
			{
				_mIceEffectMaterialList[i] = null;
			}
			_mIceEffectMaterialList.Clear();
		}
		
		_mDefaultMainColorList = null;
	}

	public bool IsInited
	{
		get
		{
			return _mHitedEffectControllerIsInitialized;
		}
	}
	
	/// <summary>
	/// Drops the material references; the materials themselves are not destroyed here.
	/// </summary>
	void OnDestroy()
	{
		if (_mMaterialList.Count > 0)
		{
			for (int i = 0; i < _mMaterialList.Count; ++i)
			{
				_mMaterialList[i] = null;
			}
			_mMaterialList.Clear();
		}
		if (_mRimPowerMaterialList.Count > 0)
		{
			for (int i = 0; i < _mRimPowerMaterialList.Count; ++i)
			{
				_mRimPowerMaterialList[i] = null;
			}
			_mRimPowerMaterialList.Clear();
		}

		if (_mIceEffectMaterialList.Count > 0)
		{
			for (int i = 0; i < _mIceEffectMaterialList.Count; ++i)
			{
				_mIceEffectMaterialList[i] = null;
			}
			_mIceEffectMaterialList.Clear();
		}
	}
}
