/*
 * Holds a static flag that StopProcess raises and LateUpdate clears a few frames later, plus
 * static helpers that reach the UI camera object found under this transform. The helpers use
 * _uiCamera, which is set only once Start has run.
 */
using UnityEngine;

/*
 * UIContainFrameCheck类停止NGUI渲染, 获取其他NGUI工具.
 * 比如模糊图片的BlurTextureMaker类 */

public class UIFrameCheck : MonoBehaviour
{
	public static bool	UIProcessFlag = false;
	private static int	count;

	static private GameObject	_uiCamera;

	void Start() {
		_InitCamera ();
	}

	void LateUpdate()
	{
		if( UIProcessFlag )
		{
			// count goes from 0 to 1 to 2 over two LateUpdates and the third call clears the flag,
			// so the flag stays raised for three LateUpdate calls.
			if( count <2 )
			{
				count++;
   			}
			else
			{
				count = 0;
				UIProcessFlag = false;
			}
		}
	}
	
	static public void StopProcess()
	{
		UIProcessFlag = true;
	}

	static public BlurTextureMaker GetBTMComponent()
	{
		return _uiCamera.GetComponent<BlurTextureMaker>();
	}

	static public UIRoot GetUIRoot()
	{
		return _uiCamera.transform.parent.GetComponent<UIRoot>();
	}
	static public UICamera GetUICamera()
	{
		return _uiCamera.GetComponent<UICamera>();
	}
	static public void OpenUICamera()
	{
		_uiCamera.SetActive(true);
	}
	static public void CloseUICamera()
	{
		_uiCamera.SetActive(false);
	}

	static public void EnableUICamera(bool b)
	{
		_uiCamera.GetComponent<UICamera>().enabled = b;
	}

	static public void CloseUICameraDelayAutoRestore(float _delayTime)
	{
		// A zero or negative delay does nothing and leaves the camera as it is.
		if(_delayTime <= 0)
			return;

		CloseUICamera();
		TimeDispatcher.Timer(DelayOpenUICameraHandler, null, _delayTime, false);
	}
		
	static public void DelayOpenUICameraHandler(float time, BaseEventObject _deadEvent)
	{
		OpenUICamera();
	}

	private void _InitCamera()
	{
		_uiCamera 	= transform.Find("UICamera").gameObject;
	}
}
