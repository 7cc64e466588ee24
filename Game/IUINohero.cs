/*
 * UI contract with one method, FixNohero, which takes and returns nothing.
 */
using UnityEngine;

public interface IUINohero
{
	void FixNohero();
}
