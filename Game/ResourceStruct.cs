/*
 * Resource row: a prefab name and its ResourceType.
 */
using System;
public class ResourceStruct : ViSealedData
{
    //Base
    public string prefabName;
    public ViEnum32<ResourceType> Type;
}
