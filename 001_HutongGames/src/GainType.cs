using System;

[Serializable]
public enum GainType
{
	GAIN_MISSION = 2,
	GAIN_DRAW_CARD = 29,
	GAIN_TREASURE_REWARD = 44,
	GAIN_FINISH_TASK = 81,
	GAIN_EXPEDITION_BOX = 86,
	GAIN_HUNTER_CHALLENGE = 89,
	GAIN_LUCKYWHEEL = 127,
	/// <summary>
	/// The values are explicit and not in ascending order; 70 and 71 follow 127.
	/// </summary>
	GAIN_GLOBAL_LEVEL_REWARD = 70,
	GAIN_ZUANSHI_REWARD = 71,
	GAIN_DOWNLOAD_REWARD = 137
}
