using System;
using UnityEngine;

/// <summary>
/// The clip lengths of every character's animations, serialized on the AnimationConfig prefab
/// (read by cCharacterManager.InitAnimationLenghtDict).
/// </summary>
public class AnimationDescDataSerialization : MonoBehaviour
{
    [SerializeField]
    public CharacterAnimationClipDesc[] CharacterAnimationClipDataDesc = null;
}

/// <summary>
/// One character (by model name) and its clips.
/// </summary>
[Serializable]
public class CharacterAnimationClipDesc
{
    public string Name = string.Empty;
    public CharacterAnimationClipAttribute[] ClipAttribute = null;
}

/// <summary>
/// One clip's name and length in seconds.
/// </summary>
[Serializable]
public class CharacterAnimationClipAttribute
{
    public string Name = string.Empty;
    public float Lenght = 0f;
}
