/*
 * Base MonoBehaviour for platform SDK integration. Most members are virtual no-ops or fixed
 * defaults: no SDK, not logged in, an empty token and a fixed player name, which an SDK-specific
 * subclass overrides for login, payment, sharing, push and exit. The shared helpers do the real
 * work. GetCustomInfo builds the colon-separated payment payload from the current server's address
 * and the local player ID. AppendToNetOs copies SDK-supplied login parameters onto the outgoing
 * network stream, and SetWelcomeInfo writes a name into the login window.
 */
using System;
using UnityEngine;
using LitJson;

public class SdkMgrComp : MonoBehaviour
{
    #region const menber
    protected bool mIsInitialized = false;
    #endregion


    #region original menber

    /// <summary>
    /// Backing field returned by IsLogined.
    /// </summary>
    protected bool mIsLogined = false;
    /// <summary>
    /// Backing field for HasSdk; while it is false, AppendToNetOs writes nothing.
    /// </summary>
    protected bool mHasSdk = false;
    /// <summary>
    /// Login result from the SDK; AppendToNetOs reads its send_to_game_server_params entry.
    /// </summary>
    public JsonData LoginMsgJsonData;
    protected string mIdfa = string.Empty;
    public string Token = string.Empty;
    #endregion

    #region inherited virtual interface
    public virtual void InitInUnity()
    {
        ;
    }
    public virtual void InitSdk()
    {
        ;
    }


    public virtual void ReleaseSdk()
    {
        ;
    }

    /// <summary>
    /// Parsed again on every read from AppVersion, so overriding AppVersion changes both this and
    /// AppVersionString.
    /// </summary>
    public VersionPair AppVersionPair { get { return VersionPair.ConvertFromString( AppVersion ); } }
    public virtual string AppVersion { get { return PublishVersion.VersionMessage; } }
    /// <summary>
    /// Round-trips through VersionPair, so the text follows VersionPair's format rather than the
    /// raw version message.
    /// </summary>
    public virtual string AppVersionString { get { return AppVersionPair.ToString(); } }

    public virtual string BundleID { get { return Application.bundleIdentifier; } }
   

    public virtual string Idfa { get { return mIdfa; } }

    public virtual void Login()
    {
        ;
    }

    public virtual void Login( string json_data)
    {

    }

    // logout ，子类重写它，不会真的登出， 需要退出游戏
    public virtual void Logout()
    {
        ;
    }
    public virtual void Exit()
    {
        ;
    }

    // 返回是否检查成功,如果成功，则启用sdk 提供的退出控件
    public virtual bool CheckExitDialog()
    {
        // 默认无法检查成功
        return false;
    }

    public virtual void Pay( string json_data )
    {
    }

    // when pay, get custom information.
    protected string GetCustomInfo( string product_id,string app_order_id )
    {
        ServerData zero_server_data;

        // Prefers the server chosen at login and falls back to the default server ID. With neither
        // present in the login window's table, the payload is an empty string.
        if (AllWndInstance.Instance.LoginWndInstance.ServerDataDic.ContainsKey( GameApplication.Instance.ServerIdx) )
        {
            zero_server_data = AllWndInstance.Instance.LoginWndInstance.ServerDataDic[GameApplication.Instance.ServerIdx];

        }
        else if (AllWndInstance.Instance.LoginWndInstance.ServerDataDic.ContainsKey(ConstValue.DefaultURLServerID.Value ) )
        {
            zero_server_data = AllWndInstance.Instance.LoginWndInstance.ServerDataDic[ConstValue.DefaultURLServerID.Value];
        }
        else
        {
            //If there is not any server data ,then faild getting custom string.
            return string.Empty;
        }

        // For example, server host h, port 9000, player 42, product p1 and order o7 give
        // h:9000:42:p1:o7.
        return string.Format("{0}:{1}:{2}:{3}:{4}", zero_server_data.GameIP, zero_server_data.GamePort, Player.LocalPlayerID.ToString(), product_id, app_order_id);
    }

    public virtual string GetCommonPlayerName()
    {
        return "游客";
    }

    public virtual bool IsLogined()
    {
        return mIsLogined;
    }

    public virtual string GetUserName()
    {
        // Defaults to Unity's device unique identifier.
        return SystemInfo.deviceUniqueIdentifier;
    }
    public virtual string GetToken()
    {
        return string.Empty;
    }
    public virtual void AutoLogin()
    {
       
        ;
    }
    public virtual bool IsInitialized
    {
        get { return false; }
    }
    #endregion

    #region original interface

    public virtual bool HasSdk()
    {
        // 判断当前是否有sdk
        return mHasSdk;
    }


