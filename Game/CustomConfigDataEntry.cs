/// <summary>
/// One user-defined parameter of a skill or buff template: its name, its type and its parsed value
/// (ParseDataHelper.ParseDataToEntry makes it from the table text), copied into the controller FSM's
/// variable of that name when the controller is set up.
/// </summary>
public class CustomConfigDataEntry
{
    public enum UserParamTypes
    {
        UNKOWN_TYPE,
        INT,
        FLOAT,
        BOOLEAN,
        STRING,
        VECTOR2,
        VECTOR3,
        COLOR,
    }

    public string ParamName;
    public UserParamTypes ParamType;
    /// <summary>
    /// The value boxed as its type: int, float, bool, string, Vector2, Vector3 or Color.
    /// </summary>
    public object Paramter;

    public CustomConfigDataEntry(string _paramName, UserParamTypes _paramType, object _paramter)
    {
        ParamName = _paramName;
        ParamType = _paramType;
        Paramter = _paramter;
    }
}
