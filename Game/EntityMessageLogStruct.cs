// 世界说话结构.
public class EntityMessageLogStruct : ViSealedData
{
    /// <summary>
    /// Colour of the logged message, a value of the EntityMessageColor enum.
    /// </summary>
    public ViEnum32<EntityMessageColor> Color;

    public int Reserve1;
    public int Reserve2;
}
