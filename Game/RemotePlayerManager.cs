
/// <summary>
/// Holds one shared RemotePlayerManager, created on the first read of Instance and returned
/// unchanged by every later read.
/// </summary>
public class RemotePlayerManager : iMemoryEventInterface
{
    private static RemotePlayerManager _mInstance = null;
    public static RemotePlayerManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new RemotePlayerManager();
            }

            return _mInstance;
        }
    }

    public void Init()
    {
    }
}
