/*
 * Push component whose Init renames its GameObject so Android-side callbacks reach it; recvMessage
 * only logs the message.
 */
using UnityEngine;

/// <summary>
/// Android华为推送相关
/// </summary>
public class AndroidHuaWeiPushComp : AndroidPushComp
{

    public override void Init()
    {
        base.Init();
        gameObject.name = "HuaWeiPushBinding"; // Unity->Android推送回调名称（固定）
    }

    private void recvMessage(string msg)
    {
        Debug.Log("AndroidHuaWeiPushComp,recvMessage,msg:" + msg);
    }

}
