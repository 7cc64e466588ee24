/*
 * Reveals a talk line piece by piece. SetData clears the label, resets the position and shows the
 * first piece, then a timer calls _Reflesh every FrameRate seconds to add one more. GetTalkData
 * supplies the pieces, and _current counts how many are shown, so IsEnd turns true once all are
 * out. SkipCurrentStep lets the next tick show the whole line. The data must be a TalkBasicStruct.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 剧情中的一句一句展示的组件
/// </summary>
public class UITypeWritingCompoent : BaseSubPanelComp
{
	int _current;
	object _data;
	UILabel _textLabel;
	public float FrameRate = 0.1f;
	ViTimeNode1 _tipTimerNode = new ViTimeNode1();

    public override void AddReference()
    {
        base.AddReference();
        _textLabel = transform.Find("TextLabel").GetComponent<UILabel>();
        _textLabel.text = string.Empty;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _tipTimerNode.Detach();
    }

	public override void Show ()
	{
		base.Show ();
	}

    /// <summary>
    /// 重新设置剧情展示数据
    /// </summary>
    /// <param name="data"></param>
	public void SetData(object data)
	{
        _textLabel.text = string.Empty;
        _current = 0;
		_data = data;
		_Bind ();
	}

	protected virtual void _Bind()
	{
		_Reflesh ();
	}

	public void SkipCurrentStep()
	{
		if (_data == null)
		{
			return;
		}
		int all = GetTalkData().Count;
		// Setting the position to the last piece makes the next tick print the full line and then
		// reach the end.
		_current = all - 1;
	}

	public bool IsEnd()
	{
		if (_data == null)
		{
			return true;
		}
		int all = GetTalkData().Count;
		return _current >= all ;
	}

    /// <summary>
    /// 设置剧情展示数据
    /// </summary>
	protected virtual void _Reflesh()
	{
		if (_data == null)
		{
			return;
		}
        List<string> datas = GetTalkData();
		int all = datas.Count;
		
		if (_current < all && _textLabel != null)
		{
            _textLabel.text = GetTalkStr(datas);
			_current++;
		}

		// The timer is rescheduled on every tick, including after the last piece, until
		// RemoveEventListener detaches it.
		ViTimerInstance.SetTime(_tipTimerNode, FrameRate, OnStartTime);

        // While the dialog window is open, a talk text of exactly GameOver also shows the
        // coming-soon marker.
        if (((TalkBasicStruct)_data).TalkID.Data._Name == "GameOver" && AllWndInstance.Instance.DialogWndInstance.IsOpen())
        {
            AllWndInstance.Instance.DialogWndInstance.Comp.ShowComingSoon();
        }
	}

	TalkBasicStruct _GetData()
	{
		return (TalkBasicStruct)_data;
	}

    List<string> GetTalkData()
    {
        List<string> list = new List<string>();
        string data = ((TalkBasicStruct)_data).TalkID.Data._Name;
        string str = string.Empty;
        for (int i = 0; i < data.Length; i++)
        {
            // Each plain character becomes its own piece, while a bracketed run plus the character
            // after its closing bracket forms one piece. For a[ff]bc the pieces are a, [ff]b and
            // c, so a tag is never printed half written.
            if (data[i] == '[' || ((str != string.Empty) && (data[i] != ']')))
            {
                str += data[i];
            }
            else if (data[i] == ']')
            {
                str += data[i];
                if (i + 1 < data.Length)
                {
                    str += data[i + 1];
                    i++;
                }
                list.Add(str);
                str = string.Empty;
            }
            else
            {
                list.Add(data[i].ToString());
            }
        }
        return list;
    }

    string GetTalkStr(List<string> datas)
    {
        string str = string.Empty;
        // Joins pieces 0 through _current; with the pieces above and _current at 1 it returns
        // a[ff]b.
        for (int i = 0; i <= _current; i++)
        {
            str += datas[i];
        }
        return str;
    }

	void OnStartTime(ViTimeNodeInterface node)
	{
		_Reflesh ();
	}
}
