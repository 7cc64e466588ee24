//主线任务类型
public enum TaskType  {
    /// <summary>
    /// Implicit values 0, 1 and 2; Type_PuTong is also the default.
    /// </summary>
    Type_PuTong, // 主线_普通
    Type_TelvarelYing,// 主线_精英
    Type_EMeng // 恶梦
}
