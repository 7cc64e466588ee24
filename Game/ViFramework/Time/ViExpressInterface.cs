/*
 * Keeps one static list of started effects and updates each of them once per UpdateAll call.
 */
using System.Collections.Generic;

/// <summary>
/// 表现(特效等)：Start后每帧由UpdateAll驱动，End后不再更新
/// </summary>
public abstract class ViExpressInterface
{
	public void Start() { if (!_list.Contains(this)) _list.Add(this); }
	public void End() { _list.Remove(this); }

	public abstract void Update(float deltaTime);

	public static void UpdateAll(float deltaTime)
	{
		// Iterates a copy, so an Update can call Start or End without breaking the loop.
		foreach (ViExpressInterface express in _list.ToArray())
			express.Update(deltaTime);
	}

	static List<ViExpressInterface> _list = new List<ViExpressInterface>();
}
