/*
 * Lays out clones of a template object in a grid under this transform, reusing the clones kept in
 * controlList across rebuilds. Setting any layout property to a new value calls ReBuild. ReBuild
 * creates or reuses mMaxCount clones, names and places them row by row, and then moves the
 * template onto the first slot. SetTemplateActive then shows the template in the editor and hides
 * it in play mode, so the first clone stands in for it.
 */
using UnityEngine;
using System.Collections.Generic;

/********************************************
description	: 容器类
				主要实现了：
					1、固定数量的grid显示
					2、不足的部分用single补足
					3、分行显示
*********************************************/

[ExecuteInEditMode]
public class UIGridContainer : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,             //横向
		Vertical,              //纵向
	}
	public enum ShowPos
	{
		TopLeft,
		TopRight,
	}

	public enum Align
	{
		None,			//不需要对齐
		WholeCenter,	//整体 居中对齐
		PerCenter,		//每一行 居中对齐
	}

	public ShowPos mType = ShowPos.TopLeft;
		

	private Transform	mTemplateTrans = null;
	public Arrangement mDir				= Arrangement.Horizontal;	//默认横向
	public GameObject mTemplate			= null;						//模版
	public int mPerCount				= 4;						//每一行的数目
	public int mHorMargin				= 4;						//横向之间的距离
	public int mVerMargin				= 100;						//纵向之间的距离
	public int mMaxCount				= 100;						//最多显示的 Grid 数目
	public Align mAlignCenter		    = Align.None;				//对齐
	public List<GameObject> controlList = new List<GameObject>();
	/// <summary>
	/// Offset added to every slot position; setting PosDelta does not rebuild, so it takes effect
	/// at the next ReBuild.
	/// </summary>
	Vector3 mPosDelta = Vector3.zero;
	Vector3 mAssistVec = Vector3.zero; 						/// 辅助计算

	public Arrangement Dir
	{
		get { return mDir; }
		set { if (mDir != value) { mDir = value; ReBuild(); } }
	}
	
	public GameObject Template
	{
		get { return mTemplate; }
		set 
		{ 
			if (mTemplate != value)
			{	
				mTemplate = value;
				if (mTemplate != null) 
				{
					mTemplateTrans = mTemplate.transform;
				}
				ReBuild(); 
			}
		}
	}

	public int PerCount
	{
		get { return mPerCount; }
		// Negative values are ignored.
		set { if (mPerCount != value && value >= 0) { mPerCount = value; ReBuild(); } }
	}
	
	public int HorMargin
	{
		get { return mHorMargin; }
		set { if (mHorMargin != value) { mHorMargin = value; ReBuild(); } }
	}

	public int VerMargin
	{
		get { return mVerMargin; }
		set { if (mVerMargin != value) { mVerMargin = value; ReBuild(); } }
	}
	public int MaxCount
	{
		get { return mMaxCount; }
		set { if (mMaxCount != value) { mMaxCount = value; ReBuild(); } }
	}

	public Align AlignCenter
	{
		get { return mAlignCenter; }
		set { if (mAlignCenter != value) { mAlignCenter = value; ReBuild(); } }
	}

	public Vector3 PosDelta
	{
		get { return mPosDelta; }
		set { mPosDelta = value; }
	}
	
	void Awake()
	{
		/// 设置模板的 Transform;
		if( mTemplate != null )
		{
			mTemplateTrans = mTemplate.transform;
		}
		SetTemplateActive ();
	}
	
	/// <summary>
	/// 重新显示
	/// </summary>
	public void ReBuild(int nameIndexBegin = 0, bool isNeedSetActive = true, bool isNeedSetDeactive = false)
	{

		Transform tr;
		GameObject go;

		if( mTemplate == null )
		{
			return;
		}

		// In edit mode every clone is destroyed and recreated, so each rebuild starts from the
		// template.
		if (!Application.isPlaying)
		{
            for (int i = 0; i < controlList.Count; i++)
            {
                DestroyImmediate(controlList[i]);
            }
            controlList.Clear();
		}

		int arrCount	= controlList.Count;

		// Clones beyond mMaxCount are kept but hidden, so a later larger count can reuse them.
		for( int j = mMaxCount ; j < controlList.Count ; j++ )
		{
			if( isNeedSetActive )
			{
				controlList[j].SetActive(false);
			}
		}
		int i_hor = 0 ;
		int i_ver = 0 ;            
		for( int i = 0 ; i < mMaxCount ; i ++)
		{
			if( i >= arrCount )
			{
				go = Instantiate (mTemplate) as GameObject;
				controlList.Add( go );
			}
			else
			{
				go = controlList[i];
			}
			// Only objects still named after the template, such as "Item(Clone)" or "Item_3", are
			// renamed; e.g. template Item at index 3 with nameIndexBegin 10 becomes Item_13.
			if(go.name.Split('_')[0].Replace("(Clone)", string.Empty) == mTemplate.name)
			{
				go.name = mTemplate.name + "_" + (nameIndexBegin + i);
			}
			
			if( isNeedSetActive )
			{
				go.SetActive(true);
			}
			
			// This runs after the activate step, so deactivation wins when both flags are set.
			if( isNeedSetDeactive )
			{
				go.SetActive(false);
			}
			
			tr = go.transform;
			tr.parent			= this.gameObject.transform;
			tr.localRotation	= mTemplate.transform.localRotation;
			tr.localScale		= mTemplate.transform.localScale;
			float z				= mTemplate.transform.localPosition.z;

			switch(mType)
			{
				case UIGridContainer.ShowPos.TopLeft:
					// Horizontal layout moves i_hor along x and i_ver down y; vertical layout
					// swaps them. Example: mPerCount 4 with margins 4 and 100 puts i = 5 at i_hor
					// 1, i_ver 1, giving (4, -100, z) plus mPosDelta. TopRight mirrors x.
					tr.localPosition = mPosDelta  + ( mDir == Arrangement.Horizontal ? new Vector3(i_hor * mHorMargin, -i_ver * mVerMargin , z) : new Vector3(i_ver * mHorMargin , -i_hor * mVerMargin , z) );	
				break;
				case UIGridContainer.ShowPos.TopRight:
					tr.localPosition = mPosDelta + ( mDir == Arrangement.Horizontal ? new Vector3(-i_hor * mHorMargin, -i_ver * mVerMargin , z) : new Vector3(-i_ver * mHorMargin , -i_hor * mVerMargin , z) );
				break;
					
			}
			
			i_hor++;
			// With mPerCount 0 or 1 the counter never wraps, so all items sit on one line.
			if( i_hor >= mPerCount && mPerCount > 1)
			{
				i_hor = 0;
				i_ver++;
			}
		}
		if (mTemplateTrans == null)
		{
			mTemplateTrans = mTemplate.transform;
		}
		// Moves the template onto slot 0 so that the editor view matches where the first clone
		// appears.
		if (mMaxCount > 0)
		{
			mTemplateTrans.localPosition = controlList[0].transform.localPosition;
		}
		SetTemplateActive(isNeedSetActive);

	}

	/// <summary>
	/// 根据是否是游戏中设置 Template 显示
	/// </summary>
	void SetTemplateActive (bool isNeedSetActive = true)
	{
		if( !isNeedSetActive )
		{
			return;
		}
		if (Application.isPlaying)
		{
			/// 游戏中，关闭 Template
			if (mTemplate != null)
			{
				mTemplate.SetActive(false);
			}
			
			/// 游戏中，打开中需要时使用 Template 做为模本的 Game Object
			if (mMaxCount > 0 && controlList.Count > 0)
			{
				controlList[0].SetActive(true);
			}
		}
		else
		{
			/// 编辑中，打开 Template
			if (mTemplate != null)
			{
				mTemplate.SetActive(true);
			}
			
			/// 编辑中，关闭中用做摸本的 Template
			if (mMaxCount > 0 && controlList.Count > 0)
			{
				controlList[0].SetActive(false);
			}
		}
	}
	
}
