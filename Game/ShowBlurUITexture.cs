/*
 * Shows a blurred image through its UITexture by lending that texture to a shared
 * BlurTextureMaker. Awake stretches the widget on both axes, puts it at depth -10 and gives it the
 * maker's blur shader. OnEnable binds this component and its texture to the maker and asks it to
 * generate. OnDisable and OnDestroy undo that binding and release any temporary render texture
 * held in m_RenderTexture.
 */
using UnityEngine;

[RequireComponent(typeof(UITexture))]
[RequireComponent(typeof(UIStretch))]
public class ShowBlurUITexture : MonoBehaviour
{
	public bool IsEnableDisable;
	private UITexture m_UITexture;
	/// <summary>
	/// This is assigned from outside this class and freed with RenderTexture.ReleaseTemporary, so
	/// it must come from RenderTexture.GetTemporary.
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	public RenderTexture m_RenderTexture;
	private UIStretch m_Stretch;


	private BlurTextureMaker m_maker;



	void Awake ()
	{
		m_UITexture = this.GetComponent<UITexture>();
		if (null == m_Stretch)
		{
			m_Stretch = GetComponent<UIStretch>();
		}
		m_Stretch.style = UIStretch.Style.Both;
		// A relative size of 1.01 makes the widget 101% of its stretch target on both axes.
		m_Stretch.relativeSize = new Vector2(1.01f,1.01f);
		
		if (null == m_maker)
		{
			m_maker = UIFrameCheck.GetBTMComponent();
		}
		m_maker.Init();
		
		m_UITexture.depth = -10;
		m_UITexture.shader = m_maker.BlurUIShader;
		
	}

	void OnDestroy()
	{
		// 用来恢复UI框架
		if (null != m_maker)
		{
			// 如果当前的 BlurTextureMaker 绑定此UITexture
			if (m_maker.Texture == m_UITexture)
			{
				m_maker.Texture = null;
			}

			// This clears the binding only while this instance still holds it, so another instance
			// that has since bound the maker keeps its binding.
			if (m_maker.mBindShowBlurUITexture == this)
			{
				m_maker.mBindShowBlurUITexture = null;
			}
		}
		if (null != m_RenderTexture)
		{
			RenderTexture.ReleaseTemporary(m_RenderTexture);
			m_RenderTexture = null;
		}
	}

	void OnEnable()
	{
		// 释放创建的RT
		if (null != m_RenderTexture)
		{
			RenderTexture.ReleaseTemporary(m_RenderTexture);
			m_RenderTexture = null;
		}

		if (null == m_UITexture)
		{
			return;
		}

		// Drops the previous image before the maker is rebound and regenerates.
		m_UITexture.mainTexture = null;

		if (null == m_maker)
		{
			return;
		}
		m_maker.Texture = m_UITexture;
		m_maker.mBindShowBlurUITexture = this;
		
		Render();


	}

	
	void OnDisable()
	{
		// 用来恢复UI框架
		if (null != m_maker)
		{
			// 如果当前的 BlurTextureMaker 绑定此UITexture
			if (m_maker.Texture == m_UITexture)
			{
				m_maker.Texture = null;
			}
			
			if (m_maker.mBindShowBlurUITexture == this)
			{
				m_maker.mBindShowBlurUITexture = null;
			}
		}

		// 用来清除贴图，防止显示上一张
		if(null != m_UITexture)
		{
			m_UITexture.mainTexture = null;
		}

		if (null != m_RenderTexture)
		{
			RenderTexture.ReleaseTemporary(m_RenderTexture);
			m_RenderTexture = null;
		}
	}


	void Render()
	{
		if (null != m_maker)
		{
			m_maker.Generate();
		}
	}

}
