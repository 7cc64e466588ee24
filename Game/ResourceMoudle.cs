/*
 * Loads game assets synchronously or through queued coroutines. Each load searches an outside
 * asset bundle first, then an extension bundle, then the built-in Resources folder, and
 * instantiated prefabs are returned deactivated. Ordinary bundles are reference-counted in two
 * dictionaries: LoadAssetBundle adds a reference, ReleaseAssetBundle drops one, and a periodic
 * coroutine unloads bundles left at zero for longer than a memory-dependent keep-alive time. Scene
 * and music bundles skip the counting and sit in single static slots that each new load replaces.
 * Async requests become AsynLoadUnit entries that Update starts a few at a time, culls when
 * discardable and reports through a callback. One lazily created host GameObject runs those
 * coroutines, slowly destroys discarded objects and schedules Resources.UnloadUnusedAssets passes.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HayUtil;

/// <summary>
/// Most members are static and share state, but Update, StartCoroutine and the host for discarded
/// objects need the single component created by Instance.
/// </summary>
public class ResourceMoudle : MonoBehaviour
{
    /// <summary>
    /// Frame count stamped by LoadLevel just before LoadScene. Both unload routines leave the scene
    /// bundles alone until at least 5 frames have passed since it, so the scene load can still read
    /// from its bundle.
    /// </summary>
    static public int LoadLevelFramePoint = 0;

    /// <summary>
    /// Bundle loaded by PreLoadShaderLib and kept outside the reference counting; in this class it
    /// is assigned only there, where the previous one is unloaded first.
    /// </summary>
    private static AssetBundle ShaderLibAssetBundle = null;
    /// <summary>
    /// Current scene bundle, filled when LoadLevel calls the outside or extension loader with
    /// T_Scene. A new scene load unloads the previous one first, and the unload routines clear it
    /// once the 5-frame guard has passed.
    /// </summary>
    private static AssetBundle SceneMainAssetbundle = null;
    /// <summary>
    /// Scene dependency bundles, unloaded and cleared under the same 5-frame rule as
    /// SceneMainAssetbundle.
    /// </summary>
    private static List<AssetBundle> SceneDenpendAssetbundles = null;
    /// <summary>
    /// Single music bundle slot outside the reference counting; each music load unloads the
    /// previous bundle with Unload(false) before opening the next.
    /// </summary>
    private static AssetBundle MusicAssetBundle = null;



    /// <summary>
    /// Bookkeeping for one reference-counted bundle. RefCount is LoadAssetBundle calls minus
    /// ReleaseAssetBundle calls. LastTime stays float.MaxValue while the bundle is held and becomes
    /// the realtime at which the count fell to zero, which AutoUnloadAssetBundle measures the
    /// keep-alive time from.
    /// </summary>
    private class AssetBundleTracer
    {
        public AssetBundle Handler;
        public int RefCount;
        public string AssetBundleFullName = string.Empty;
        public float LastTime = float.MinValue;
    }
    // in memory assetbundle with standard full path for key
    private static Dictionary<string, AssetBundleTracer> InMemoryAssetBundleNameDict = new Dictionary<string, AssetBundleTracer>();
    /// <summary>
    /// Reverse index of the same tracers keyed by bundle handle, so ReleaseAssetBundle can find a
    /// tracer from a bare AssetBundle; entries are added and removed together with the name
    /// dictionary.
    /// </summary>
    private static Dictionary<AssetBundle, AssetBundleTracer> InMemoryAssetBundleHandlerDict = new Dictionary<AssetBundle, AssetBundleTracer>();
    /// <summary>
    /// Scratch list for the unload passes. Names are collected here and removed after the foreach,
    /// because removing from a Dictionary while enumerating it throws.
    /// </summary>
    private static List<string> NeedReleaseAssetBundleNameList = new List<string>();


    /// <summary>
    /// Singleton component and its host object, both created by Instance. DiscardGameObject
    /// reparents into Owner, and the static Run... entry points do nothing while Owner is null.
    /// </summary>
    private static ResourceMoudle _mInstance = null;
    private static GameObject Owner = null;


    /// <summary>
    /// Loads the prefab through LoadAsset and returns a new instance of it, deactivated by
    /// ProcessGameObject, so the caller must call SetActive(true) itself. Returns null if the
    /// prefab is not found. The prefab is not returned, and LoadAsset has already released its
    /// bundle references.
    /// </summary>
    public static GameObject LoadGameObject(string assetName, ResType resType)
    {
        GameObject returnObj = null;
        GameObject tempObj = null;

        returnObj = LoadAsset<GameObject>(assetName, resType);
        if (returnObj == null)
        {
            return null;
        }

        tempObj = (GameObject)GameObject.Instantiate(returnObj);
        returnObj = null;

        if (tempObj == null)
        {
            return null;
        }

        ProcessGameObject(tempObj);

        return tempObj;
    }



    /// <summary>
    /// Validates like AsynLoadAsset and queues an instantiating request. Returns
    /// ErrorAsynLoadUniqueID (333) on an empty name, a null callback or a type not allowed for
    /// async loading; on success the callback later receives the deactivated clone and the prefab.
    /// </summary>
    public static uint AsynLoadGameObject(string assetName, ResType resType, AsynLoadUnit.AsynCompleted completedEvent)
    {
        if (string.IsNullOrEmpty(assetName))
        {
            return ErrorAsynLoadUniqueID;
        }
        if (completedEvent == null)
        {
            return ErrorAsynLoadUniqueID;
        }
        if (!ResourceDefine.IsAsynLoadType(resType))
        {
            return ErrorAsynLoadUniqueID;
        }

        return AsynLoadAsset(assetName, resType, completedEvent, true);
    }



    /// <summary>
    /// Queues an async load and returns its ID at once; nothing loads until Update picks the unit
    /// up. The ID can be passed to CancleAsynLoad, and cancelled loads end without calling the
    /// callback. Generated IDs are always at least 1000, so they can never equal
    /// ErrorAsynLoadUniqueID.
    /// </summary>
    public static uint AsynLoadAsset(string assetName, ResType resType, AsynLoadUnit.AsynCompleted completedEvent, bool Instantiated = false)
    {
        if (string.IsNullOrEmpty(assetName))
        {
            return ErrorAsynLoadUniqueID;
        }
        if (completedEvent == null)
        {
            return ErrorAsynLoadUniqueID;
        }
        if (!ResourceDefine.IsAsynLoadType(resType))
        {
            return ErrorAsynLoadUniqueID;
        }


        // Instantiation is honored only for types whose ResourceDefine.AssetTypes entry is
        // TYPE_GameObject; for any other type the request quietly becomes a plain asset load.
        if (Instantiated)
        {
            AssetObjectType _assetObjectType = ResourceDefine.AssetTypes[(int)resType];
            if (_assetObjectType != AssetObjectType.TYPE_GameObject)
            {
                Instantiated = false;
            }
        }



        // Units come from the AsynLoadUnit pool and go back to it through AsynLoadUnit.Discard in
        // DelAsynLoadRequest. Each read of AsynLoadUniqueID consumes a new ID, so it is read once
        // here and Unit.AsynID is what gets returned.
        AsynLoadUnit Unit = AsynLoadUnit.GetInstance();
        Unit.AsynID = AsynLoadUniqueID;
        Unit.STATE = AsynLoadState.WAITING;
        Unit.Type = resType;
        Unit.AssetName = assetName;
        Unit.AsynEvent = completedEvent;
        Unit.InstantiateObject = Instantiated;
        AddAsynLoadRequest(Unit);

        return Unit.AsynID;
    }

    /// <summary>
    /// Thin typed wrappers over LoadAsset; unlike LoadGameObject they return the loaded asset
    /// itself, not a copy.
    /// </summary>
    public static Texture2D LoadTexture2D(string assetName, ResType resType)
    {
        return LoadAsset<Texture2D>(assetName, resType);
    }

    public static BlobStream LoadBlobStream(string assetName, ResType resType)
    {
        return LoadAsset<BlobStream>(assetName, resType);
    }

    public static AudioClip LoadAudioClip(string assetName, ResType resType)
    {
        return LoadAsset<AudioClip>(assetName, resType);
    }

    /// <summary>
    /// Synchronous load that tries three sources in order and stops at the first hit: the outside
    /// bundle, the extension bundle, then Resources.Load from the inner package. Returns null for
    /// an empty name, T_UnkownType, T_Scene (scenes go through LoadLevel), a failed local-resource
    /// check, or when no source yields an object of type T. Reference-counted bundles opened along
    /// the way are released before returning; the asset survives that, because bundles are later
    /// unloaded with Unload(false).
    /// </summary>
    public static T LoadAsset<T>(string assetName, ResType resType) where T : UnityEngine.Object
    {
        if (string.IsNullOrEmpty(assetName))
        {
            return null;
        }
        if (resType == ResType.T_UnkownType)
        {
            return null;
        }
        if (resType == ResType.T_Scene)
        {
            return null;
        }


        // Types that ResourceDefine marks as needing verification are rejected outright when
        // LocalValidResourceDescSerialization's check of the local file fails.
        if (ResourceDefine.IsNeedVerifyLocalResourcesType(resType))
        {
            if (!LocalValidResourceDescSerialization.VerifyLocalRes(assetName, resType))
            {
                return null;
            }
        }

        UnityEngine.Object returnObj = null;
        // Collects every ordinary bundle opened during this call so they can all be released at
        // the end; scene and music bundles go to their static slots instead and never land here.
        List<AssetBundle> managedBundles = new List<AssetBundle>();



        string OutsideAssetBundleFullPath = "*NOT Package Into AssetBundle*";
        string AssetStandardPathInOutsideAssetBundle = string.Empty;
        AssetBundle OutsideAssetBundle = null;
        if (ResourceModuleAux.VerifyAssetIsInOutsideAssetBundle(resType, assetName, false))
        {
            OutsideAssetBundle = LoadOutsideAssetBundle(assetName, resType, ref OutsideAssetBundleFullPath, ref managedBundles);
            if (OutsideAssetBundle != null)
            {
                // The asset is looked up by its path inside the bundle, which ResourceModuleAux
                // derives separately from the bundle file path.
                AssetStandardPathInOutsideAssetBundle = ResourceModuleAux.GetAssetStandardPathInOutsideAssetBundle(resType, assetName, false);
                returnObj = OutsideAssetBundle.LoadAsset<T>(AssetStandardPathInOutsideAssetBundle);
            }
        }


        string ExtensionAssetBundleFullPath = "*NOT Package Into AssetBundle*";
        string AssetStandardPathInExtensionAssetBundle = string.Empty;
        AssetBundle ExtensionAssetBundle = null;
        // Reached only when the outside bundle was absent, failed to open or did not contain the
        // asset at that path.
        if (returnObj == null)
        {
            if (ResourceModuleAux.VerifyAssetIsInExtensionAssetBundle(resType, assetName, false))
            {
                ExtensionAssetBundle = LoadExtensionAssetBundle(assetName, resType, ref ExtensionAssetBundleFullPath, ref managedBundles);
                if (ExtensionAssetBundle != null)
                {
                    AssetStandardPathInExtensionAssetBundle = ResourceModuleAux.GetAssetStandardPathInExtensionAssetBundle(resType, assetName, false);
                    returnObj = ExtensionAssetBundle.LoadAsset<T>(AssetStandardPathInExtensionAssetBundle);
                }
            }
        }


        string AssetStandardPathInInnerPackage = string.Empty;
        // Last resort is Resources.Load with the path from ResourceModuleAux; an empty path skips
        // it and the call returns null.
        if (returnObj == null)
        {
            if (ResourceModuleAux.VerifyAssetIsInInnerPackage(resType, assetName, false))
            {
                AssetStandardPathInInnerPackage = ResourceModuleAux.GetAssetStandardPathInInnerPackage(resType, assetName, false);
                if (!string.IsNullOrEmpty(AssetStandardPathInInnerPackage))
                {
                    returnObj = Resources.Load<T>(AssetStandardPathInInnerPackage);
                }
            }
        }




        // Drops this call's references, so once RefCount is back at zero the bundle becomes
        // eligible for AutoUnloadAssetBundle after the keep-alive time. For a music bundle
        // managedBundles is empty, so nothing is released and the bundle stays in
        // MusicAssetBundle.
        if ((managedBundles.Count > 0) || (OutsideAssetBundle != null))
        {
            DiscardManagedAssetBundle(assetName, resType, managedBundles);
            OutsideAssetBundle = null;
        }

        if (returnObj == null)
        {
            return null;
        }

        return returnObj as T;
    }

    /// <summary>
    /// Opens the scene bundle into SceneMainAssetbundle, trying the outside bundle first and the
    /// extension bundle if that fails, then loads the scene by name. LoadScene runs even when no
    /// bundle was found, in which case Unity resolves the name from the scenes in the build. The
    /// frame stamp keeps the unload routines from dropping the bundle during the next 5 frames.
    /// </summary>
    public static void LoadLevel(string levelname)
    {
        if (string.IsNullOrEmpty(levelname))
        {
            return;
        }

        string OutsideAssetBundleFullPath = "*NOT Package Into AssetBundle*";
        // Scene bundles are never added to this list, so it needs no release afterwards.
        List<AssetBundle> managedBundles = new List<AssetBundle>();



        AssetBundle OutsideAssetBundle = null;
        if (ResourceModuleAux.VerifyAssetIsInOutsideAssetBundle(ResType.T_Scene, levelname, false))
        {
            OutsideAssetBundle = LoadOutsideAssetBundle(levelname, ResType.T_Scene, ref OutsideAssetBundleFullPath, ref managedBundles);
        }



        if (OutsideAssetBundle == null)
        {
            string ExtenionAssetBundleFullPath = "*NOT Package Into AssetBundle*";
            if (ResourceModuleAux.VerifyAssetIsInExtensionAssetBundle(ResType.T_Scene, levelname, false))
            {
                OutsideAssetBundle = LoadExtensionAssetBundle(levelname, ResType.T_Scene, ref ExtenionAssetBundleFullPath, ref managedBundles);
            }
        }


        LoadLevelFramePoint = Time.frameCount;
        UnityEngine.SceneManagement.SceneManager.LoadScene(levelname);
    }


    static public void UnloadScene()
    {

    }


    /// <summary>
    /// Destroys only the root objects of the active scene that carry one of the listed
    /// scene-control components. Children are not checked on their own, but a matching root takes
    /// its whole hierarchy with it. Destroy is deferred to the end of the frame, so the objects are
    /// still present until then.
    /// </summary>
    static public void ManualDestroySceneGameObjects()
    {
        UnityEngine.SceneManagement.Scene scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
        GameObject[] baseRoots = scene.GetRootGameObjects();

        if (baseRoots == null)
        {
            return;
        }

        if (0 == baseRoots.Length)
        {
            return;
        }

        for (int i = 0; i < baseRoots.Length; ++i)
        {
            GameObject baseObj = baseRoots[i];
            if (baseObj == null)
            {
                continue;
            }

            if (baseObj.GetComponent<SceneMovieCameraController>() != null)
            {
                GameObject.Destroy(baseObj);
            }
            if (baseObj.GetComponent<SWS.WaypointManager>() != null)
            {
                GameObject.Destroy(baseObj);
            }
            if (baseObj.GetComponent<CameraControlParameterRoot>() != null)
            {
                GameObject.Destroy(baseObj);
            }
            if (baseObj.GetComponent<SceneRootAgent>() != null)
            {
                GameObject.Destroy(baseObj);
            }
            if (baseObj.GetComponent<SceneDynamicPrefabAgent>() != null)
            {
                GameObject.Destroy(baseObj);
            }
            if (baseObj.GetComponent<MainSceneLightQualityAgent>() != null)
            {
                GameObject.Destroy(baseObj);
            }
            if (baseObj.GetComponent<NavigationRootController>() != null)
            {
                GameObject.Destroy(baseObj);
            }
            if (baseObj.GetComponent<SceneBGMusicController>() != null)
            {
                GameObject.Destroy(baseObj);
            }
            if (baseObj.GetComponent<WayPointPathRoot>() != null)
            {
                GameObject.Destroy(baseObj);
            }
        }
    }



    private static AssetBundle LoadInternalAssetBundle(string assetName, ResType _resType, ref string InnerPackageAssetBundleFullPath, ref List<AssetBundle> managedBundles, bool isAsyn = false, uint asynID = 0)
    {
        return null;
    }

    /// <summary>
    /// Resolves the outside bundle path for the asset, writes it back through mainAssetBundleName,
    /// and opens the bundle. Scene and music bundles bypass reference counting: the previous bundle
    /// in the matching slot is unloaded first, even if the new load then fails, and the new one is
    /// stored in that slot. Other types go through the tracked cache and are appended to
    /// managedBundles, which the caller must pass to DiscardManagedAssetBundle. Returns null when
    /// the path is empty or the file does not load.
    /// </summary>
    private static AssetBundle LoadOutsideAssetBundle(string assetName, ResType _resType, ref string mainAssetBundleName, ref List<AssetBundle> managedBundles, bool isAsyn = false, uint asynID = 0)
    {
        // A null list is replaced through ref, so the caller sees and later releases the new list.
        if (managedBundles == null)
        {
            managedBundles = new List<AssetBundle>();
        }

        AssetBundle returnAssetBundle = null;


        mainAssetBundleName = ResourceModuleAux.GetOutsideAssetBundleFullPath(_resType, assetName, isAsyn, asynID);
        if (string.IsNullOrEmpty(mainAssetBundleName))
        {
            return null;
        }


        bool directAdd = true;
        switch (_resType)
        {
            case ResType.T_Scene:
                directAdd = false;
                if (SceneMainAssetbundle != null)
                {
                    // Unload(false) frees the bundle but keeps the objects already loaded from it,
                    // so a scene or clip in use is not torn out.
                    SceneMainAssetbundle.Unload(false);
                    SceneMainAssetbundle = null;
                }
                break;
            case ResType.T_Music:
                directAdd = false;
                if (MusicAssetBundle != null)
                {
                    MusicAssetBundle.Unload(false);
                    MusicAssetBundle = null;
                }
                break;
            default:
                directAdd = true;
                break;
        }

        // With directAdd false, LoadAssetBundle skips the cache, so every scene or music load
        // opens the file afresh.
        returnAssetBundle = LoadAssetBundle(mainAssetBundleName, directAdd);
        if (returnAssetBundle == null)
        {
            return null;
        }


        // The slot is set only after a successful load, so a failed scene or music load leaves it
        // null.
        switch (_resType)
        {
            case ResType.T_Scene:
                SceneMainAssetbundle = returnAssetBundle;
                break;
            case ResType.T_Music:
                MusicAssetBundle = returnAssetBundle;
                break;
            default:
                managedBundles.Add(returnAssetBundle);
                break;
        }

        return returnAssetBundle;
    }


    /// <summary>
    /// Same flow as LoadOutsideAssetBundle, except that the path comes from the extension bundle
    /// lookup. Scene and music bundles share the same two slots, so an extension load replaces an
    /// outside bundle of the same kind.
    /// </summary>
    private static AssetBundle LoadExtensionAssetBundle(string assetName, ResType _resType, ref string mainAssetBundleName, ref List<AssetBundle> managedBundles, bool isAsyn = false, uint asynID = 0)
    {
        if (managedBundles == null)
        {
            managedBundles = new List<AssetBundle>();
        }

        AssetBundle returnAssetBundle = null;

        mainAssetBundleName = ResourceModuleAux.GetExtensionAssetBundleFullPath(_resType, assetName, isAsyn, asynID);
        if (string.IsNullOrEmpty(mainAssetBundleName))
        {
            return null;
        }



        bool directAdd = true;
        switch (_resType)
        {
            case ResType.T_Scene:
                directAdd = false;
                if (SceneMainAssetbundle != null)
                {
                    SceneMainAssetbundle.Unload(false);
                    SceneMainAssetbundle = null;
                }
                break;
            case ResType.T_Music:
                directAdd = false;
                if (MusicAssetBundle != null)
                {
                    MusicAssetBundle.Unload(false);
                    MusicAssetBundle = null;
                }
                break;
            default:
                directAdd = true;
                break;
        }

        returnAssetBundle = LoadAssetBundle(mainAssetBundleName, directAdd);
        if (returnAssetBundle == null)
        {
            return null;
        }


        switch (_resType)
        {
            case ResType.T_Scene:
                SceneMainAssetbundle = returnAssetBundle;
                break;
            case ResType.T_Music:
                MusicAssetBundle = returnAssetBundle;
                break;
            default:
                managedBundles.Add(returnAssetBundle);
                break;
        }

        return returnAssetBundle;
    }


    /// <summary>
    /// Releases one reference per listed bundle and then clears the list, so a second call with the
    /// same list does nothing. The bundles are unloaded only later, by the timed or the forced
    /// unload pass.
    /// </summary>
    private static void DiscardManagedAssetBundle(string assetName, ResType _resType, List<AssetBundle> managedBundles, bool isAsyn = false, uint asynID = 0)
    {
        if (managedBundles == null)
        {
            return;
        }
        if (managedBundles.Count == 0)
        {
            return;
        }

        for (int i = 0; i < managedBundles.Count; i++)
        {
            ReleaseAssetBundle(managedBundles[i]);
        }

        managedBundles.Clear();
    }



    /// <summary>
    /// Seconds a zero-reference bundle is kept before AutoUnloadAssetBundle unloads it: 15 at LOW
    /// or an unknown memory level, 60 at MIDDLE, 300 at HIGH.
    /// </summary>
    static public float AssetBundleMaxKeepAliveTimeLenght
    {
        get
        {
            switch (RenderQualityManager.Memory)
            {
                case RenderQualityManager.MemeoryLevel.LOW:
                    return 15.0f;
                case RenderQualityManager.MemeoryLevel.MIDDLE:
                    return 60f;
                case RenderQualityManager.MemeoryLevel.HIGH:
                    return 300f;
                default:
                    return 15.0f;
            }
        }
    }

    /// <summary>
    /// Interval in seconds between AutoUnloadAssetBundle passes. Example at MIDDLE: a bundle
    /// released at t=100 s with a 60 s keep-alive is kept by a pass at t=150 (50 &lt;= 60) and
    /// unloaded by a pass at t=180 (80 &gt; 60), so the delay can run up to about 90 s.
    /// </summary>
    static public float AutoReleaseUnusedAssetBundleTimeLenght
    {
        get
        {
            switch (RenderQualityManager.Memory)
            {
                case RenderQualityManager.MemeoryLevel.LOW:
                    return 15.0f;
                case RenderQualityManager.MemeoryLevel.MIDDLE:
                    return 30f;
                case RenderQualityManager.MemeoryLevel.HIGH:
                    return 60f;
                default:
                    return 15.0f;
            }
        }
    }


    /// <summary>
    /// Seconds between Resources.UnloadUnusedAssets passes in the main-city coroutine: 600 at LOW
    /// or unknown, 1800 at MIDDLE, 2700 at HIGH.
    /// </summary>
    static public float AutoReleaseUnusedAssetTimeLenghtInMainCity
    {
        get
        {
            switch (RenderQualityManager.Memory)
            {
                case RenderQualityManager.MemeoryLevel.LOW:
                    return 600.0f;
                case RenderQualityManager.MemeoryLevel.MIDDLE:
                    return 1800.0f;
                case RenderQualityManager.MemeoryLevel.HIGH:
                    return 2700.0f;
                default:
                    return 600f;
            }
        }
    }









    /// <summary>
    /// Drops one reference to a tracked bundle; null and untracked bundles (scene, music, shader)
    /// are ignored. When the count reaches zero the current realtime is recorded, so the keep-alive
    /// time counts from that moment; the bundle itself stays loaded.
    /// </summary>
    public static void ReleaseAssetBundle(AssetBundle _bundle)
    {
        if (_bundle == null)
        {
            return;
        }


        if (InMemoryAssetBundleHandlerDict.ContainsKey(_bundle))
        {
            AssetBundleTracer AT = InMemoryAssetBundleHandlerDict[_bundle];

            AT.RefCount = AT.RefCount - 1;
            if (AT.RefCount == 0)
            {
                AT.LastTime = Time.realtimeSinceStartup;
            }
        }
    }

    /// <summary>
    /// Returns a bundle by full path. With _addToManagedDict, a cached bundle is reused and its
    /// count raised, or a newly loaded one gets a tracer with count 1; either way LastTime is
    /// pinned to float.MaxValue so the bundle cannot look expired while held. Without the flag the
    /// file is loaded and not tracked, so the caller owns the unload. Each tracked call must be
    /// paired with one ReleaseAssetBundle.
    /// </summary>
    public static AssetBundle LoadAssetBundle(string _bundleFullName, bool _addToManagedDict = true)
    {
        AssetBundle returnAssetBundle = null;

        if (_addToManagedDict)
        {
            if (InMemoryAssetBundleNameDict.ContainsKey(_bundleFullName))
            {
                AssetBundleTracer AT = InMemoryAssetBundleNameDict[_bundleFullName];
                returnAssetBundle = AT.Handler;
                AT.LastTime = float.MaxValue;
                AT.RefCount = AT.RefCount + 1;
                return returnAssetBundle;
            }
        }

        returnAssetBundle = AssetBundle.LoadFromFile(_bundleFullName);
        // A null load result is not cached, so the next call tries the file again.
        if (_addToManagedDict && (returnAssetBundle != null))
        {
            AssetBundleTracer AT = new AssetBundleTracer();
            AT.Handler = returnAssetBundle;
            AT.AssetBundleFullName = _bundleFullName;
            AT.LastTime = float.MaxValue;
            AT.RefCount = AT.RefCount + 1;
            InMemoryAssetBundleNameDict.Add(_bundleFullName, AT);
            InMemoryAssetBundleHandlerDict.Add(returnAssetBundle, AT);
        }

        return returnAssetBundle;
    }

    /// <summary>
    /// Same as AutoUnloadAssetBundle, but unloads every zero-reference bundle at once, however
    /// recently it was released; the low-memory handler calls it.
    /// </summary>
    private static void ForceUnloadAssetBundle()
    {
        if (Mathf.Abs(Time.frameCount - LoadLevelFramePoint) >= 5)
        {
            if (SceneMainAssetbundle != null)
            {
                SceneMainAssetbundle.Unload(false);
                SceneMainAssetbundle = null;
            }
            if (SceneDenpendAssetbundles != null)
            {
                if (SceneDenpendAssetbundles.Count > 0)
                {
                    for (int i = 0, count = SceneDenpendAssetbundles.Count; i < count; i++)
                    {
                        SceneDenpendAssetbundles[i].Unload(false);
                    }
                    SceneDenpendAssetbundles.Clear();
                }
            }
            SceneDenpendAssetbundles = null;
        }


        if (InMemoryAssetBundleNameDict.Count > 0)
        {
            NeedReleaseAssetBundleNameList.Clear();

            // Bundles with a positive count are kept; each zero-count bundle loses its handle
            // entry now and its name entry after the loop.
            foreach (KeyValuePair<string, AssetBundleTracer> item in InMemoryAssetBundleNameDict)
            {
                if (item.Value.RefCount > 0)
                {
                    continue;
                }


                InMemoryAssetBundleHandlerDict.Remove(item.Value.Handler);
                NeedReleaseAssetBundleNameList.Add(item.Key);
                if (item.Value.Handler != null)
                {
                    item.Value.Handler.Unload(false);
                }
                item.Value.Handler = null;
            }
        }

        if (NeedReleaseAssetBundleNameList.Count > 0)
        {
            for (int i = 0, count = NeedReleaseAssetBundleNameList.Count; i < count; i++)
            {
                InMemoryAssetBundleNameDict.Remove(NeedReleaseAssetBundleNameList[i]);
            }
        }
    }



    /// <summary>
    /// Periodic pass run by ReleaseUnusedAssetBundleProcess. After the guarded scene-bundle step, a
    /// tracked bundle is unloaded only when its count is zero or below and more than
    /// AssetBundleMaxKeepAliveTimeLenght seconds have passed since it reached zero.
    /// </summary>
    public static void AutoUnloadAssetBundle()
    {
        if (Mathf.Abs(Time.frameCount - LoadLevelFramePoint) >= 5)
        {
            if (SceneMainAssetbundle != null)
            {
                SceneMainAssetbundle.Unload(false);
                SceneMainAssetbundle = null;
            }
            if (SceneDenpendAssetbundles != null)
            {
                if (SceneDenpendAssetbundles.Count > 0)
                {
                    for (int i = 0, count = SceneDenpendAssetbundles.Count; i < count; i++)
                    {
                        SceneDenpendAssetbundles[i].Unload(false);
                    }
                    SceneDenpendAssetbundles.Clear();
                }
            }
            SceneDenpendAssetbundles = null;
        }

        if (InMemoryAssetBundleNameDict.Count > 0)
        {
            NeedReleaseAssetBundleNameList.Clear();

            foreach (KeyValuePair<string, AssetBundleTracer> item in InMemoryAssetBundleNameDict)
            {
                if (item.Value.RefCount > 0)
                {
                    continue;
                }

                // Example at HIGH: a bundle released at t=1000 s survives every pass until one
                // runs after t=1300 s.
                if ((Time.realtimeSinceStartup - item.Value.LastTime) <= AssetBundleMaxKeepAliveTimeLenght)
                {
                    continue;
                }


                InMemoryAssetBundleHandlerDict.Remove(item.Value.Handler);
                NeedReleaseAssetBundleNameList.Add(item.Key);

                if (item.Value.Handler != null)
                {
                    item.Value.Handler.Unload(false);
                }
                item.Value.Handler = null;
            }
        }


        if (NeedReleaseAssetBundleNameList.Count > 0)
        {
            for (int i = 0, count = NeedReleaseAssetBundleNameList.Count; i < count; i++)
            {
                InMemoryAssetBundleNameDict.Remove(NeedReleaseAssetBundleNameList[i]);
            }
        }
    }

    /// <summary>
    /// Every instance this class hands out passes through here. It is deactivated first, so the
    /// caller decides when it becomes active, and then ResOptimizeInterface.Optimize runs if the
    /// root has that component. Null is ignored.
    /// </summary>
    private static void ProcessGameObject(GameObject _gameobject)
    {
        if (_gameobject == null)
        {
            return;
        }

        if (_gameobject.activeSelf)
        {
            _gameobject.SetActive(false);
        }
        ResOptimizeInterface _option = _gameobject.GetComponent<ResOptimizeInterface>();
        if (_option != null)
        {
            _option.Optimize();
        }
    }

    private static void StartProcessSceneProcess(string _levelName)
    {
        ResourceMoudle.Instance.StartProcessScene(_levelName);
    }

    public static void OptimizeScene()
    {
    }

    /// <summary>
    /// Replaces the shader bundle. The old one is unloaded with Unload(false), and a new one is
    /// loaded only if the outside path is set and the file exists; otherwise the slot stays null.
    /// </summary>
    public static void PreLoadShaderLib()
    {
        if (ShaderLibAssetBundle != null)
        {
            ShaderLibAssetBundle.Unload(false);
            ShaderLibAssetBundle = null;
        }

        if (!string.IsNullOrEmpty(ResourceModuleAux.OutsideShaderLibAssetBundleFullPath))
        {
            if (File.Exists(ResourceModuleAux.OutsideShaderLibAssetBundleFullPath))
            {
                ShaderLibAssetBundle = AssetBundle.LoadFromFile(ResourceModuleAux.OutsideShaderLibAssetBundleFullPath);
            }
        }
    }

    /// <summary>
    /// Creates the host GameObject and the component on first access. The host is parented under
    /// cGameChiefDispatcher's MainRoot when that exists, and adding the component runs OnEnable,
    /// which starts the bundle unload loop. If the component is later destroyed, Unity's null
    /// comparison makes the next access build a new host.
    /// </summary>
    public static ResourceMoudle Instance
    {
        get
        {
            if (_mInstance == null)
            {
                Owner = new GameObject(@"ResourceModule");

                UnityLayerAndTags.ProcessLogicGameObjectSetting(Owner, @"ResourceModule");

                GameObject Container = cGameChiefDispatcher.Instance.MainRoot;
                if (Container != null)
                {
                    Owner.transform.parent = Container.transform;
                }

                _mInstance = Owner.AddComponent<ResourceMoudle>();

                // Forces the host and the component active so that Update and the coroutines run.
                if (!Owner.activeSelf)
                {
                    Owner.SetActive(true);
                }
                if (!_mInstance.enabled)
                {
                    _mInstance.enabled = true;
                }
            }

            return _mInstance;
        }
    }

    public void Init()
    {
    }

    /// <summary>
    /// Objects waiting for deferred destruction by DiscardGameObjectProcess, taken from the end of
    /// the list.
    /// </summary>
    static private List<GameObject> DiscardGameObjectList = new List<GameObject>();

    /// <summary>
    /// Retires an object without destroying it this frame. It is deactivated, marked
    /// DontDestroyOnLoad so a scene change does not take it early, moved under Owner if it had
    /// another parent, and queued. The reparenting reads Owner.transform, so Instance must already
    /// exist before an object that has a parent is passed in.
    /// </summary>
    public static void DiscardGameObject(GameObject _obj)
    {
        if (_obj == null)
        {
            return;
        }


        if (_obj.activeSelf)
        {
            _obj.SetActive(false);
        }

        GameObject.DontDestroyOnLoad(_obj);

        if ((_obj.transform.parent != null) && (_obj.transform.parent != Owner.transform))
        {
            _obj.transform.parent = Owner.transform;
        }

        DiscardGameObjectList.Add(_obj);
    }


    /// <summary>
    /// Frame divisor for DiscardGameObjectProcess, which destroys one queued object on each frame
    /// whose number is a multiple of it. LOW gives every second frame, and unknown levels give 30.
    /// MIDDLE and HIGH scale the frame limits, e.g. a limit of 30 at MIDDLE gives 30 * 60 * 5 =
    /// 9000 frames between destructions.
    /// </summary>
    static public int DiscardYieldTimeTicker
    {
        get
        {
            switch (RenderQualityManager.Memory)
            {
                case RenderQualityManager.MemeoryLevel.LOW:
                    return 2;
                case RenderQualityManager.MemeoryLevel.MIDDLE:
                    return RenderQualityManager.MiddleEnd_FrameLimit * 60 * 5;
                case RenderQualityManager.MemeoryLevel.HIGH:
                    return RenderQualityManager.HighEnd_FrameLimit * 60 * 10;
                default:
                    return 30;
            }
        }
    }

    static private int AsynLoadYieldTimeTicker
    {
        get 
        {
            switch (RenderQualityManager.Level)
            {
                case RenderQualityManager.RenderLevel.LOWEND:
                    return 30 + UnityEngine.Random.Range(0, 10);
                case RenderQualityManager.RenderLevel.MIDDLEEND:
                    return 15 + UnityEngine.Random.Range(0, 5);
                case RenderQualityManager.RenderLevel.HIGHEDN:
                    return 5 + UnityEngine.Random.Range(0, 5);
                default:
                    return 30 + UnityEngine.Random.Range(0, 10);
            }
        }
    }

    /// <summary>
    /// Frame divisor for TryStartAsynLoadMission: a new async load can start only on frames
    /// divisible by it, e.g. every 300th frame at LOWEND, which at 30 fps is one start every 10
    /// seconds.
    /// </summary>
    static public int AsynLoadYieldTimeTickerModValue
    {
        get
        {
            switch (RenderQualityManager.Level)
            {
                case RenderQualityManager.RenderLevel.LOWEND:
                    return 300;
                case RenderQualityManager.RenderLevel.MIDDLEEND:
                    return 150;
                case RenderQualityManager.RenderLevel.HIGHEDN:
                    return 60;
                default:
                    return 300;
            }
        }
    }

    /// <summary>
    /// Limit on running AsynLoadProcess coroutines, compared with ActivedAsynLoadMissionCount
    /// before each start: 1, 2 or 3 by render level, and 1 when the level is unknown.
    /// </summary>
    static public int AsynLoadProcessMaxCount
    {
        get
        {
            switch (RenderQualityManager.Level)
            {
                case RenderQualityManager.RenderLevel.LOWEND:
                    return 1;
                case RenderQualityManager.RenderLevel.MIDDLEEND:
                    return 2;
                case RenderQualityManager.RenderLevel.HIGHEDN:
                    return 3;
                default:
                    return 1;
            }
        }
    }

    /// <summary>
    /// Counter behind AsynLoadUniqueID; the first ID handed out is 1001.
    /// </summary>
    static private uint mAsynLoadObjectIDPool = 1000;

    /// <summary>
    /// Increments before returning and wraps: when the counter reaches uint.MaxValue it becomes
    /// 1000 instead, so IDs stay within 1000..uint.MaxValue-1. Every read consumes an ID.
    /// </summary>
    static private uint AsynLoadUniqueID
    {
        get
        {
            mAsynLoadObjectIDPool++;
            mAsynLoadObjectIDPool = (mAsynLoadObjectIDPool == uint.MaxValue) ? 1000 : mAsynLoadObjectIDPool;

            return mAsynLoadObjectIDPool;
        }
    }

    /// <summary>
    /// Returned instead of an ID when a request is rejected. It is below 1000, so no generated ID
    /// can match it.
    /// </summary>
    static public readonly uint ErrorAsynLoadUniqueID = 333;

    /// <summary>
    /// The same units indexed two ways: the dictionary for lookup by ID, and the list for
    /// first-in-first-out scanning. AddAsynLoadRequest and DelAsynLoadRequest keep the two in step.
    /// </summary>
    static private Dictionary<uint, AsynLoadUnit> mAsynLoadUnitDict = new Dictionary<uint, AsynLoadUnit>();
    static private List<AsynLoadUnit> mAsynLoadUnitList = new List<AsynLoadUnit>();

    /// <summary>
    /// Number of running AsynLoadProcess coroutines. TryStartAsynLoadMission raises it, and
    /// AsynLoadMissionIsEnd lowers it once when each coroutine exits.
    /// </summary>
    static private int ActivedAsynLoadMissionCount = 0;

    static private readonly uint WaitSceneLoadingTime = 2;


    /// <summary>
    /// Set while the main-city release coroutine runs, so StartReleaseUnusedAssetProcessInMainCity
    /// does not start a second one.
    /// </summary>
    static public bool ReleaseUnusedAssetProcessInMainCityFlag = false;

    /// <summary>
    /// Realtime of the last low-memory cleanup. It starts at float.MinValue, so the first warning
    /// always passes the throttle.
    /// </summary>
    static private float LowMemoryWarningUnloadUnusedAssetsTimeMark = float.MinValue;

    /// <summary>
    /// Guard for the battle-level release coroutine, with the same role as the main-city flag.
    /// </summary>
    static public bool ReleaseUnusedAssetProcessInBattleLevelFlag = false;
    static public bool ReleaseUnusedAssetProcessInBattleLevelActionIsExecuted = false;
    /// <summary>
    /// True while an unload started by one of the release coroutines is in progress; it is public
    /// so other code can read it.
    /// </summary>
    static public bool AutoReleaseUnusedAssetActionExec = true;



    /// <summary>
    /// While set, RunAsyncLoadViDBDatas returns without touching the queue.
    /// </summary>
    static private bool AsyncLoadViDBDatasIsProcess = false;

    /// <summary>
    /// Scratch list of IDs gathered by DiscardAsynLoadProcess, kept as a field so its storage is
    /// reused.
    /// </summary>
    static private List<uint> DiscardAsynUnits = new List<uint>();

    static public readonly string LevelLoadLogUploadBasicUrl = @"http://203.0.113.3:8082/game/crash?LevelLoadLog=";


    /// <summary>
    /// Cancels by ID. A waiting unit is marked CANCELED at once, and a running one is marked
    /// REQUESTCANCELED and left for its coroutine to end; finished units and unknown IDs are
    /// ignored. The unit stays in both queues until DiscardAsynLoadProcess finds it discardable.
    /// </summary>
    public static void CancleAsynLoad(uint _asynID)
    {
        if (mAsynLoadUnitDict.ContainsKey(_asynID))
        {
            AsynLoadUnit _unit = mAsynLoadUnitDict[_asynID];
            if (_unit.STATE == AsynLoadState.PROCESSING)
            {
                _unit.STATE = AsynLoadState.REQUESTCANCELED;
                return;
            }
            if (_unit.STATE == AsynLoadState.ISDONE)
            {
                return;
            }

            _unit.STATE = AsynLoadState.CANCELED;
        }
    }

#region AsynLoadProcess
    /// <summary>
    /// Coroutine that carries out one queued unit in the same three-source order as LoadAsset,
    /// using async requests and one-frame yields between steps. After each yield it checks
    /// _LoadUint.RequestCancel; if set, it releases bundle references, marks the unit CANCELED and
    /// ends without calling the callback. The callback receives (instance, asset, type, name, id):
    /// nulls on failure, (null, asset) for plain loads and (clone, prefab) for instantiated ones.
    /// Every exit path calls AsynLoadMissionIsEnd exactly once.
    /// </summary>
    private IEnumerator AsynLoadProcess(AsynLoadUnit _LoadUint)
    {
        if (_LoadUint != null)
        {
            _LoadUint.STATE = AsynLoadState.PROCESSING;

            UnityEngine.Object LoadedAssetObject = null;

            // A failed local check reports failure through the callback with both objects null.
            if (ResourceDefine.IsNeedVerifyLocalResourcesType(_LoadUint.Type))
            {
                if (!LocalValidResourceDescSerialization.VerifyLocalRes(_LoadUint.AssetName, _LoadUint.Type))
                {
                    if (_LoadUint.AsynEvent != null)
                    {
                        // Callback exceptions are logged and swallowed, so the unit is still
                        // marked done and the running count still drops.
                        try
                        {
                            _LoadUint.AsynEvent(null, null, _LoadUint.Type, _LoadUint.AssetName, _LoadUint.AsynID);
                        }
                        catch (Exception ex)
                        {
                            HayUtil.Debug.LogException(ex);
                        }
                    }
                    _LoadUint.STATE = AsynLoadState.ISDONE;
                    _LoadUint.AsynEvent = null;
                    AsynLoadMissionIsEnd();
                    yield break;
                }
            }


            string OutsideAssetBundleFullPath = "*NOT Package Into AssetBundle*";
            string AssetStandardPathInOutsideAssetBundle = string.Empty;
            List<AssetBundle> ManagedBundles = new List<AssetBundle>();
            AssetBundle OutsideAssetBundle = null;
            // Unlike LoadAsset, the bundle lookups here get isAsyn true and the unit's ID.
            if (ResourceModuleAux.VerifyAssetIsInOutsideAssetBundle(_LoadUint.Type, _LoadUint.AssetName, true, _LoadUint.AsynID))
            {
                if (_LoadUint.RequestCancel)
                {
                    if (ManagedBundles.Count > 0)
                    {
                        DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                    }
                    _LoadUint.STATE = AsynLoadState.CANCELED;
                    _LoadUint.AsynEvent = null;
                    LoadedAssetObject = null;
                    AsynLoadMissionIsEnd();
                    yield break;
                }
                OutsideAssetBundle = LoadOutsideAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ref OutsideAssetBundleFullPath, ref ManagedBundles, true, _LoadUint.AsynID);

                // Waits one frame, giving a cancel request a chance to arrive before the asset is
                // requested from the bundle.
                yield return 1;
                if (_LoadUint.RequestCancel)
                {
                    if ((ManagedBundles.Count > 0) || (OutsideAssetBundle != null))
                    {
                        DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                        OutsideAssetBundle = null;
                    }
                    _LoadUint.STATE = AsynLoadState.CANCELED;
                    _LoadUint.AsynEvent = null;
                    LoadedAssetObject = null;
                    AsynLoadMissionIsEnd();
                    yield break;
                }

                if (OutsideAssetBundle != null)
                {
                    AssetStandardPathInOutsideAssetBundle = ResourceModuleAux.GetAssetStandardPathInOutsideAssetBundle(_LoadUint.Type, _LoadUint.AssetName, true, _LoadUint.AsynID);

                    AssetBundleRequest _request = null;
                    // Only GameObject, AudioClip and Texture assets can be requested; any other
                    // AssetTypes entry leaves _request null, and the load fails through the
                    // callback.
                    AssetObjectType _assetObjectType = ResourceDefine.AssetTypes[(int)_LoadUint.Type];
                    switch (_assetObjectType)
                    {
                        case AssetObjectType.TYPE_GameObject:
                            _request = OutsideAssetBundle.LoadAssetAsync<GameObject>(AssetStandardPathInOutsideAssetBundle);
                            break;
                        case AssetObjectType.TYPE_AudioClip:
                            _request = OutsideAssetBundle.LoadAssetAsync<AudioClip>(AssetStandardPathInOutsideAssetBundle);
                            break;
                        case AssetObjectType.TYPE_Texture:
                            _request = OutsideAssetBundle.LoadAssetAsync<Texture>(AssetStandardPathInOutsideAssetBundle);
                            break;
                    }


                    if (_request == null)
                    {
                        if ((ManagedBundles.Count > 0) || (OutsideAssetBundle != null))
                        {
                            DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                            OutsideAssetBundle = null;
                        }
                        if (_LoadUint.AsynEvent != null)
                        {
                            try
                            {
                                _LoadUint.AsynEvent(null, null, _LoadUint.Type, _LoadUint.AssetName, _LoadUint.AsynID);
                            }
                            catch (Exception ex)
                            {
                                HayUtil.Debug.LogException(ex);
                            }
                        }
                        _LoadUint.STATE = AsynLoadState.ISDONE;
                        _LoadUint.AsynEvent = null;
                        LoadedAssetObject = null;
                        AsynLoadMissionIsEnd();
                        yield break;
                    }

                    // Waits for the bundle request to finish, possibly over several frames.
                    yield return _request;
                    if (_LoadUint.RequestCancel)
                    {
                        if ((ManagedBundles.Count > 0) || (OutsideAssetBundle != null))
                        {
                            DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                            OutsideAssetBundle = null;
                        }
                        _LoadUint.STATE = AsynLoadState.CANCELED;
                        _LoadUint.AsynEvent = null;
                        LoadedAssetObject = null;
                        _request = null;
                        AsynLoadMissionIsEnd();
                        yield break;
                    }

                    // A null asset here means the bundle lacked it, and the search goes on to the
                    // extension bundle.
                    LoadedAssetObject = _request.asset;
                }
            }


            string ExtensionAssetBundleFullPath = "*NOT Package Into AssetBundle*";
            string AssetStandardPathInExtensionAssetBundle = string.Empty;
            AssetBundle ExtensionAssetBundle = null;
            // The extension branch has the same shape as the outside branch above, and bundles
            // from both end up in ManagedBundles.
            if (LoadedAssetObject == null)
            {
                if (ResourceModuleAux.VerifyAssetIsInExtensionAssetBundle(_LoadUint.Type, _LoadUint.AssetName, true, _LoadUint.AsynID))
                {
                    if (_LoadUint.RequestCancel)
                    {
                        if (ManagedBundles.Count > 0)
                        {
                            DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                        }
                        _LoadUint.STATE = AsynLoadState.CANCELED;
                        _LoadUint.AsynEvent = null;
                        LoadedAssetObject = null;
                        AsynLoadMissionIsEnd();
                        yield break;
                    }
                    ExtensionAssetBundle = LoadExtensionAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ref ExtensionAssetBundleFullPath, ref ManagedBundles, true, _LoadUint.AsynID);

                    yield return 1;
                    if (_LoadUint.RequestCancel)
                    {
                        if ((ManagedBundles.Count > 0) || (ExtensionAssetBundle != null))
                        {
                            DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                            ExtensionAssetBundle = null;
                        }
                        _LoadUint.STATE = AsynLoadState.CANCELED;
                        _LoadUint.AsynEvent = null;
                        LoadedAssetObject = null;
                        AsynLoadMissionIsEnd();
                        yield break;
                    }

                    if (ExtensionAssetBundle != null)
                    {
                        AssetStandardPathInExtensionAssetBundle = ResourceModuleAux.GetAssetStandardPathInExtensionAssetBundle(_LoadUint.Type, _LoadUint.AssetName, true, _LoadUint.AsynID);

                        AssetBundleRequest _request = null;
                        AssetObjectType _assetObjectType = ResourceDefine.AssetTypes[(int)_LoadUint.Type];
                        switch (_assetObjectType)
                        {
                            case AssetObjectType.TYPE_GameObject:
                                _request = ExtensionAssetBundle.LoadAssetAsync<GameObject>(AssetStandardPathInExtensionAssetBundle);
                                break;
                            case AssetObjectType.TYPE_AudioClip:
                                _request = ExtensionAssetBundle.LoadAssetAsync<AudioClip>(AssetStandardPathInExtensionAssetBundle);
                                break;
                            case AssetObjectType.TYPE_Texture:
                                _request = ExtensionAssetBundle.LoadAssetAsync<Texture>(AssetStandardPathInExtensionAssetBundle);
                                break;
                        }


                        if (_request == null)
                        {
                            if ((ManagedBundles.Count > 0) || (ExtensionAssetBundle != null))
                            {
                                DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                                ExtensionAssetBundle = null;
                            }
                            if (_LoadUint.AsynEvent != null)
                            {
                                try
                                {
                                    _LoadUint.AsynEvent(null, null, _LoadUint.Type, _LoadUint.AssetName, _LoadUint.AsynID);
                                }
                                catch (Exception ex)
                                {
                                    HayUtil.Debug.LogException(ex);
                                }
                            }
                            _LoadUint.STATE = AsynLoadState.ISDONE;
                            _LoadUint.AsynEvent = null;
                            LoadedAssetObject = null;
                            AsynLoadMissionIsEnd();
                            yield break;
                        }

                        yield return _request;
                        if (_LoadUint.RequestCancel)
                        {
                            if ((ManagedBundles.Count > 0) || (ExtensionAssetBundle != null))
                            {
                                DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                                ExtensionAssetBundle = null;
                            }
                            _LoadUint.STATE = AsynLoadState.CANCELED;
                            _LoadUint.AsynEvent = null;
                            LoadedAssetObject = null;
                            _request = null;
                            AsynLoadMissionIsEnd();
                            yield break;
                        }

                        LoadedAssetObject = _request.asset;
                    }
                }
            }


            string AssetStandardPathInInnerPackage = string.Empty;
            if (LoadedAssetObject == null)
            {
                if (ResourceModuleAux.VerifyAssetIsInInnerPackage(_LoadUint.Type, _LoadUint.AssetName, true, _LoadUint.AsynID))
                {
                    AssetStandardPathInInnerPackage = ResourceModuleAux.GetAssetStandardPathInInnerPackage(_LoadUint.Type, _LoadUint.AssetName, true, _LoadUint.AsynID);
                    if (!string.IsNullOrEmpty(AssetStandardPathInInnerPackage))
                    {
                        // Resources.LoadAsync from the inner package, again limited to the three
                        // supported asset types.
                        ResourceRequest _request = null;
                        AssetObjectType _assetObjectType = ResourceDefine.AssetTypes[(int)_LoadUint.Type];

                        switch (_assetObjectType)
                        {
                            case AssetObjectType.TYPE_GameObject:
                                _request = Resources.LoadAsync<GameObject>(AssetStandardPathInInnerPackage);
                                break;
                            case AssetObjectType.TYPE_AudioClip:
                                _request = Resources.LoadAsync<AudioClip>(AssetStandardPathInInnerPackage);
                                break;
                            case AssetObjectType.TYPE_Texture:
                                _request = Resources.LoadAsync<Texture>(AssetStandardPathInInnerPackage);
                                break;
                        }

                        if (_request == null)
                        {
                            if ((ManagedBundles.Count > 0) || (OutsideAssetBundle != null))
                            {
                                DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                                OutsideAssetBundle = null;
                            }
                            if (_LoadUint.AsynEvent != null)
                            {
                                try
                                {
                                    _LoadUint.AsynEvent(null, null, _LoadUint.Type, _LoadUint.AssetName, _LoadUint.AsynID);
                                }
                                catch (Exception ex)
                                {
                                    HayUtil.Debug.LogException(ex);
                                }
                            }
                            _LoadUint.STATE = AsynLoadState.ISDONE;
                            _LoadUint.AsynEvent = null;
                            LoadedAssetObject = null;
                            _request = null;
                            AsynLoadMissionIsEnd();
                            yield break;
                        }

                        yield return _request;
                        if (_LoadUint.RequestCancel)
                        {
                            if ((ManagedBundles.Count > 0) || (OutsideAssetBundle != null))
                            {
                                DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                                OutsideAssetBundle = null;
                            }
                            _LoadUint.STATE = AsynLoadState.CANCELED;
                            _LoadUint.AsynEvent = null;
                            LoadedAssetObject = null;
                            _request = null;
                            AsynLoadMissionIsEnd();
                            yield break;
                        }

                        LoadedAssetObject = _request.asset;
                    }
                }
            }


            // All bundle references are released once the asset object is in hand; the asset stays
            // usable afterwards.
            if ((ManagedBundles.Count > 0) || (OutsideAssetBundle != null))
            {
                DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                OutsideAssetBundle = null;
            }

            // No source produced the asset, so failure is reported with both objects null.
            if (LoadedAssetObject == null)
            {
                if (_LoadUint.AsynEvent != null)
                {
                    try
                    {
                        _LoadUint.AsynEvent(null, null, _LoadUint.Type, _LoadUint.AssetName, _LoadUint.AsynID);
                    }
                    catch (Exception ex)
                    {
                        HayUtil.Debug.LogException(ex);
                    }
                }
                _LoadUint.STATE = AsynLoadState.ISDONE;
                _LoadUint.AsynEvent = null;
                LoadedAssetObject = null;
                AsynLoadMissionIsEnd();
                yield break;
            }

            // Plain loads hand back the asset itself, with no clone.
            if (_LoadUint.InstantiateObject == false)
            {
                if (_LoadUint.AsynEvent != null)
                {
                    try
                    {
                        _LoadUint.AsynEvent(null, LoadedAssetObject, _LoadUint.Type, _LoadUint.AssetName, _LoadUint.AsynID);
                    }
                    catch (Exception ex)
                    {
                        HayUtil.Debug.LogException(ex);
                    }
                }
                _LoadUint.STATE = AsynLoadState.ISDONE;
                _LoadUint.AsynEvent = null;
                LoadedAssetObject = null;
                AsynLoadMissionIsEnd();
                yield break;
            }
            else if (!(LoadedAssetObject is GameObject))
            {
                // An instantiating request whose asset turned out not to be a GameObject is
                // returned as a plain asset instead of failing.
                if (_LoadUint.AsynEvent != null)
                {
                    try
                    {
                        _LoadUint.AsynEvent(null, LoadedAssetObject, _LoadUint.Type, _LoadUint.AssetName, _LoadUint.AsynID);
                    }
                    catch (Exception ex)
                    {
                        HayUtil.Debug.LogException(ex);
                    }
                }
                _LoadUint.STATE = AsynLoadState.ISDONE;
                _LoadUint.AsynEvent = null;
                LoadedAssetObject = null;
                AsynLoadMissionIsEnd();
                yield break;
            }

            // Instantiation is one frame after the load, and processing one frame after
            // instantiation, with a cancel check at each step.
            yield return 1;
            if (_LoadUint.RequestCancel)
            {
                _LoadUint.STATE = AsynLoadState.CANCELED;
                _LoadUint.AsynEvent = null;
                LoadedAssetObject = null;
                AsynLoadMissionIsEnd();
                yield break;
            }

            GameObject InstantiateObj = GameObject.Instantiate(LoadedAssetObject) as GameObject;

            yield return 1;
            if (_LoadUint.RequestCancel)
            {
                _LoadUint.STATE = AsynLoadState.CANCELED;
                _LoadUint.AsynEvent = null;
                // A clone made before the cancellation is handed to DiscardGameObject instead of
                // being destroyed on the spot.
                DiscardGameObject(InstantiateObj);
                LoadedAssetObject = null;
                InstantiateObj = null;
                AsynLoadMissionIsEnd();
                yield break;
            }

            // The clone is deactivated and optimized before the caller sees it.
            ProcessGameObject(InstantiateObj);

            if (_LoadUint.AsynEvent != null)
            {
                try
                {
                    _LoadUint.AsynEvent(InstantiateObj, LoadedAssetObject, _LoadUint.Type, _LoadUint.AssetName, _LoadUint.AsynID);
                }
                catch (Exception ex)
                {
                    HayUtil.Debug.LogException(ex);
                }
            }
            else
            {
                // With no callback to take ownership, the clone is queued for destruction.
                DiscardGameObject(InstantiateObj);
            }
            _LoadUint.STATE = AsynLoadState.ISDONE;
            _LoadUint.AsynEvent = null;
            LoadedAssetObject = null;
            InstantiateObj = null;
        }


        // Reached after a successful callback and also when the unit is null; this is the single
        // end-of-mission call for those paths.
        _LoadUint = null;
        AsynLoadMissionIsEnd();
    }


    /// <summary>
    /// Called every frame from Update, but it acts only on frames that are multiples of
    /// AsynLoadYieldTimeTickerModValue. It takes the first waiting unit in queue order and starts
    /// its coroutine unless the active count is above AsynLoadProcessMaxCount, so at most one load
    /// starts per qualifying frame.
    /// </summary>
    private void TryStartAsynLoadMission()
    {
        if ((Time.frameCount % AsynLoadYieldTimeTickerModValue) == 0)
        {
            AsynLoadUnit _unit = GetWaitingAsynLoad();
            if (_unit == null)
            {
                return;
            }

            if (ActivedAsynLoadMissionCount > AsynLoadProcessMaxCount)
            {
                return;
            }

            _unit.STATE = AsynLoadState.PROCESSING;
            ActivedAsynLoadMissionCount++;
            StartCoroutine(AsynLoadProcess(_unit));
        }
    }

    /// <summary>
    /// Lowers the running count, clamped so that it never goes below zero.
    /// </summary>
    static private void AsynLoadMissionIsEnd()
    {
        ActivedAsynLoadMissionCount--;
        ActivedAsynLoadMissionCount = Mathf.Clamp(ActivedAsynLoadMissionCount, 0, int.MaxValue);
    }

    /// <summary>
    /// Each OnEnable starts a new copy of the endless bundle unload loop.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(ReleaseUnusedAssetBundleProcess());
    }

    /// <summary>
    /// Order within each frame: possibly start a load, cull finished or cancelled units, then
    /// possibly destroy one discarded object.
    /// </summary>
    void Update()
    {
        TryStartAsynLoadMission();
        DiscardAsynLoadProcess();
        DiscardGameObjectProcess();
    }
#endregion

    void StartProcessScene(string _levelName)
    {
    }

    /// <summary>
    /// Static entry that forwards to the component on Owner; it does nothing until Instance has
    /// created that component.
    /// </summary>
    static public void RunReleaseUnusedAssetProcessInMainCity()
    {
        if (Owner != null)
        {
            ResourceMoudle RM = Owner.GetComponent<ResourceMoudle>();
            if (RM != null)
            {
                RM.StartReleaseUnusedAssetProcessInMainCity();
            }
        }
    }

    /// <summary>
    /// Starts the coroutine only when it is not already running.
    /// </summary>
    public void StartReleaseUnusedAssetProcessInMainCity()
    {
        if (!ReleaseUnusedAssetProcessInMainCityFlag)
        {
            StartCoroutine(ReleaseUnusedAssetProcessInMainCity());
        }

        ReleaseUnusedAssetProcessInMainCityFlag = true;
    }

    /// <summary>
    /// Main-city memory loop: one unload right away, a 30 s pause, and 2 s polls while any
    /// main-city loading or entering state lasts. It then repeats an unload every
    /// AutoReleaseUnusedAssetTimeLenghtInMainCity seconds for as long as the game stays in the
    /// main-city or title states. A pass skips its unload when the manual character exists and is
    /// not idle, is active and is not hidden. The flag is cleared on exit so that a later call can
    /// restart the loop.
    /// </summary>
    IEnumerator ReleaseUnusedAssetProcessInMainCity()
    {
        ReleaseUnusedAssetProcessInMainCityFlag = true;

        // An int yield waits one frame, not five.
        yield return 5;
        AutoReleaseUnusedAssetActionExec = true;
        AsyncOperation _async = Resources.UnloadUnusedAssets();
        yield return _async;
        AutoReleaseUnusedAssetActionExec = false;

        yield return new WaitForSeconds(30f);


        while ((cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.MAINCITYLOADINGSTATE) || 
            (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.MAINCITYLOADINGENTER) ||
            (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.MAINCITYLOADINGEXIT) ||
            (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.MAINCITYENTER))
        {
            yield return new WaitForSeconds(2f);
        }



        // The interval is read on every wait, so a change of memory level applies from the next
        // wait on.
        yield return new WaitForSeconds(AutoReleaseUnusedAssetTimeLenghtInMainCity);

        while ((cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.MAINCITYSTATE) ||
            (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.MAINTILTESTATE) || 
            (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.MAINTILTEENTER))
        {
            if (cCharacterManager.Manual != null)
            {
                if (cCharacterManager.Manual.IDLE || !cCharacterManager.Manual.IsActived || cCharacterManager.Manual.IsHidenState)
                {
                    AutoReleaseUnusedAssetActionExec = true;
                    _async = Resources.UnloadUnusedAssets();
                    // Raises this unload above other queued async operations.
                    _async.priority = 1;
                    yield return _async;
                    AutoReleaseUnusedAssetActionExec = false;
                }
            }
            else
            {
                AutoReleaseUnusedAssetActionExec = true;
                _async = Resources.UnloadUnusedAssets();
                yield return _async;
                AutoReleaseUnusedAssetActionExec = false;
            }
            yield return new WaitForSeconds(AutoReleaseUnusedAssetTimeLenghtInMainCity);
        }

        ReleaseUnusedAssetProcessInMainCityFlag = false;
    }


    /// <summary>
    /// Low-memory handler, active only in challenge or main-city mode. It is throttled by an
    /// interval of the ConstValue setting divided by 100, clamped to 10..900 seconds; a value of
    /// 6000, for example, gives 60 s. It empties pools and caches, optionally runs a full GC,
    /// starts Resources.UnloadUnusedAssets without waiting for it, and force-unloads every
    /// zero-reference bundle.
    /// </summary>
    static public void ReciveLowMemoryWarningAlert()
    {
        if (cGameChiefDispatcher.IsChallengeMode || cGameChiefDispatcher.IsMainCityMode)
        {
            if ((Time.realtimeSinceStartup - LowMemoryWarningUnloadUnusedAssetsTimeMark) >= Mathf.Clamp((float)ConstValue.LowMemoryWarningUnloadUnusedAssetsTimeLenght.Value / 100f, 10f, 900f))
            {
                HayUtil.Debug.LogError(@"*[ Exec Free Memory Action With  LowMemoryWarning Event]*");

                UICommonAtlasModule.ForceReleaseUnusedUICommonAtlas();
                UIDrawCall.ReleaseInactive();
                RemoteSlavePlayerManager.CleanAllDiscardCharacterController();
                DummyGameObjectPoolManager.Instance.ClearAllPool();
                AsynGameObjectPoolManager.Instance.ClearAllPool();
                AudioClipManager.Instance.ReleaseEffectSound();
                if (ConstValue.LowMemoryWarningExecGCAction.Value)
                {
                    System.GC.Collect();
                }
                Resources.UnloadUnusedAssets();
                ForceUnloadAssetBundle();
                // The time is stamped after the cleanup, and later warnings are ignored until the
                // interval has passed.
                LowMemoryWarningUnloadUnusedAssetsTimeMark = Time.realtimeSinceStartup;
            }
        }
    }

    /// <summary>
    /// Static entry for the battle-level release, forwarding to the component on Owner like the
    /// main-city version.
    /// </summary>
    static public void RunReleaseUnusedAssetProcessInBattleLevel()
    {
        if (Owner != null)
        {
            ResourceMoudle RM = Owner.GetComponent<ResourceMoudle>();
            if (RM != null)
            {
                RM.StartReleaseUnusedAssetProcessInBattleLevel();
            }
        }
    }

    public void StartReleaseUnusedAssetProcessInBattleLevel()
    {
        if (!ReleaseUnusedAssetProcessInBattleLevelFlag)
        {
            StartCoroutine(ReleaseUnusedAssetProcessInBattleLevel());
        }

        ReleaseUnusedAssetProcessInBattleLevelFlag = true;
    }

    /// <summary>
    /// A single Resources.UnloadUnusedAssets pass, holding the guard flag until it completes.
    /// </summary>
    IEnumerator ReleaseUnusedAssetProcessInBattleLevel()
    {
        ReleaseUnusedAssetProcessInBattleLevelFlag = true;

        AutoReleaseUnusedAssetActionExec = true;
        AsyncOperation _async = Resources.UnloadUnusedAssets();
        yield return _async;
        AutoReleaseUnusedAssetActionExec = false;

        ReleaseUnusedAssetProcessInBattleLevelFlag = false;
    }

    /// <summary>
    /// Endless loop that waits AutoReleaseUnusedAssetBundleTimeLenght seconds, re-read on each
    /// pass, then runs AutoUnloadAssetBundle.
    /// </summary>
    IEnumerator ReleaseUnusedAssetBundleProcess()
    {
        while (true)
        {
            yield return new WaitForSeconds(AutoReleaseUnusedAssetBundleTimeLenght);

            AutoUnloadAssetBundle();
        }
    }


    /// <summary>
    /// Returns at once while the flag is set; otherwise it empties the pending ViDB queue.
    /// </summary>
    static public void RunAsyncLoadViDBDatas()
    {
        if (AsyncLoadViDBDatasIsProcess)
        {
            return;
        }
        GameDataManager.ViDBAsyncUnitArray.Clear();
    }

    public void StartAsyncLoadViDBDatas()
    {
    }

    /// <summary>
    /// Drains GameDataManager.ViDBAsyncUnitArray from the front in batches: wait 1 s, load up to
    /// ViDBLoadDataMaxCountPerLoop units (clamped to 1..99), then wait again. Only units whose
    /// DBQueryState is false call DBLoadData and use up the batch; the others are dropped without
    /// cost. The loop stops and clears the queue once challenge or main-city mode is active,
    /// checked after each unit.
    /// </summary>
    IEnumerator AsyncLoadViDBDatas()
    {


        int _PerCount = 0;
        while (GameDataManager.ViDBAsyncUnitArray.Count > 0)
        {
            // _PerCount starts at 0, so the first unit also waits 1 s.
            if (_PerCount <= 0)
            {
                yield return new WaitForSeconds(1f);
                _PerCount = Mathf.Clamp(ConstValue.ViDBLoadDataMaxCountPerLoop.Value, 1, 99);
            }
            ViDBAsyncUnit _unit = GameDataManager.ViDBAsyncUnitArray[0];
            // RemoveAt(0) shifts the remaining units, so they are taken in arrival order.
            GameDataManager.ViDBAsyncUnitArray.RemoveAt(0);

            if (!_unit.DBQueryState())
            {
                _unit.DBLoadData();
                _PerCount--;
            }

            if (cGameChiefDispatcher.IsChallengeMode || cGameChiefDispatcher.IsMainCityMode)
            {
                GameDataManager.ViDBAsyncUnitArray.Clear();
                break;
            }
        }
    }

    /// <summary>
    /// Destroys the newest queued object on each frame whose number is a multiple of
    /// DiscardYieldTimeTicker, with a random 0.1 to 1 s delay to spread the cost. Entries already
    /// destroyed elsewhere are simply dropped.
    /// </summary>
    private void DiscardGameObjectProcess()
    {
        if ((Time.frameCount % DiscardYieldTimeTicker) == 0)
        {
            if (DiscardGameObjectList.Count > 0)
            {
                GameObject _obj = DiscardGameObjectList[DiscardGameObjectList.Count - 1];
                if (_obj != null)
                {
                    GameObject.Destroy(_obj, UnityEngine.Random.Range(0.1f, 1f));
                }
                DiscardGameObjectList.RemoveAt(DiscardGameObjectList.Count - 1);
            }
        }
    }

    /// <summary>
    /// Linear scan for the first unit reporting IsWaiting, which keeps loads first-in-first-out;
    /// returns null when none are waiting.
    /// </summary>
    private static AsynLoadUnit GetWaitingAsynLoad()
    {
        if (mAsynLoadUnitList.Count == 0)
        {
            return null;
        }

        AsynLoadUnit _result = null;

        for (int i = 0, count = mAsynLoadUnitList.Count; i < count; i++)
        {
            if (mAsynLoadUnitList[i].IsWaiting)
            {
                _result = mAsynLoadUnitList[i];
                break;
            }
        }

        return _result;
    }

    /// <summary>
    /// Removes a unit by ID and returns it to the pool. A unit that is still processing is only
    /// flagged REQUESTCANCELED, so its running coroutine ends itself.
    /// </summary>
    private static void DelAsynLoadRequest(uint _asynID)
    {
        if (mAsynLoadUnitDict.ContainsKey(_asynID))
        {
            AsynLoadUnit _unit = mAsynLoadUnitDict[_asynID];
            if (_unit.IsProcessing)
            {
                _unit.STATE = AsynLoadState.REQUESTCANCELED;
            }
            else
            {
                mAsynLoadUnitDict.Remove(_asynID);
                if (mAsynLoadUnitList.Contains(_unit))
                {
                    mAsynLoadUnitList.Remove(_unit);
                }
                AsynLoadUnit.Discard(_unit);
            }
        }
    }

    /// <summary>
    /// Registers a unit in both the dictionary and the list; a null unit or an ID already present
    /// is ignored, and the unit is not queued.
    /// </summary>
    private static void AddAsynLoadRequest(AsynLoadUnit _loadUint)
    {
        if (_loadUint == null)
        {
            return;
        }
        if (mAsynLoadUnitDict.ContainsKey(_loadUint.AsynID))
        {
            return;
        }

        mAsynLoadUnitDict.Add(_loadUint.AsynID, _loadUint);
        mAsynLoadUnitList.Add(_loadUint);
    }


    /// <summary>
    /// Every fifth frame, collects the IDs of units reporting CanDiscard and deletes them after the
    /// scan. Deleting during the scan would shift indexes under the loop, because
    /// DelAsynLoadRequest removes from mAsynLoadUnitList.
    /// </summary>
    private void DiscardAsynLoadProcess()
    {
        if ((Time.frameCount % 5) == 0)
        {
            if (mAsynLoadUnitList.Count == 0)
            {
                return;
            }
            if (DiscardAsynUnits.Count > 0)
            {
                DiscardAsynUnits.Clear();
            }

            for (int i = 0, count = mAsynLoadUnitList.Count; i < count; i++)
            {
                if (mAsynLoadUnitList[i].CanDiscard)
                {
                    DiscardAsynUnits.Add(mAsynLoadUnitList[i].AsynID);
                }
            }

            if (DiscardAsynUnits.Count > 0)
            {
                for (int i = 0, count = DiscardAsynUnits.Count; i < count; i++)
                {
                    DelAsynLoadRequest(DiscardAsynUnits[i]);
                }
                DiscardAsynUnits.Clear();
            }
        }
    }


    /// <summary>
    /// Conditional methods: unless the symbol is defined where they are called, these calls and the
    /// evaluation of their arguments are dropped.
    /// </summary>
    [System.Diagnostics.Conditional("_ENABLESCENELEVELPRELOADPROCESSTRACE_")]
    static public void BeginLevelEnterProcess(string _title)
    {
        
    }

    [System.Diagnostics.Conditional("_ENABLESCENELEVELPRELOADPROCESSTRACE_")]
    static public void EndLevelEnterProcess()
    {
        
    }

    [System.Diagnostics.Conditional("_ENABLESCENELEVELPRELOADPROCESSTRACE_")]
    static public void BeginAction(string _action)
    {
        
    }

    [System.Diagnostics.Conditional("_ENABLESCENELEVELPRELOADPROCESSTRACE_")]
    static public void EndAction(LoadActionType _action = LoadActionType.Other, string _actionInfo = null)
    {
        
    }

    /// <summary>
    /// Action kinds passed to EndAction.
    /// </summary>
    public enum LoadActionType
    {
        DestroySceneObjects = 0,
        CleanPool = 1,
        GC = 2,
        CleanAsset = 3,
        UnoadScene = 4,
        EnterEmptyScene = 5,
        LoadEntity = 6,
        LoadSkill = 7,
        LoadBuff = 8,
        LoadNormalEffect = 9,
        LoadAttackEffect = 10,
        LoadDummyNPC = 11,
        LoadDummyEffect = 12,
        LoadDropItem = 13,
        LoadSound = 14,
        LoadWnd = 15,
        LoadRoleBar = 16,
        LoadBattleHUD = 17,
        LoadScene = 18,
        LoadLevelController = 19,
        LevelStartEvent = 20,
        LevelReadyRun = 21,
        Other = 22,
        YeildTime = 23,
        Max = 24,
    }
}
