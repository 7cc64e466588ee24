/*
 * Wraps a single SpellStruct3 foreign key, which is created with the node so it is not null on a
 * new instance.
 */
using UnityEngine;

/// <summary>
/// 技能节点
/// </summary>
public class SpellStruct3Node {
    public ViForeignKey32<SpellStruct3> kNode = new ViForeignKey32<SpellStruct3>();
}
