/*
 * Holds trail sections in a fixed-size circular buffer, with indexing that counts back from the
 * newest entry. SetCapibility allocates the array and must be called before Add, because Add
 * writes into the array without checking whether it exists or is full. FadeOut drops sections from
 * the old end once their time falls below a cutoff, and Clear empties the buffer by resetting both
 * indices.
 */
using UnityEngine;

internal class TronTrailSectionList
{
	/// <summary>
	/// Backing ring. Live entries run from _oldIdx up to, but not including, _newIdx, wrapping past
	/// the end of the array.
	/// </summary>
	private TronTrailSection[] _sections;

	/// <summary>
	/// Slot that the next Add writes to, one past the newest section.
	/// </summary>
	private int _newIdx;

	/// <summary>
	/// Slot holding the oldest live section.
	/// </summary>
	private int _oldIdx;

	public TronTrailSection this[int index]
	{
		get
		{
			// Index 0 is the newest section. For example, with length 8 and _newIdx 2, index 0
			// maps to slot 1, and index 3 maps to -2, which wraps to slot 6.
			int slot = _newIdx - index - 1;
			if (slot < 0)
			{
				slot += _sections.Length;
			}
			return _sections[slot];
		}
	}

	public int Count
	{
		get
		{
			if (_newIdx >= _oldIdx)
			{
				return _newIdx - _oldIdx;
			}
			// Wrapped case: with length 8, _newIdx 2 and _oldIdx 6, the count is 2 - 6 + 8 = 4.
			return _newIdx - _oldIdx + _sections.Length;
		}
	}

	/// <summary>
	/// Replaces the array and resets both indices, so any earlier sections are discarded.
	/// </summary>
	public void SetCapibility(int size)
	{
		_sections = new TronTrailSection[size];
		_newIdx = 0;
		_oldIdx = 0;
	}

	public void Add(TronTrailSection section)
	{
		_sections[_newIdx] = section;
		_newIdx++;
		Normalize(ref _newIdx);
	}

	/// <summary>
	/// Walks from the oldest section and stops at the first one whose time is not below the cutoff,
	/// so an older section lying behind that one is kept.
	/// </summary>
	public void FadeOut(float time)
	{
		int idx = _oldIdx;
		while (idx != _newIdx)
		{
			if (_sections[idx].time < time)
			{
				_oldIdx++;
				Normalize(ref _oldIdx);
			}
			else
			{
				break;
			}
			idx++;
			Normalize(ref idx);
		}
	}

	/// <summary>
	/// Subtracts the length once, which wraps an index that is one step past the end back to 0.
	/// </summary>
	private void Normalize(ref int idx)
	{
		if (idx >= _sections.Length)
		{
			idx -= _sections.Length;
		}
	}

	/// <summary>
	/// Only the indices are reset, and the array keeps its old references.
	/// </summary>
	public void Clear()
	{
		_newIdx = 0;
		_oldIdx = 0;
	}
}
