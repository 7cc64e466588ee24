/// <summary>
/// Holds only the Servers enum of 23 server identifiers, numbered 0 to 22 in declaration order, so
/// ServerName_1 is 13 and ServerName_10 is 22.
/// </summary>
public class ServerNameIndicator
{
    public enum Servers
    {
        ServerName_test1,
        ServerName_local,
        ServerName_yu,
        ServerName_tan,
        ServerName_zhu,
        ServerName_xiaoyuan,
        ServerName_lai,
        ServerName_s1,
        ServerName_guo,
        ServerName_huo,
        ServerName_braletra,
        ServerName_elvevio,
        ServerName_dingding,

        ServerName_1,
        ServerName_2,
        ServerName_3,
        ServerName_4,
        ServerName_5,
        ServerName_6,
        ServerName_7,
        ServerName_8,
        ServerName_9,
        ServerName_10
    }
}
