/// <summary>
/// Exposes ViLua.VersionID as a static ID; instances hold no state.
/// </summary>
public class ProjectAVersion  
{
	public ProjectAVersion ()
    {
    }

	public static ulong ID 
    {
    	get { return ViLua.VersionID; }
    }
}
