/*
 * Option enums for mesh and texture baking: how lightmap UV2 is handled, log verbosity from none
 * up to trace, output target, packing algorithm, validation depth, which objects to combine and
 * renderer type, plus a progress callback that takes a message and a float.
 */
namespace DigitalOpus.MB.Core
{
	public enum MB2_LightmapOptions
	{
		preserve_current_lightmapping,
		ignore_UV2,
		copy_UV2_unchanged,
		generate_new_UV2_layout
	}

	public enum MB2_LogLevel
	{
		none,
		error,
		warn,
		info,
		debug,
		trace
	}

	public enum MB2_OutputOptions
	{
		bakeIntoSceneObject,
		bakeMeshAssetsInPlace,
		bakeIntoPrefab
	}

	public enum MB2_PackingAlgorithmEnum
	{
		UnitysPackTextures,
		MeshBakerTexturePacker,
		MeshBakerTexturePacker_Fast
	}

	public enum MB2_ValidationLevel
	{
		none,
		quick,
		robust
	}

	public enum MB_ObjsToCombineTypes
	{
		prefabOnly,
		sceneObjOnly,
		dontCare
	}

	/// <summary>
	/// This lists similar targets to MB2_OutputOptions but in a different order, so their integer
	/// values don't match.
	/// </summary>
	public enum MB_OutputOptions
	{
		bakeIntoPrefab,
		bakeMeshsInPlace,
		bakeTextureAtlasesOnly,
		bakeIntoSceneObject
	}

	public enum MB_RenderType
	{
		meshRenderer,
		skinnedMeshRenderer
	}

	public delegate void ProgressUpdateDelegate(string msg, float progress);
}
