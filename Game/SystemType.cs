/// <summary>
/// Game system categories numbered 0 to 4, hero through attributes.
/// </summary>
public enum SystemType
{
    hero, 
    item, 
    beast, 
    equip,
    attributes
}
