/*
 * Adds no members to UIItemTempleteBase; it only provides a separate component type.
 */
using UnityEngine;

public class UIIconTemplete : UIItemTempleteBase
{
}