    public virtual void AppendToNetOs()
    {
        // Without an SDK nothing is appended here; an override that calls base still runs its own
        // appends afterwards.
        if (! HasSdk() )
        {
            return;
        }

        Debug.Log("AppendToNetOs,LoginMsgJsonData:" + LoginMsgJsonData);

        //Write your own login imformation in server's request
        if ((LoginMsgJsonData != null) && (LoginMsgJsonData.Keys.Contains("send_to_game_server_params")))
        {
            // The entry holds a JSON object encoded as a string, so it is cast to string and
            // parsed a second time.
            JsonData json = JsonMapper.ToObject((string)LoginMsgJsonData["send_to_game_server_params"]);

            if (json != null)
            {
                //The parameter compont order make by {key0,value0,key1,value1...... keyN,valueN}
                int name_and_value_count = json.Keys.Count;

                // Keys are read as key_0, key_1 and so on up to the key count. For example, keys
                // key_0 and key_2 give a count of 2, so the loop tries i=0 and i=1 and appends
                // only key_0.
                for (int i = 0; i < name_and_value_count; i++)
                {
                    string key_str = "key_" + i.ToString();
                    if (json.Keys.Contains(key_str))
                    {
                        JsonData value_json = json[key_str];

                        Debug.Log("AppendToNetOs,GetJsonType:" + value_json.GetJsonType() + " key_str:" + key_str);

                        // Only ints, doubles, strings and longs are written. Booleans, arrays and
                        // objects are skipped without a log, which changes how many values the
                        // server receives.
                        switch (value_json.GetJsonType())
                        {
                            case JsonType.Int:
                                GameApplication.Instance.Net.OS.Append((int)value_json);
                                break;
                            case JsonType.Double:
                                GameApplication.Instance.Net.OS.Append((double)value_json);
                                break;
                            case JsonType.String:
                                GameApplication.Instance.Net.OS.Append((string)value_json);
                                break;
                            case JsonType.Long:
                                GameApplication.Instance.Net.OS.Append((long)value_json);
                                break;
                        }
                    }
                }
            }
            else
            {
                Debug.Log("AppendToNetOs,json == null");
            }
        }

    }

    public virtual string GetSdkName()
    {
        return "renyou";
    }
    public virtual byte GetThirdChannel()
    {
        return (byte)0;
    }


    #endregion inherited virtual interface

    public virtual void Submit(string json_data)
    {
    }

    protected virtual void SetWelcomeInfo( bool is_use_sdk_player = true )
    {
        Debug.Log("SetWelcomeInfo,is_use_sdk_player:" + is_use_sdk_player + " loginComp:" + AllWndInstance.Instance.LoginWndInstance.loginComp );
        // Does nothing while the login window has no login component.
        if( AllWndInstance.Instance.LoginWndInstance.loginComp != null )
        {
            if (is_use_sdk_player)
            {
                // A subclass that overrides GetCommonPlayerName controls the name shown here.
                AllWndInstance.Instance.LoginWndInstance.loginComp.SetWelcomeInfo( GetCommonPlayerName() );
            }
            else
            {
                AllWndInstance.Instance.LoginWndInstance.loginComp.SetWelcomeInfo( string.Empty );
            }
        }
    }
    // 适用于gamecenter 充值 ，通过对比 pay_state 状态，确保服务器已成功收到 订单状态 
    // 最好检查sid 是否与提供的sid 相同，不同的话，就不进行这一操作
    public virtual void CheckOrderNeedToSend()
    {
        ;
    }

    public virtual void ShareToWX(int share_type)
    {
        ;
    }

    public virtual void ShareSpecialImageToWX(int share_type, string _wxShareImageMainName = "share", string _wxSharethumbImageMainName = "sharethumb")
    {
        ;
    }

    public virtual void CheckIdfa()
    {
        ;
    }
    public virtual void StatisticData()
    {
        ;
    }
    public virtual void SendGetuiPushClientId()
    {
        ;
    }


    // 设置推送模式
    public virtual void SetPushMode(bool value)
    {
    }

    // 检查当前推送模式的状态
    public virtual bool CheckPushModeStatus()
    {
        return false;
    }

    public virtual string GetPlatformName()
    {
        return "none";
    }
    public virtual NetworkType GetNetworkTypeFromCellPhone()
    {
        return NetworkType.Unknown;
    }

    public virtual string GetRechargeSignParameters(string json_data)
    {
        return string.Empty;
    }

    public virtual void RequestLoginResult()
    {
        ;
    }

    public virtual void ClearPayStateResult()
    {
    }
    public virtual void CreateRole(string json_data)
    {
    }
    public virtual void UpgradeRole(string json_data)
    {
    }
    public virtual void ReportOptData(string json_data)
    {
    }
    public virtual void SetUid(string json_data)
    {
    }
    public virtual void CheckLoginAgain()
    {
        ;
    }
    public virtual void OpenUserCenter(string json_data)
    {
        Debug.Log("OpenUserCenter,virtual,json_data:" + json_data);
    }
}
