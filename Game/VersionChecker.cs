using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.IO;
using System;

public class VersionChecker : MonoBehaviour
{
    const string mVersionFileLocalName = "df35y654vbhkikd6rfawxglrr.xml";
    static VersionChecker mVersionChecker = null;
    string mNewerVersionUrl = string.Empty;
    public string mExpandPackageAddress = string.Empty;

    public string mGetCodeBindCellphoneAddress = string.Empty;
    public string mSubmitBindCellphoneAddress = string.Empty;


    UIEventListener.VoidDelegate mFinishCallback;
    UIEventListener.VoidDelegate mMsgBoxCompleteCallback;
    public string mServerListAddress { get; private set; }
    public string mNotificationAddress { get; private set; }
    public string mResListAddress { get; private set; }
    public string mStatServerAddr { get; private set; }
    string loginServerAddr = "https://192.168.3.3:8888/api/";
    string mIdfaAddr = "http://203.0.113.10/api/";
    string mDeviceActivation = string.Empty;
    string mDeviceActivationForSwitch3 = string.Empty;

    public string mLoginServerAddr { get { return loginServerAddr; } private set { loginServerAddr = value; } }
    public string idfaAddr { get { return mIdfaAddr; } }
    public string deviceActivation { get { return mDeviceActivation; } }
    public string deviceActivationForSwitch3 { get { return mDeviceActivationForSwitch3; } }
    public static VersionChecker instance
    {
        get
        {
            if (mVersionChecker == null)
            {
                GameObject goTemp = new GameObject("VersionChecker");
                DontDestroyOnLoad(goTemp);
                mVersionChecker = goTemp.AddComponent<VersionChecker>();
            }
            return mVersionChecker;
        }
    }
    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        if (null == mAsyncLoadProxyComp)
        {
            mAsyncLoadProxyComp = this.gameObject.AddComponent<WWWLoadTask>();
        }

    }
    WWWLoadTask mAsyncLoadProxyComp = null;
    bool mbNeedToUpdatePkg = false;
    bool mbIsOptionalUpdate = false;
    public bool needToUpdatePkg { get { return mbNeedToUpdatePkg || mbIsOptionalUpdate; } }
    public string ErrorMsg
    {
        get
        {
            if (mAsyncLoadProxyComp != null)
            {
                return mAsyncLoadProxyComp.ErrorMsg;
            }
            return null;
        }
    }
    public void OnApplicationResume()
    {
        Resume();
    }

    void Resume()
    {
        ProcessUpdate();
    }
    VersionPair mMinVersion;
    VersionPair mMaxVersion;
    string mServerListInfoMD5;
    string mNotificationInfoMD5;
    string mResListInfoMD5;
    public void ProcessUpdate(UIEventListener.VoidDelegate checkOverCallback = null)
    {
        mMsgBoxCompleteCallback = checkOverCallback;
        if (mbNeedToUpdatePkg)
        {
            UICommon.ShowMessageBox("发现新版本，请下载更新", JumpToDownloadPage, ExitGame, btnNum: 1);
        }
        else if (mbIsOptionalUpdate)
        {
            UICommon.ShowMessageBox("发现新版本，请下载更新", JumpToDownloadPage, OnHandleOptExtUpdateMsgFromCancel, btnNum: 1);
        }
    }
    void OnHandleOptExtUpdateMsgFromCancel()
    {
        if (mMsgBoxCompleteCallback != null)
        {
            mMsgBoxCompleteCallback(null);
        }
    }

    void ExitGame()
    {
        cGameChiefDispatcher.Instance.GameEnd();
    }
    void JumpToDownloadPage()
    {
        instance.ExeUpdate();
    }
    void ExeUpdate()
    {
        Debug.Log("ExeUpdate,mNewerVersionUrl:" + mNewerVersionUrl);
        if (string.IsNullOrEmpty(mNewerVersionUrl))
        {
            return;
        }
        string str_rul = DynUrlParser.AlterURL(mNewerVersionUrl);
        Debug.Log("ExeUpdate,str_rul:" + str_rul);
        Application.OpenURL(str_rul);
    }
    public void FetchVersion(UIEventListener.VoidDelegate finishCallback)
    {

        Debug.Log("FetchVersion,httpVersionCheckAddress:" + DynUrlParser.instance.httpVersionCheckAddress);
        mFinishCallback = finishCallback;
        string versionFilePath = Application.persistentDataPath + "/" + "cache" + "/" + mVersionFileLocalName;
        if (DynUrlParser.instance.IsVersionFileOutdated() || !System.IO.File.Exists(versionFilePath))
        {
            mAsyncLoadProxyComp.CompleteCallback = LoadWwwData;
            string str_url = DynUrlParser.AlterURL(DynUrlParser.instance.httpVersionCheckAddress);
            mAsyncLoadProxyComp.StartLoad(str_url);
        }
        else
        {
            string xmlContent = System.IO.File.ReadAllText(versionFilePath);
            HandleXmlFile(xmlContent);
        }
    }
    void LoadWwwData(object resRawObj)
    {

        string xmlContent = AsyncLoadBase.StringFromWwwOrHttp(resRawObj);
        string versionFilePath = Application.persistentDataPath + "/" + "cache" + "/" + mVersionFileLocalName;
        System.IO.Directory.CreateDirectory(new System.IO.FileInfo(versionFilePath).Directory.FullName);
        System.IO.File.WriteAllText(versionFilePath, xmlContent);
        DynUrlParser.instance.HandleVersionFileUpdated();

        HandleXmlFile(xmlContent);
    }
    void HandleXmlFile(string strXml)
    {
        XmlDocument doc = AsyncLoadBase.OpenXmlDoc(strXml, true);

        Debug.Log("HandleXmlFile===>"+ strXml);

        if (doc == null)
        {
            if (mFinishCallback != null)
            {
                mFinishCallback(null);
            }
            return;
        }
        XmlElement xmlRoot = doc.DocumentElement;

        XmlNodeList infoNodeList = xmlRoot.ChildNodes;

        StartCoroutine(GetServerList(infoNodeList));


    }

    IEnumerator GetServerList(XmlNodeList nodeList)
    {
        bool bNetType = false;//内外网状态


        //判断内外网
       
        foreach (XmlElement node in nodeList)
        {
            if (node.Name == "ip")
            {
                string[] ips = node.GetAttribute("address").Split('|');
                string url = node.GetAttribute("url");
                    WWW www = new WWW(url);
                yield return www;//等待返回值
                if (www.isDone && string.IsNullOrEmpty(www.error))
                {
                    Debug.Log("验证内外网成功");

                    string currentIp = Encoding.UTF8.GetString(www.bytes);
                    Debug.Log("收到的IP是:" + currentIp);
                    foreach (var ip in ips)
                    {
                        if (ip == currentIp)
                        {
                            bNetType = true;
                            break;
                        }
                    }
                    Debug.Log(bNetType ? "在内网" : "在外网");
                }
                else
                {
                    Debug.Log("验证内外网失败");
                  
                }
            }
        }
        foreach (XmlNode node in nodeList)
        {

            XmlElement infonode = (XmlElement)node;

            switch (node.Name)
            {
                case "versionInfo":
                    mMinVersion = VersionPair.ConvertFromString(infonode.GetAttribute("minVersion"));
                    mMaxVersion = VersionPair.ConvertFromString(infonode.GetAttribute("maxVersion"));
                    mNewerVersionUrl = infonode.GetAttribute("address");
                    Debug.Log("VersionChecker,GetServerList,mMinVersion:" + mMinVersion + " mMaxVersion:" + mMaxVersion +
                                " mNewerVersionUrl:" + mNewerVersionUrl+ " VerMinor:" + mMinVersion.VerMinor + " VerMain:" + mMinVersion.VerMain);
                    break;

         
                case "serverListInfo":
                    if (!bNetType)
                    {
                        Debug.Log("拿取的是外网列表");
                        mServerListInfoMD5 = infonode.GetAttribute("MD5");
                        mServerListAddress = infonode.GetAttribute("address");
                        Debug.Log("VersionChecker,GetServerList,mServerListInfoMD5:" + mServerListInfoMD5 +
                                   " mServerListAddress:" + mServerListAddress);
                    }

                    break;
                case "serverAll":
                    if (bNetType)
                    {
                        Debug.Log("拿取的是内网列表");
                        mServerListInfoMD5 = infonode.GetAttribute("MD5");
                        mServerListAddress = infonode.GetAttribute("address");
                        Debug.Log("VersionChecker,GetServerList,mServerListInfoMD5:" + mServerListInfoMD5 +
                                   " mServerListAddress:" + mServerListAddress);
                    }

                    break;


                case "notificationInfo":
                    mNotificationInfoMD5 = infonode.GetAttribute("MD5");
                    mNotificationAddress = infonode.GetAttribute("address");
                    Debug.Log("VersionChecker,GetServerList,mNotificationInfoMD5:" + mNotificationInfoMD5 +
                               " mNotificationAddress:" + mNotificationAddress);
                    break;
                case "resListInfo":
                    mResListInfoMD5 = infonode.GetAttribute("MD5");
                    mResListAddress = infonode.GetAttribute("address");
                    Debug.Log("VersionChecker,GetServerList,mResListInfoMD5:" + mResListInfoMD5 +
                               " mResListAddress:" + mResListAddress);
                    break;
                case "statServerAddr":
                    mStatServerAddr = infonode.GetAttribute("address");
                    Debug.Log("mStatServerAddr:" + mStatServerAddr);
                    break;

                case "loginServerAddr":
                    mLoginServerAddr = infonode.GetAttribute("address");
                    Debug.Log("mLoginServerAddr:" + mLoginServerAddr);
                    break;

                case "idfaAddr":
                    mIdfaAddr = infonode.GetAttribute("address");
                    Debug.Log("mIdfaAddr:" + mIdfaAddr);
                    break;

                case "ZhuZaiAvatar":
               
                    mZhuZaiInfoAddress = infonode.GetAttribute("address");
                    Debug.Log("VersionChecker,GetServerList,mZhuZaiInfoAddress:" + mZhuZaiInfoAddress);
                break;
                case "GetCodeBindCellphoneAddr":
                    mGetCodeBindCellphoneAddress = infonode.GetAttribute("address");
                    Debug.Log("mGetCodeBindCellphoneAddress:" + mGetCodeBindCellphoneAddress);
                    break;
                case "SubmitBindCellphoneAddr":
                    mSubmitBindCellphoneAddress = infonode.GetAttribute("address");
                    Debug.Log("mSubmitBindCellphoneAddress:" + mSubmitBindCellphoneAddress);
                    break;

                case "ExpandPackageAddress":
                    mExpandPackageAddress = infonode.GetAttribute("address");
                    Debug.Log("mExpandPackageAddress:" + mExpandPackageAddress);
                    break;
                case "deviceActivation":
                    mDeviceActivation = infonode.GetAttribute("address");//设备激活
                    if (infonode.HasAttribute("Switch3"))
                    {
                        mDeviceActivationForSwitch3 = infonode.GetAttribute("Switch3");//设备激活
                    }
                    else
                    {
                        mDeviceActivationForSwitch3 = string.Empty;
                    }
                    Debug.Log("mDeviceActivation:" + mDeviceActivation + " mDeviceActivationForSwitch3:" + mDeviceActivationForSwitch3);
                    break;
            }
        }


#if UNITY_IPHONE && ! UNITY_EDITOR
        SdkManagerNew.Instance.CheckIdfa();
#endif
        mbNeedToUpdatePkg = false;
        mbIsOptionalUpdate = false;
        if (mMinVersion.IsNewerThan(SdkManagerNew.Instance.AppVersionPair))
        {
            mbNeedToUpdatePkg = true;
        }
        else if (mMaxVersion.IsNewerThan(SdkManagerNew.Instance.AppVersionPair))
        {
            mbIsOptionalUpdate = true;
        }

        if (mFinishCallback != null)
        {
            mFinishCallback(null);
        }
    }
    string mZhuZaiInfoMD5;
    public string mZhuZaiInfoAddress = string.Empty;
    public bool IsNoticeOutdated()
    {
        Debug.Log("IsNoticeOutdated");
        if (PlayerPrefs.HasKey(mNoticePersistentMD5Name))
        {
            Debug.Log("IsNoticeOutdated,local_MD5:" + PlayerPrefs.GetString(mNoticePersistentMD5Name) + " mNotificationInfoMD5:" + mNotificationInfoMD5);
            return PlayerPrefs.GetString(mNoticePersistentMD5Name) != mNotificationInfoMD5;
        }
        return true;
    }
    const string mNoticePersistentMD5Name = "gr5675434uydf783474uy547";
    public void HandleNoticeUpdated()
    {
        PlayerPrefs.SetString(mNoticePersistentMD5Name, mNotificationInfoMD5);
    }
    const string mResListPersistentMD5Name = "df6723h3478g78erw3t4wefq3";
    public bool IsResListOutdated()
    {
        if (PlayerPrefs.HasKey(mResListPersistentMD5Name))
        {
            return PlayerPrefs.GetString(mResListPersistentMD5Name) != mResListInfoMD5;
        }
        return true;
    }
    public void HandleResListUpdated()
    {
        PlayerPrefs.SetString(mResListPersistentMD5Name, mResListInfoMD5);
    }
}
