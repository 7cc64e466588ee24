/// <summary>
/// 聊天互动窗口的管理机
/// </summary>
public class InteractionManager
{
    /// <summary>
    /// Created on the first read of Player and kept afterwards, so all callers share one instance.
    /// </summary>
    private static InteractionPlayer m_Player = null;
    private static InteractionNPC m_NPC = null;

    public static InteractionPlayer Player
    {
        get
        {
            if (m_Player == null)
            {
                m_Player = new InteractionPlayer();
            }
            return m_Player;
        }
    }

    /// <summary>
    /// Same lazy pattern as Player: the first read creates the NPC handler and every later read
    /// returns that object.
    /// </summary>
    public static InteractionNPC NPC
    {
        get
        {
            if (m_NPC == null)
            {
                m_NPC = new InteractionNPC();
            }
            return m_NPC;
        }
    }

}
