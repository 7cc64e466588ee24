/// <summary>
/// Icon data that adds a characterID, which UIRoleIconBase uses as its rank key.
/// </summary>
public class RoleIconDataBase : EntityIconDataBase {
	public int characterID;
}
