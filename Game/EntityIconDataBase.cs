/// <summary>
/// Data bound to an entity icon (EntityIconBase.SetData): the entity's ID.
/// </summary>
public class EntityIconDataBase
{
	public ulong ID;
}
