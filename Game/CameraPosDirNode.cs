/// <summary>
/// Holds a camera position source with its weight, name and active flag.
/// </summary>
public class CameraPosDirNode
{
    public CameraPosDirInterface PosDir;
    public int Weight;
    public string Name;
    public bool Active;
}
