/// <summary>
/// 旧的资源加载入口：各平台资源根地址(Path)与加载进度。资源现由ResourceMoudle加载，
/// 这里没有待加载的请求，进度恒为完成
/// </summary>
public static class ResourceManager
{
    /// <summary>
    /// Perc starts at 1, so readers see loading as complete even before Start; Start and Update
    /// change nothing else.
    /// </summary>
    public class LoadProgress
    {
        public float Perc = 1.0f;
    }

    public static string Path = string.Empty;
    public static LoadProgress Progress = new LoadProgress();

    public static void Start()
    {
        Progress.Perc = 1.0f;
    }

    public static void Update(float deltaTime)
    {
    }
}
