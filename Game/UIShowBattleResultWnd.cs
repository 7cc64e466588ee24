/*
 * Window controller that stores the outcome of a finished fight and passes it to a
 * UIShowBattleResultComponent when its root is wired up. One of the setters must run before
 * AddReference, because AddReference reads the stored space type to choose what to send. Type 210,
 * set by SetLadderResult, sends a fixed three-entry reward list with star value 7. Type 211, set
 * by SetExpeditionResult, sends an empty reward with the star taken from the win flag. Type 223,
 * set by SetElementResult, sends one gold entry, and any other type sends the stored id, star,
 * rewards and hero records. Ladder and expedition details stay in fields and are read back through
 * the properties.
 */
using System.Collections.Generic;

public class UIShowBattleResultWnd : ViewController
{
	#region fields

	private UIShowBattleResultComponent _comp;

	private int _spaceId;
	private int _spaceType;
	private RewardProperty _clearSpaceResult;
	private List<HeroBattleRecord> _heroBattleResult;
	/// <summary>
	/// -1 until a setter stores a star value.
	/// </summary>
	private int _star = -1;
    public ArenaFinishSpaceResult finishResult;
	

	/// <summary>
	/// -1 marks a result that is not a ladder result. Both SetData overloads reset it to -1, so
	/// LadderType does not report an earlier ladder run after a normal battle.
	/// </summary>
	private int _ladderType = -1;
	private short _floor;
	private int _score;
	private sbyte _isLimit;
	private List<int> _rewardFloor;

	

	private List<sbyte> _expeditionHp;

	#endregion

	public UIShowBattleResultWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
	{
	}

	#region method

	#region public method

	public override void Open()
	{
		base.Open();
		
	}

	public override void AddReference()
	{
		// Reuses the component already on the Anchors child if there is one, and attaches a new
		// one otherwise.
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIShowBattleResultComponent>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIShowBattleResultComponent>();
		}
		AddSubPanel(_comp);
        if (_spaceType == 210)
        {
            RewardProperty propertr = new RewardProperty();
            propertr.RewardList = new List<ConsumeItems>();

            // Builds three entries that set only item types 1, 2 and 13, in that order; the other
            // fields keep their defaults.
            for (int i = 0; i < 3; i++)
            {
                ConsumeItems temp = new ConsumeItems();
                switch (i)
                {
                    case 0:
                        temp.ItemType = 1;
                        break;
                    case 1:
                        temp.ItemType = 2;
                        break;
                    case 2:
                        temp.ItemType = 13;
                        break;
                }
                propertr.RewardList.Add(temp);
            }
            _comp.SetData(0, _spaceType, 7, propertr, null);
        }
        else if(_spaceType == 211)
        {
            // Expedition results carry no rewards; the star is 3 for a win and 0 otherwise, as set
            // by SetExpeditionResult.
            _comp.SetData(0, _spaceType, _star, new RewardProperty(), null);
        }
        else if(_spaceType == 223)
        {
            RewardProperty propertr = new RewardProperty();
            propertr.RewardList = new List<ConsumeItems>();
            propertr.RewardList.Add(UICommon.GetConsumeItems(0, 1, UIDataMgr.Ins.UIMasterData.ElementResult.Gold, string.Empty));
            _comp.SetData(0, _spaceType, 7, propertr, null);
        }
        else
        {
            // Normal and arena results; the space id is cast back to uint for the component.
            _comp.SetData((uint)_spaceId, _spaceType, _star, _clearSpaceResult, _heroBattleResult);
        }
	}


	public void SetData(FinishSpaceResult Result)
	{
		#region set fb data

		_ladderType = -1;
		_spaceId = (int)Result.SpaceID;
		_spaceType = Result.SpaceType;
		_star = Result.Star;
		_clearSpaceResult = Result.Rewards;
		_heroBattleResult = Result.HeroBattleResult;

		#endregion
	}

    public void SetData(ArenaFinishSpaceResult FinishResult)
    {
        _ladderType = -1;
        // Only this overload stores the arena wrapper; SetData(FinishSpaceResult) leaves
        // finishResult unchanged.
        finishResult = FinishResult;
        _spaceId = (int)FinishResult.SpaceResult.SpaceID;
        _spaceType = FinishResult.SpaceResult.SpaceType;
        _star = FinishResult.SpaceResult.Star;
        _clearSpaceResult = FinishResult.SpaceResult.Rewards;
        _heroBattleResult = FinishResult.SpaceResult.HeroBattleResult;
    }

    public void SetLadderResult(int ladderType,short Floor,int Score,sbyte IsLimit, List<int> rewardFloor = null)
    {
        // Forces the ladder branch in AddReference; fields such as _star keep whatever an earlier
        // setter stored.
        _spaceType = 210;
        _ladderType = ladderType;
        _floor = Floor;
        _score = Score;
        _isLimit = IsLimit;
        _rewardFloor = rewardFloor;
    }

    public void SetExpeditionResult(ExpeditionFinishSpaceResult Result)
    {
        _spaceType = 211;
        // IsWin == 1 gives 3, and any other value gives 0.
        _star = Result.IsWin == 1 ? 3 : 0;
        _expeditionHp = Result.SelfHeroHP;
    }
    public void SetElementResult()
    {
        // Only switches the branch; the gold amount is read from UIMasterData when AddReference
        // runs.
        _spaceType = 223;
    }
   

	public int GetSpaceId()
	{ return _spaceId; }

	public int LadderType
	{
		get
		{
			return _ladderType;
		}
	}
	
	public short Floor
	{
		get 
		{
			return _floor;
		}
	}
	
	public int Score
	{
		get
		{
			return _score;
		}
	}
	
	public sbyte IsLimit
	{
		get
		{
			return _isLimit;
		}
	}
	
	public List<int> RewardFloor
	{
		get
		{
			return _rewardFloor;
		}
	}

	

	public List<sbyte> ExpeditionHp
	{
		get
		{
			return _expeditionHp;
		}
	}

	public UIShowBattleResultComponent Comp { get { return _comp; } }

	#endregion

	#endregion
}
