/*
 * Three empty subclasses of the generic bar controller give HPComponent a distinct controller type
 * for each bar style.
 */
using UnityEngine;

public class PlainHPControlBase : HPComponentTeController<BaseHPTemplete>
{

}
public class PlainHPControl : PlainHPControlBase
{

}

public class EliteHPControl : PlainHPControlBase
{

}

public class BossHPControl : PlainHPControlBase
{

}
