/*
 * Unity entry component that starts the game application and forwards each frame's update and late
 * update to it, inside a try/catch when a config flag asks for one. Start wires two data-loaded
 * callbacks before starting the application, and each callback clears itself the first time it
 * runs. Escape asks to quit, through the SDK exit dialog or a message box. It also offers a small
 * parser for ampersand-separated key/value strings.
 */
using UnityEngine;
using System;

public class Main :  MonoBehaviour
{
    public static ViLogEx LOG_Start = new ViLogEx("Start");
    public static bool MainIsStarted = false;
    /// <summary>
    /// Returns the text after the first occurrence of key up to the next '&amp;' or the end of str,
    /// or empty when key is absent; with "a=1&amp;b=2", key "a=" gives "1" and key "b=" gives "2".
    /// The key is matched anywhere in the string, not only at the start of a field.
    /// </summary>
    public static string GetStrValue(string str, string key)
    {
        int index_s = str.IndexOf(key);
        if (-1 == index_s)
            return string.Empty;

        index_s += key.Length;
        int index_e = str.IndexOf('&', index_s);
        if (-1 == index_e)
            index_e = str.Length;

        return str.Substring(index_s, index_e - index_s);
    }
    void Start()
    {
        LOG_Start.Note();
        GameStart();
    }

    void End()
    {
        GameApplication.Instance.End();
    }

    bool _inputActive = false;

    static UIDelegate.Dele _cachedDele;

    private string mStrGmCmd = string.Empty;
    private string _verify = string.Empty;

    void Update()
    {
        // When the flag is set, an exception is logged and swallowed so a single bad frame does
        // not stop later frames; otherwise it propagates.
        if (((bool)ConstValue.VALUE_ClientTryCatch))
        {
            try
            {
                TryUpdate();
            }
            catch (Exception e)
            {
                HayUtil.Debug.LogException(e);
            }
        }
        else
        {
            TryUpdate();
        }
    }

    void TryUpdate()
    {
        if (GameApplication.Instance == null)
            return;

		if(Input.GetKeyUp(KeyCode.Escape))
        {
            // Reports the player's name, level and id to the SDK only when a player with
            // properties exists and both SDK checks pass; the quit handling below runs either way.
            if (Player.LocalPlayer != null && Player.LocalPlayer.Property != null && SdkManagerNew.Instance.HasSdk() && SdkManagerNew.Instance.IsLinYouSDK())
            {
                LitJson.JsonData _data = new LitJson.JsonData();
                _data["roleName"] = Player.LocalPlayer.Property.PlayerName.Value;
                _data["roleLevel"] = (int)Player.LocalPlayer.Property.Level.Value;
                _data["roleId"] = (double)Player.LocalPlayer.ID;
                _data["type"] = 2;
                SdkManagerNew.Instance.ReportOptData(_data.ToJson());

            }
            if (SdkManagerNew.Instance.CheckExitDialog())
            {
                SdkManagerNew.Instance.Exit();
            }
            else
            {
                UICommon.ShowMessageBox(UICommon.GetTextName(208),()=>{
                    if (SdkManagerNew.Instance.HasSdk() && SdkManagerNew.Instance.IsLinYouSDK())
                    {
                        SdkManagerNew.Instance.Exit();
                        return;
                    }
                    GameApplication.Instance.Quit();
                },null);
            }
        }
        // Update0 runs here in Update and Update1 runs in LateUpdate, so within a frame Update0
        // comes first.
        GameApplication.Instance.Update0();       // for render
    }

    void LateUpdate()
    {
        if((bool)ConstValue.VALUE_ClientTryCatch)
        {
            try
            {
                TryLateUpdate();
			}
			catch(Exception exp)
			{
                HayUtil.Debug.LogException(exp);
            }
        }
        else
        {
            TryLateUpdate();
        }
    }

    void TryLateUpdate()
    {
        if (GameApplication.Instance == null)
            return;
   
        GameApplication.Instance.Update1();       // for physic
    }

    void OnApplicationQuit()
    {
        if (GameApplication.Instance != null)
        {
			GameApplication.Instance.Net.Close();
        }
    }

    void OnApplicationResume()
    {
        if (GameApplication.Instance != null)
        {
            GameApplication.Instance.CellConn.SendPing();
        }
    }

	private void GameStart()
	{
        // The callbacks are assigned before Start is called, so they are already in place for any
        // load that completes during it.
        GameApplication.Instance.Data0LoadedCallback = OnData0Loaded;
        GameApplication.Instance.Data1LoadedCallback = OnData1Loaded;
        MainIsStarted = true;
        GameApplication.Instance.Start();
    }

    void OnData0Loaded()
    {
        GameApplication.Instance.Data0LoadedCallback = null;
    }

    void OnData1Loaded()
    {
        GameApplication.Instance.Data1LoadedCallback = null;
    }


    private void CheckKey()
    {
      
    }
}
