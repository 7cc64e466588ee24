// UI文字，表格
public class UIDamageTextStruct : ViSealedData
{
}
