/// <summary>
/// Asset kinds valued 0 to 5, with TYPE_None last at 6, so a default value means TYPE_GameObject.
/// </summary>
public enum AssetObjectType
{
	TYPE_GameObject,
	TYPE_Texture,
	TYPE_AudioClip,
	TYPE_BlobStream,
	TYPE_Shader,
	TYPE_LuaRepository,
	TYPE_None
}
