// The fixed-size lists of the synced records of ReceiveData_Ver20_.cs (TrumpItemProperty, JiuGongGeProperty).

/// <summary>
/// The synced form of TrumpRandomProperty: 4 elements of ReceiveDataTrumpRandomPropertyInfo.
/// </summary>
public class ReceiveDataTrumpRandomProperty : ViReceiveDataFixedList<ReceiveDataTrumpRandomPropertyInfo>
{
	public static readonly int Count = 4;

	public ReceiveDataTrumpRandomProperty() : base(Count) { }

	public static implicit operator TrumpRandomProperty(ReceiveDataTrumpRandomProperty data)
	{
		TrumpRandomProperty value = new TrumpRandomProperty();
		value.Element0 = data[0];
		value.Element1 = data[1];
		value.Element2 = data[2];
		value.Element3 = data[3];
		return value;
	}
}

/// <summary>
/// The synced form of JiuGongGeReward: 9 elements of ReceiveDataJiuGongGeRewardInfo.
/// </summary>
public class ReceiveDataJiuGongGeReward : ViReceiveDataFixedList<ReceiveDataJiuGongGeRewardInfo>
{
	public static readonly int Count = 9;

	public ReceiveDataJiuGongGeReward() : base(Count) { }

	public static implicit operator JiuGongGeReward(ReceiveDataJiuGongGeReward data)
	{
		JiuGongGeReward value = new JiuGongGeReward();
		value.Element0 = data[0];
		value.Element1 = data[1];
		value.Element2 = data[2];
		value.Element3 = data[3];
		value.Element4 = data[4];
		value.Element5 = data[5];
		value.Element6 = data[6];
		value.Element7 = data[7];
		value.Element8 = data[8];
		return value;
	}
}
