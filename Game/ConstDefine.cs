/// <summary>
/// 记录状态的常量: 状态值 = 记录类型 * MAIL_RECORD_BASE + 该类型下的状态
/// </summary>
public class ConstDefine
{
    public class RecordConstDefine
    {
        public const int MAIL_RECORD_BASE = 100;
    }

    public class MailConstDefine
    {
        /// <summary>
        /// 邮件的ReadState: 0未读 1已读 2已领取, 都属于阅读类记录
        /// </summary>
        public const int RECORD_TYPE_READING = 0;
        public const int READ_STATE_OPEN = 0;
    }
}
