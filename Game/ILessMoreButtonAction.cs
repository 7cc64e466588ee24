/*
 * Implementers get the clicked GameObject and a lessMore flag for each click.
 */
using UnityEngine;

public interface ILessMoreButtonAction
{
	void OnClick(GameObject go, bool lessMore);
}
