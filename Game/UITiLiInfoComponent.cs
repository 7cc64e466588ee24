/*
 * Panel that shows the server clock, Tili purchases used against the VIP cap, and countdowns to
 * the next and to full Tili. AddReference sets the captions, derives the per-point interval and
 * calls _Init. _Init fills the purchase count, collapses the countdown rows when Tili is already
 * full, and starts TimeCount once a second. TimeCount measures both countdowns from the
 * TYPE_TILI_RECOVER control time.
 */
using UnityEngine;

public class UITiLiInfoComponent : BaseSubPanelComp
{
	public UISprite back;
	public UISprite frame;
	public UILabel curTime;
	public UILabel buyTimes;
	public UILabel nextTime;
	public UILabel allTime;
	public UILabel rangeTime;
	
	public UILabel curTimeValue;
	public UILabel buyTimesValue;
	public UILabel nextTimeValue;
	public UILabel allTimeValue;
    public UILabel rangeTimeValue;

	private int _gainTiLiTime;
	
	public UITiLiInfoComponent()
	{
	}
	
	public override void Show()
	{
		base.Show();
	}
	
	public override void Hide()
	{
		base.Hide();
	}
	
	public override void AddReference()
	{
		base.AddReference();
		
		curTime.text = _GetTextName(50037);
		buyTimes.text = _GetTextName(50038);
		nextTime.text = _GetTextName(50039);
		allTime.text = _GetTextName(50040);
	    rangeTime.text = _GetTextName(50041);
		
	    // Two integer divisions truncate: 36000 gives 360 then 6, while 35999 gives 359 then 5.
	    // The result is the per-point step given to ViTickCount.GetCount and shown in the range
	    // text.
	    _gainTiLiTime = ConstValue.TiliRecoverInterval.Value / 100 / 60;
		
		_Init();
	}
	
	public override void AddEventListener()
	{
		base.AddEventListener();
	}
	
	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}

	private void _Init()
	{
		int buyCount = 0;
		int buyMax = 0;

        buyCount = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TILI_RECOVER).BuyCount;
		
		// buyMax stays 0 when no VIP row matches the player's VIPLevel, so the label then reads
		// like "3/0".
		for (int i=0; i<ViSealedXMLDB<VIPDatalist>.GetData(0).list.Count; ++i)
		{
			if (ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].VIPLevel == Player.LocalPlayer.Property.VIPLevel.Value)
			{
                buyMax = ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].TiLiBuy;
				break;
			}
		}

		buyTimesValue.text = buyCount.ToString()  + "/" + buyMax.ToString();

		// When Tili is at the level cap, the two countdown rows are hidden, the range row moves up
		// 40, and the back and frame shrink by 40 to close the gap. These are relative moves, so
		// they assume _Init runs once per panel.
		if (Player.LocalPlayer.Tili >= ViSealedDB<PlayerLevelStruct>.Data((int)Player.LocalPlayer.Property.Level.Value).m_iStrengthMax)
		{
			nextTime.gameObject.SetActive(false);
			nextTimeValue.gameObject.SetActive(false);
			allTime.gameObject.SetActive(false);
			allTimeValue.gameObject.SetActive(false);
			
			rangeTime.transform.localPosition += new Vector3(0, 40, 0);
			rangeTimeValue.transform.localPosition += new Vector3(0, 40, 0);
			
			back.height -= 40;
			frame.height -= 40;

            rangeTimeValue.text = _GetTextName(50042);
		}

		// Called by name, starting at once and repeating every second, so TimeCount must keep that
		// exact name.
		InvokeRepeating("TimeCount" , 0f , 1f);
	}
	
	void TimeCount()
	{
		long time = ViTimerInstance.SeverTime;

		System.DateTime dt = ViTickCount.Date(time);
		
		curTimeValue.text = string.Format(_GetTextName(478) , _GetNum(dt.Hour), _GetNum(dt.Minute) , _GetNum(dt.Second));
		
		if (Player.LocalPlayer.Tili < ViSealedDB<PlayerLevelStruct>.Data((int)Player.LocalPlayer.Property.Level.Value).m_iStrengthMax)
		{
			int hour, minute, second;
            // The next point is due one step after the recovery control time, and full is due one
            // step per missing point; for example, 5 missing points mean 5 steps.
            long downGetTimeMs = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TILI_RECOVER).Time + ViTickCount.GetCount(_gainTiLiTime, 0);

            long fullGetTimeMs = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TILI_RECOVER).Time + ViTickCount.GetCount((int)(_gainTiLiTime * (ViSealedDB<PlayerLevelStruct>.Data((int)Player.LocalPlayer.Property.Level.Value).m_iStrengthMax - Player.LocalPlayer.Tili)), 0);

            // Both countdowns are taken directly from the full timestamps, so month and year
            // boundaries are included in the difference.
            long dtDown = downGetTimeMs - time;

			ViTickCount.GetTime(dtDown, out hour, out minute, out second);
			nextTimeValue.text = string.Format(_GetTextName(478) , _GetNum(hour), _GetNum(minute) , _GetNum(second));

            long dtFull = fullGetTimeMs - time;
			
			ViTickCount.GetTime(dtFull, out hour, out minute, out second);
			allTimeValue.text = string.Format(_GetTextName(478) , _GetNum(hour), _GetNum(minute) , _GetNum(second));
            rangeTimeValue.text = string.Format(_GetTextName(477), _gainTiLiTime.ToString());
		}
	}

	private string _GetNum(int num)
	{
		// Pads to two digits: 7 becomes "07", while 12 stays "12".
		if (num < 10)
		{
			return "0" + num.ToString();
		}

		return num.ToString();
	}
}
