/// <summary>
/// Marker state read by CornerMaskComp. num defaults to -1 and is shown only when positive.
/// </summary>
public class CornorMaskData
{
    public bool isShowBoth;
    public EcornerType SecondType;
    public bool state;
    public bool isLocked;
    public int num=-1;
    public EcornerType type = EcornerType.eNormal;
}
