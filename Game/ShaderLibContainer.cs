/*
 * Component that holds a serialized array of shaders.
 */
using UnityEngine;

public class ShaderLibContainer : MonoBehaviour
{
	[SerializeField]
	public Shader[] list = null;
}
