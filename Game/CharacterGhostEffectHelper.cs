/*
 * Spawns afterimages of the character this component sits on, but only at high render quality.
 * GhostOnce bakes each skinned renderer listed in CharacterConfigDataDesc into a new mesh object
 * at that renderer's position and rotation. It then hands the object to a
 * CharacterGhostEffectController, which fades and discards it on its own. Ghost repeats GhostOnce
 * on a fixed interval for a bounded time through two coroutines, and StopGhost ends the run early.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 角色残影生成器, 挂载此脚本的对象将根据配置，截取Character的残影
/// 由于残影必须使用半透明或者低像素通透Shader渲染，我们不反射修改角色Model的透明属性
/// </summary>
public class CharacterGhostEffectHelper : MonoBehaviour 
{
	public void GhostOnce(Color _ghostColor,
		float _delayTime,
		string _shaderName,
		float _keepTime,
		float _fadeInTime)
	{
		// Nothing happens unless quality is high and the object carries a CharacterConfigDataDesc
		// with a SkinRenders array.
		if(!RenderQualityManager.IsHighLevel())
			return;
		//只截取挂载此脚本的游戏中的角色
		var _configDesc = GetComponent<CharacterConfigDataDesc>();
		if (_configDesc == null)
		{
			return;
		}
		
		if(_configDesc.SkinRenders == null)
		{
			return;
		}
		
		if (_configDesc.SkinRenders.Length > 0)
		{
			for (int i = 0; i < _configDesc.SkinRenders.Length; ++i)
			{
				if (_configDesc.SkinRenders[i] == null)
				{
					continue;
				}
				
				var _bakeMeshObject = new GameObject();
				var _meshFilter = _bakeMeshObject.AddComponent<MeshFilter>();
				var _meshInstance = new Mesh();
				// BakeMesh captures the current skinned pose, so each ghost freezes the frame it
				// was taken on.
				_configDesc.SkinRenders[i].BakeMesh(_meshInstance);
				_meshFilter.mesh = _meshInstance;
				var _meshRend = _bakeMeshObject.AddComponent<MeshRenderer>();
				_bakeMeshObject.transform.rotation = _configDesc.SkinRenders[i].transform.rotation;
				_bakeMeshObject.transform.position = _configDesc.SkinRenders[i].transform.position;
				_meshRend.materials = _configDesc.SkinRenders[i].materials;
				_meshRend.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				_meshRend.receiveShadows = false;
				
				var _ghostEffectController = _bakeMeshObject.GetComponent<CharacterGhostEffectController>();
				if (_ghostEffectController == null)
				{
					_ghostEffectController = _bakeMeshObject.AddComponent<CharacterGhostEffectController>();
				}
				
				_ghostEffectController.MeshRender = _meshRend;
				_ghostEffectController.Ghost(_ghostColor, _delayTime, _shaderName, _keepTime, _fadeInTime);
			}
		}
	}
	
	public void Ghost(Color _ghostColor,
		float _totalTime,
		float _tickerTime,
		float _delayTime,
		string _shaderName,
		float _keepTime,
		float _fadeInTime)
	{
		if(!RenderQualityManager.IsHighLevel())
			return;
		var _configDesc = gameObject.GetComponent<CharacterConfigDataDesc>();
		if (_configDesc == null)
		{
			return;
		}
		
		if (!gameObject.activeSelf)
		{
			return;
		}
		
		if (!this.enabled)
		{
			this.enabled = true;
		}
		
		// Clamps before scheduling: a total of 0 runs for 0.2 s, and an interval of 0 becomes 0.01
		// s.
		_totalTime = Mathf.Clamp(_totalTime, 0.2f, 10);
		_tickerTime = Mathf.Clamp(_tickerTime, 0.01f, 10);
		StartCoroutine(AutoGhostProcess(_ghostColor, _totalTime, _tickerTime, _delayTime, _shaderName, _keepTime, _fadeInTime)); 
	}
	
	public void StopGhost()
	{
		if(this.enabled)
		{
			// StopAllCoroutines ends every run started by Ghost on this component, including
			// overlapping ones.
			StopAllCoroutines();
			this.enabled = false;
		}
	}
	
	IEnumerator AutoGhostProcess(Color _ghostColor,
		float _totalTime,
		float _tickerTime,
		float _delayTime,
		string _sahderName,
		float _keepTime,
		float _fadeInTime)
	{
		// The spawner runs as its own coroutine while this one times the whole run. With a total
		// of 1 s and an interval of 0.25 s, ghosts appear at about 0, 0.25, 0.5 and 0.75 s, plus
		// possibly one near 1 s.
		StartCoroutine(
			AutoCreateGhost(
				_ghostColor,
				_tickerTime,
				_delayTime,
				_sahderName,
				_keepTime,
				_fadeInTime));
		
		yield return new WaitForSeconds(_totalTime);
		
		// Stops the endless spawner and this coroutine, along with any run started by another
		// Ghost call.
		StopAllCoroutines();
		this.enabled = false;
	}
	
	IEnumerator AutoCreateGhost(Color _ghostColor,
		float _tickerTime,
		float _delayTime,
		string _shaderName,
		float _keepTime,
		float _fadeInTime)
	{
		GhostOnce(_ghostColor, _delayTime, _shaderName, _keepTime, _fadeInTime);
		while(true)
		{
			yield return new WaitForSeconds(_tickerTime);
			GhostOnce(_ghostColor, _delayTime, _shaderName, _keepTime, _fadeInTime);
		}
	}
}
