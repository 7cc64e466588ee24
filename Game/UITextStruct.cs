// UI文字，表格
public class UITextStruct : ViSealedData
{
}
