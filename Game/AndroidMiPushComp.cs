/// <summary>
/// Android push component that renames its GameObject to a fixed name after base initialization and
/// logs each message passed to recvMessage.
/// </summary>
public class AndroidMiPushComp : AndroidPushComp
{

    public AndroidMiPushComp()
    {

    }

    public override void Init()
    {
        base.Init();
        gameObject.name = "MiPushBinding";
    }

    public override void Release()
    {
        base.Release();
    }

    private void recvMessage(string msg)
    {
        UnityEngine.Debug.Log("AndroidMiPushComp,recvMessage,msg:" + msg);
    }


}
