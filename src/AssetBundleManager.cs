using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

/// <summary>
/// AssetBundle 관리 Manager Task.
/// </summary>
public static class AssetBundleManager
{

    /// <summary>
    /// WWW 클래스.
    /// </summary>
    private static WWW www;

    /// <summary>
    /// Down load 완료 여부. 
    /// </summary>
    private static bool sbDone = false;

    /// <summary>
    /// 네트웍 자체가 불량인 경우 체크!!
    /// </summary>
    public static bool networkDownFail = false;
	
	/// <summary>
	/// 로드된 bundle 정보 저장.
	/// </summary>
    private static Dictionary<string, AssetBundle> dictAssetBundle;

    /// <summary>
    /// Bundles opened by LoadUncompressedAssetBundleData_MainAsset, keyed by the file name of the
    /// resolved URL. They are emptied by UnLoadUncompressedAssetBundleData, which UnloadAll also
    /// calls.
    /// </summary>
    private static Dictionary<string, AssetBundle> dictUncopressedAssetBundle;

    /// <summary>
    /// Bundles opened by LoadAssetBundleDataNew and LoadAssetBundleDataNew2 when bUnload is false,
    /// keyed by file name. UnLoadInGameUsingBundle releases them all, and UnloadBundleNew releases
    /// them one key at a time.
    /// </summary>
    private static Dictionary<string, AssetBundle> dictPlayerAssetBundle;


    /// <summary>
    /// Instantiated copies made by LoadAssetBundleDataNew2, keyed by the URL's file name. A second
    /// call with the same URL returns the same object whatever FileName it passes.
    /// UnLoaddictAssetBundleObject destroys them.
    /// </summary>
    private static Dictionary<string, UnityEngine.Object> dictAssetBundleObject;


    #region Static AssetBundle 로드
    /// <summary>
    /// 로드되는 curFileName
    /// </summary>
    private static string curFileName;
    /// <summary>
    /// 로드되는 복호화된 Data
    /// </summary>
    private static byte[] curDecryptedData;
    #endregion


    /// <summary>
    /// Table BLL Version 값 설정.
    /// </summary>
    public static string m_TBLVersion = "0.0.0";

    // 생성자.
    #region 생성자
    /// <summary>
    /// 생성자.
    /// </summary>
    static AssetBundleManager()
    {
        
        // In Resources mode there is nothing to download, so sbDone starts true and IsDone reports
        // completion at once. Otherwise it stays false until SetDone is called.
        if (!GlobalData.GetAssetPatchManager().isPatchEditorTest())
        {
            if (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())
            {
                sbDone = true;
            }
        }

        // All four caches are created here, before any other static member runs, so no method has
        // to check them for null.
        dictAssetBundle = new Dictionary<string, AssetBundle>();
        dictUncopressedAssetBundle = new Dictionary<string, AssetBundle>();
        dictPlayerAssetBundle = new Dictionary<string, AssetBundle>();

        dictAssetBundleObject = new Dictionary<string, UnityEngine.Object>();
    }
    #endregion

    // Down 카운트 Reset.
    #region DonwCount Reset
    /// <summary>
    /// DonwCount Reset
    /// </summary>
    public static void Reset()
    {
        // Only the download counter is cleared; the caches and sbDone keep their state.
        DownCount = 0;
    }
    #endregion

    // 로드된 Bundle 정보 제거하기.
    #region UnloadAll
    /// <summary>
    /// 로드된 Bundle 정보 제거하기.
    /// </summary>
    public static void UnloadAll()
    {
        // Unload(true) also destroys the assets already loaded from each bundle, so objects
        // obtained through LoadAssetBundleData become invalid.
        foreach (AssetBundle value in dictAssetBundle.Values)
        {
            if (value != null)
            {
                value.Unload(true);
            }
        }

        dictAssetBundle.Clear();

        // Uncompressed table bundles are released too, but dictPlayerAssetBundle and
        // dictAssetBundleObject are left as they are.
        UnLoadUncompressedAssetBundleData(true);

        Debug.LogWarning("Unload Asset Bundle Complete");
    }
    #endregion

    /// <summary>
    /// 로드한 문서 갯수 검사.
    /// </summary>
    /// <returns></returns>
    public static int LoadedCount()
    {
        // Counts only the general bundle cache, which LoadAssetBundleAll, LoadBundleCoroutine and
        // LoadEnscryptBundleCoroutine2 fill and UnloadBundle shrinks.
        return dictAssetBundle.Count;
    }

    // Load AssetBundle All
    #region Load AssetBundle All
    /// <summary>
    /// 키에 해당하는 AssetBundle 항목을 모두 로드한다.
    /// </summary>
    /// <param name="key"></param>
    public static void LoadAssetBundleAll(string key)
    {
        // The key is resolved to a URL first. The cache key is only the URL's file name, so two
        // URLs ending in the same file name share one entry.
        key = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(key);

        AssetBundle bundle = null;

        if (!dictAssetBundle.TryGetValue(Path.GetFileName(key), out bundle))
        {
            bundle = AssetBundle.CreateFromFile(key.Replace("file:///", string.Empty));
            // CreateFromFile returns null when the file is missing, and then nothing is cached.
            if (null == bundle)
            {
                Debug.LogError("Data miss : " + key);
                return;
            }
            // LoadAll loads every asset in the bundle before the bundle is cached.
            bundle.LoadAll();
            dictAssetBundle.Add(Path.GetFileName(key), bundle);
        }
    }
    #endregion

    // Load AssetBundle Data
    #region Load AssetBundle Data

    /// <summary>
    /// 로드한 Bundle 정보에서 DataName에 해당하는 Data를 반환한다.
    /// </summary>
    /// <returns></returns>
    public static UnityEngine.Object LoadAssetBundleData(string key, string DataName)
    {
        // Semi-full builds use Resources here only when the key contains AssetBundle_Game; any
        // other key falls through to the general check below.
        if (GlobalData.GetAssetPatchManager().isSemiFullVersion() && key.Contains("AssetBundle_Game"))
        {
            return Resources.Load(DataName);
        }


        if (!GlobalData.GetAssetPatchManager().isPatchEditorTest())
        {
            if (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())
            {
                return Resources.Load(DataName);
            }
        }


        key = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(key);

        AssetBundle bundle = null;

        // Only the file name of DataName is looked up inside the bundle, so DataName
        // Prefabs/UI/Button asks the bundle for Button.
        if (dictAssetBundle.TryGetValue(Path.GetFileName(key), out bundle))
        {
            string FileName = Path.GetFileName(DataName);
            UnityEngine.Object loadData = bundle.Load(FileName);
            return loadData;
        }

        // A bundle that LoadAssetBundleAll or LoadBundleCoroutine has not yet opened falls back to
        // Resources with the full DataName.
        Debug.LogWarning("Local Data Load : " + key);

        return Resources.Load(DataName);
    }

    /// <summary>
    /// 로드한 Bundle 정보에서 DataName에 해당하는 Data를 반환한다.
    /// </summary>
    /// <returns></returns>
    public static UnityEngine.Object LoadAssetBundleData_MainAsset(string key, string FileName)
    {
        // Unlike LoadAssetBundleData, every semi-full build uses Resources here, not only game
        // keys.
        if(GlobalData.GetAssetPatchManager().isSemiFullVersion() || 
            !GlobalData.GetAssetPatchManager().isPatchEditorTest() && (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion()))
        {
            return Resources.Load(FileName);
        }

        key = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(key);

        AssetBundle bundle = null;

        if (dictAssetBundle.TryGetValue(Path.GetFileName(key), out bundle))
        {
            // Returns the bundle's main asset, so FileName is not used on this path. The result is
            // null when the bundle was never loaded into dictAssetBundle.
            return bundle.mainAsset;
        }
        return null;
    }

    /// <summary>
    /// Returns a live GameObject instance. In Resources mode it comes from Resources; otherwise it
    /// comes from the player cache or from a newly instantiated bundle main asset. With bUnload
    /// set, a newly opened bundle is not cached and is unloaded after instantiation. bCache decides
    /// whether the result is registered with the player cache.
    /// </summary>
    public static UnityEngine.GameObject LoadAssetBundleDataNew(string Url, string FileName, bool bUnload = false, bool bCache = true)
    {
        if(GlobalData.GetAssetPatchManager().isSemiFullVersion() ||
            (!GlobalData.GetAssetPatchManager().isPatchEditorTest() && (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())))
        {
            UnityEngine.Object Obj = null;
            try
            {
                Obj = Resources.Load(FileName);
                if (null == Obj)
                {
                    Debug.LogError("File Not Found : " + FileName);
                    return null;
                }
            }
            catch (Exception)
            {
                Debug.LogError("LoadAssetBundleDataNew resource not exists ==>" + FileName);
            }

            // Each call in Resources mode makes a new copy of the Resources asset; nothing is
            // cached on this path.
            return UnityEngine.Object.Instantiate(Obj) as UnityEngine.GameObject;
        }


        // FileName is cut down to its file name without .unity3d, so Char/Hero.unity3d becomes
        // Hero, the name looked up in the player cache.
        FileName = Path.GetFileName(FileName).Replace(".unity3d", string.Empty);

        // Temp keeps the unresolved Url because the player cache is keyed by it, while the bundle
        // dictionary uses the resolved URL's file name.
        string Temp = Url;
        Url = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(Url);

        UnityEngine.GameObject Obj2 = null;
        // A hit in the player cache is returned directly, without opening the bundle.
        if(null != (Obj2 = GlobalData.GetPlayerCacheManager().GetObj(Temp, FileName)))
        {

            return Obj2;
        }

        AssetBundle bundle = null;
        if (!dictPlayerAssetBundle.TryGetValue(Path.GetFileName(Url), out bundle))
        {
            bundle = AssetBundle.CreateFromFile(Url.Replace("file:///", string.Empty));
            if (null != bundle)
            {
                if (false == bUnload)
                {
                    dictPlayerAssetBundle.Add(Path.GetFileName(Url), bundle);
                }
                
            }
            else
            {
                Debug.LogError("Data miss");
            }

        }
        // The bundle is null here when CreateFromFile failed; a bundle without a main asset is
        // rejected the same way.
        if (bundle == null || bundle.mainAsset == null)
        {
            Debug.LogError("Asset Bundle Not Found : " + FileName);
            return null;
        }

   
        UnityEngine.GameObject Origin = UnityEngine.Object.Instantiate(bundle.mainAsset) as UnityEngine.GameObject;
        if (bUnload)
        {
            // Unload(false) releases the bundle but keeps the instantiated Origin alive.
            bundle.Unload(false);
        }

        // With bCache false the instance skips the player cache, so later calls instantiate again.
        if (!bCache)
        {
            return Origin;
        }

        // 캐시 관리 하기!!
        if (GlobalData.GetPlayerCacheManager().AddObj(Temp, Origin))
        {
            // When AddObj accepts Origin, Origin stays as an inactive template and the caller gets
            // a clone. When AddObj refuses it, the caller gets Origin itself.
            UnityEngine.GameObject Cloned = UnityEngine.Object.Instantiate(Origin as UnityEngine.Object) as UnityEngine.GameObject;
            Origin.SetActive(false);
            return Cloned;
        }
        
        return Origin;
    }

    public static Texture LoadAssetBundleTexture(string Url, string FileName, bool bUnload = false)
    {
        // New2 returns one shared cached instance per URL, and the cast gives null when that
        // object is not a Texture.
        UnityEngine.Object Obj = LoadAssetBundleDataNew2(Url, FileName, bUnload);
        if(Obj != null)
        {
            return Obj as Texture;
        }

        return null;
    }
    /// <summary>
    /// AssetBundle을 통해 가져오는게 아니라, 이미 인스턴화 되어 있느것을 가져오는 부분.
    /// </summary>
    /// <param name="Url"></param>
    /// <param name="FileName"></param>
    /// <param name="bUnload"></param>
    /// <returns></returns>
    public static UnityEngine.Object LoadAssetBundleDataNew2(string Url, string FileName, bool bUnload = false)
    {

        bool isSemi = false;
        if (GlobalData.GetAssetPatchManager().isSemiFullVersion())
        {
            // In semi-full builds, URLs containing any of these substrings keep the bundle path.
            // Any other URL sets isSemi and is served from Resources.
            if (Url.Contains("Emblem") || Url.Contains("Icon") || Url.Contains("PlayerPhoto")
                || Url.Contains("UniformPhoto") || Url.Contains("BTexture")
                || Url.Contains("COMMERCIAL") || Url.Contains("DirectPurchase") || Url.Contains("Texture_Help"))
            {
                isSemi = false;
            }
            else
                isSemi = true;
        }
        if (isSemi ||
            (!GlobalData.GetAssetPatchManager().isPatchEditorTest() && (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())))
        {
            Url = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(Url);

            UnityEngine.Object Obj = null;
            // The Resources branch also caches by the resolved URL's file name, so repeated calls
            // return the same instance.
            if (!dictAssetBundleObject.TryGetValue(Path.GetFileName(Url), out Obj))
            {
                Obj = Resources.Load(FileName);
                if (null == Obj)
                {
                    Debug.LogError("File Not Found : " + FileName);
                    return null;
                }

                // The Resources asset is instantiated rather than returned, so destroying the
                // cached copy in UnLoaddictAssetBundleObject leaves the Resources asset itself in
                // place.
                Obj = UnityEngine.Object.Instantiate(Obj);
                if (Obj == null)
                {
                    Debug.LogError("File Not Found : " + FileName);
                    return null;
                }

                dictAssetBundleObject.Add(Path.GetFileName(Url), Obj);
            }

            return Obj;

        }



        // After this trim, FileName is used on this path only in log messages; the bundle is found
        // by URL.
        FileName = Path.GetFileName(FileName).Replace(".unity3d", string.Empty);

        AssetBundle bundle = null;
        UnityEngine.Object Component = null;
        Url = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(Url);
        // A cached instance skips the bundle entirely, so bundle stays null and the Unload below
        // is skipped.
        if (!dictAssetBundleObject.TryGetValue(Path.GetFileName(Url), out Component))
        {
            if (!dictPlayerAssetBundle.TryGetValue(Path.GetFileName(Url), out bundle))
            {
                bundle = AssetBundle.CreateFromFile(Url.Replace("file:///", string.Empty));
                if (null != bundle)
                {
                    if (false == bUnload)
                    {
                        dictPlayerAssetBundle.Add(Path.GetFileName(Url), bundle);
                    }

                }
                else
                {
                    Debug.LogError("Data miss : " + FileName);
                }

            }
            if (bundle == null || bundle.mainAsset == null)
            {
                Debug.LogError("Asset Bundle Not Found : " + FileName);
                return null;
            }

            // The bundle's main asset is instantiated once and the copy is cached, so callers
            // share it rather than each getting a new one.
            Component = UnityEngine.Object.Instantiate(bundle.mainAsset);
            dictAssetBundleObject.Add(Path.GetFileName(Url), Component);

        }

        if(bUnload && null != bundle)
        {
            // Unload(false) releases the bundle while the cached copy stays usable.
            bundle.Unload(false);
        }

        return Component;
    }

    /// <summary>
    /// Resources 디렉토리에서 Bundle을 통해 로드한 것들.
    /// </summary>
    public static void UnLoaddictAssetBundleObject()
    {
        UnityEngine.Object Component = null;
        foreach(string Key in dictAssetBundleObject.Keys)
        {
            if(dictAssetBundleObject.TryGetValue(Key, out Component))
            {
                // Every cached instance is destroyed and the map is cleared, so the next New2 call
                // for any URL builds its object again.
                UnityEngine.Object.Destroy(Component);
            }
        }

        dictAssetBundleObject.Clear();
    }



    public static void UnLoadInGameUsingBundle()
    {
        if (!GlobalData.GetAssetPatchManager().isPatchEditorTest())
        {
            if (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())
            {
                // Resources 로딩..이기 때문에 Unload 시킬 필요가..없다.
                return;
            }
        }

        // Unload(true) also destroys the assets loaded from these bundles, unlike the
        // Unload(false) that the loaders use when bUnload is set.
        AssetBundle bundle = null;
        foreach (string Key in dictPlayerAssetBundle.Keys)
        {
            if (dictPlayerAssetBundle.TryGetValue(Key, out bundle) && null != bundle)
            {
                bundle.Unload(true);
            }
        }
        dictPlayerAssetBundle.Clear();

    }
    /// <summary>
    /// UnLoadUncompressedAssetBundleData
    /// </summary>
    /// <param name="bUnloadAll"></param>
    public static void UnLoadUncompressedAssetBundleData(bool bUnloadAll = false)
    {
        // This matches the check in LoadUncompressedAssetBundleData_MainAsset, so whenever that
        // loader uses Resources the dictionary is empty and there is nothing to release.
        if (GlobalData.GetAssetPatchManager().isSemiFullVersion() ||
            (!GlobalData.GetAssetPatchManager().isPatchEditorTest() && (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())))
        {
            // Resources 로딩..이기 때문에 Unload 시킬 필요가..없다.
            return;
        }

        foreach (AssetBundle value in dictUncopressedAssetBundle.Values)
        {
            if (value != null)
            {
                // bUnloadAll goes straight to Unload. UnloadAll passes true, which also destroys
                // loaded assets, while the default false keeps them.
                value.Unload(bUnloadAll);
            }
        }

        dictUncopressedAssetBundle.Clear();
    }
    #endregion

    #region Load UncompressedAssetBundle Data




    /// <summary>
    /// 비인증 컨텐츠 bundle 처리 TBL 데이터 반환한다.
    /// WWW로 import 받는 TBL 데이터는 따로 처리해주어야 합니다. 압축을 하면 패치값이 커지는 관계로
    /// 일단은 비압축으로 처리.
    /// </summary>
    /// <returns></returns>
    public static UnityEngine.Object LoadUncompressedAssetBundleData_MainAsset(string Url, string FileName)
    {
        if(GlobalData.GetAssetPatchManager().isSemiFullVersion() ||
            (!GlobalData.GetAssetPatchManager().isPatchEditorTest() && (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())))
        {
            return Resources.Load(FileName);
        }

        FileName = Path.GetFileName(FileName).Replace(".unity3d", string.Empty);

        // Table bundles are split per table: with Url AssetBundle_TBL and FileName
        // ItemTable.unity3d, the key becomes AssetBundle_TBL_ItemTable before URL resolution.
        if (Url == "AssetBundle_TBL")
        {
            Url = Url + "_" + FileName;
        }

        Url = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(Url);

        AssetBundle bundle = null;
        // Bundles stay open after the first call, so later calls return the same main asset
        // without reading the file again.
        if (!dictUncopressedAssetBundle.TryGetValue(Path.GetFileName(Url), out bundle))
        {
            bundle = AssetBundle.CreateFromFile(Url.Replace("file:///", string.Empty));

            if (null != bundle)
            {
                dictUncopressedAssetBundle.Add(Path.GetFileName(Url), bundle);
            }
            else
            {
                Debug.LogError("Data miss : " + FileName);
                return null;
            }

        }

        return bundle.mainAsset;
    }
    #endregion

    #region UnloadBundle
    /// <summary>
    /// Script에서 명시적으로 호출해줘야 제거됨.
    /// </summary>
    /// <param name="url"></param>
    public static void UnloadBundle(string url)
    {
        // Every semi-full build returns here, while UnloadBundleNew returns early in semi-full
        // builds only for AssetBundle_Game URLs.
        if (GlobalData.GetAssetPatchManager().isSemiFullVersion() ||
            (!GlobalData.GetAssetPatchManager().isPatchEditorTest() && (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())))
        {
            // Resources 로딩..이기 때문에 Unload 시킬 필요가..없다.
            return;
        }


        url = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(url);

        AssetBundle assetBundle;
        string fileName = Path.GetFileName(url);
        // Only the general cache is searched; player bundles and uncompressed bundles are released
        // by their own methods.
        if (dictAssetBundle.TryGetValue(fileName, out assetBundle))
        {
            if (assetBundle != null)
            {
                assetBundle.Unload(false);
                GameObject.Destroy(assetBundle);
                assetBundle = null;
            }

            // The entry is removed even when it held null, so a later LoadAssetBundleAll opens the
            // file again.
            dictAssetBundle.Remove(fileName);
        }
    }



    public static void UnloadBundleNew(string url)
    {
        if (GlobalData.GetAssetPatchManager().isSemiFullVersion() && url.Contains("AssetBundle_Game"))
        {
            // Resources 로딩..이기 때문에 Unload 시킬 필요가..없다.
            return;
        }


        if (!GlobalData.GetAssetPatchManager().isPatchEditorTest())
        {
            if (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())
            {
                // Resources 로딩..이기 때문에 Unload 시킬 필요가..없다.
                return;
            }
        }

        url = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(url);

        AssetBundle assetBundle;
        string fileName = Path.GetFileName(url);
        // Removes one entry from dictPlayerAssetBundle, so the next New or New2 call for that URL
        // reopens the file. Instances already cached in dictAssetBundleObject are not touched.
        if (dictPlayerAssetBundle.TryGetValue(fileName, out assetBundle))
        {
            if (assetBundle != null)
            {
                assetBundle.Unload(false);
                GameObject.Destroy(assetBundle);
                assetBundle = null;
            }

            dictPlayerAssetBundle.Remove(fileName);
        }
    }
    #endregion

    #region WWW 방식 Downlaod
    /// <summary>
    /// AssetBundle_0.0.0.unity3d 파입을 로컬 폴더에 cache생성. AssetBundle_국가타입_버전.unity3d
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static IEnumerator LoadBundleCoroutine(string url)
    {
        // An empty url does nothing, and a file name already in dictAssetBundle skips the
        // download.
        if (url != string.Empty)
        {
            string FileName = Path.GetFileName(url);
            if (!dictAssetBundle.ContainsKey(FileName))
            {
                // The shared www is replaced, so GetCurDownloadProgress follows this download.
                www = new WWW(url);

                yield return www;

                // On a download error nothing is cached and no exception is raised; LoadedCount
                // shows whether the bundle arrived.
                if (www.error == null)
                {
                    if (null != www.assetBundle)
                    {
                        dictAssetBundle.Add(FileName, www.assetBundle);
                    }
                }


                www.Dispose(); 
            }
        }
    }


    public static IEnumerator LoadEnscryptBundleCoroutine(string url)
    {
        Debug.Log(url);
        if (url != string.Empty)
        {
            // The file name and, after the download, the decrypted bytes are kept in static fields
            // for LoadEnscryptBundleCoroutine2, which has to run after this coroutine finishes.
            curFileName = Path.GetFileName(url);

            if (!dictAssetBundle.ContainsKey(curFileName))
            {
                www = new WWW(url);

                yield return www;

                // The whole response is decrypted in memory by EncryptSteam.Decrypt2byte, and only
                // the decrypted copy is kept.
                byte[] encryptedData = www.bytes;
                curDecryptedData = EncryptSteam.Decrypt2byte(encryptedData);
                
                www.Dispose();
            }
        }
    }


    public static IEnumerator LoadEnscryptBundleCoroutine2()
    {
        // CreateFromMemory builds the bundle asynchronously from the decrypted bytes, and the
        // yield waits until it is finished.
        AssetBundleCreateRequest req = AssetBundle.CreateFromMemory(curDecryptedData);
        yield return req;

        if (null != req.assetBundle)
        {
            // The bundle is added under the name captured by the previous coroutine; Add throws if
            // that name is already in dictAssetBundle.
            dictAssetBundle.Add(curFileName, req.assetBundle);
        }
    }


    #endregion

    #region AssetBundleCaching(TBL)
    /// <summary>
    /// Asset Bundle Download전에 Bundle에서 TBL을 미리 다운받는 부분.
    /// 해당 부분에서 예외처리된 Version을 반환받으면 무조건 Incorrect Version이 나오므로
    /// throw 처리를 하고 Try Catch 문으로 처리으해야함.
    /// </summary>
    /// <param name="url">bundle url</param>
    /// <param name="version">버전 정보</param>
    /// <param name="keyName">key</param>
    /// <returns></returns>
    public static IEnumerator AssetBundle_Caching_TBL(string url, int version, 
        string keyName, bool bSave)
    {
        // Each call replaces the shared www, so GetCurDownloadProgress reports this download while
        // it runs.
        www = new WWW(url);
        yield return www;
        Debug.Log(url);
        // A failed download sets networkDownFail and throws from inside the coroutine. DownCount
        // is then not increased, and the exception reaches whatever drives the enumerator.
        if (www.error != null)
        {
               
            networkDownFail = true;
            throw new Exception("WWW download:" + www.error);
        }

        if (bSave)
        {
            string FileName;
            // Keys containing TBL are named with m_TBLVersion instead of the version argument. For
            // example, keyName AssetBundle_TBL with m_TBLVersion 1.2.3 saves
            // AssetBundle_TBL_1.2.3.unity3d, while keyName AssetBundle_Char with version 7 saves
            // AssetBundle_Char_7.unity3d.
            if (keyName.Contains("TBL"))
            {
                FileName = keyName + "_" + m_TBLVersion + ".unity3d";
                SaveAssetBundle(www.bytes, FileName);
            }
            else
            {
                FileName = keyName + "_" + version.ToString() + ".unity3d";
                SaveAssetBundle(www.bytes, FileName);
            }
        }
        // DownCount goes up for every successful download, saved or not, and GetLoadedAssetCount
        // reports it.
        DownCount++;
        if (www != null)
        {
            www.Dispose();
        }
        www = null;
    }
    #endregion

    #region AssetBundle_Caching
    /// <summary>
    /// Asset Bundle Download전에 로컬 체크 시스템을 통해 download 시작
    /// Bundle의 경우는 압축되어 내려오므로 압축을 풀어주어야 하는 부분이 있음. 
    /// 해당 부분에서 예외처리된 Version을 반환받으면 무조건 Incorrect Version이 나오므로
    /// throw 처리를 하고 Try Catch 문으로 처리으해야함.
    /// </summary>
    /// <param name="url">bundle url</param>
    /// <param name="version">버전 정보</param>
    /// <param name="keyName">key</param>
    /// <returns></returns>
    public static IEnumerator AssetBundle_Caching(string url, int version, 
        string keyName, bool bSave)
    {
        Debug.Log(url);
        www = new WWW(url);
        yield return www;

        if (www.error != null)
        {
            networkDownFail = true;
            throw new Exception("WWW download:" + www.error);
        }

        // With bSave the response is treated as a zip archive and its entries are written under
        // Application.persistentDataPath. The bytes are wrapped in a MemoryStream and www is
        // disposed before unzipping, so only the stream is used after that.
        if (bSave)
        {
            Stream stream = new MemoryStream(www.bytes);
            www.Dispose();
            www = null;

            UnzipFromStream(stream, Application.persistentDataPath);
            stream.Dispose();
        }
        else
        {
            www.Dispose();
            www = null;
        }
        // DownCount counts finished downloads whether or not they were unzipped.
        DownCount++;
        if (www != null)
        {
            www.Dispose();
        }
        www = null;
    }

    /// <summary>
    /// 파일 저장
    /// </summary>
    /// <param name="byteData"></param>
    private static void SaveAssetBundle(byte[] byteData, string fileName)
    {
        // In Resources mode nothing is written. Unlike most loaders, this check does not include
        // semi-full builds, so those builds still save.
        if(!GlobalData.GetAssetPatchManager().isPatchEditorTest())
        {
            if (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())
            {
                // 인증컨텐츠는 Resources 경로에 로딩..하는걸로 할 것이므로 SaveData는 실행하지 않는다.
                return;
            }
        }

        // File names containing TBL pass through EncryptSteam.EncryptMemStream, which gets the
        // bytes copied into a MemoryStream together with the target path. Other files are written
        // as raw bytes.
        if (fileName.Contains("TBL"))
        {
            MemoryStream NewStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(NewStream);
            string strPath = Application.persistentDataPath;

            writer.Seek(0, SeekOrigin.Begin);
            writer.Write(byteData, 0, byteData.Length);
            writer.Flush();
            NewStream.Flush();

            EncryptSteam.EncryptMemStream(NewStream, strPath + "/" + fileName, false);
            writer.Close();
            NewStream.Close();
        }
        else
        {
            // www에서 만들어진 byte[] 데이터를 파일로 만들어 저장한다.(CreateData)
            string strPath = Application.persistentDataPath;

            // FileMode.Create overwrites an existing file of the same name, so a file name keeps
            // only its latest download.
            FileStream NewStream = new FileStream(strPath + "/" + fileName, FileMode.Create);

            NewStream.Seek(0, SeekOrigin.Begin);
            NewStream.Write(byteData, 0, byteData.Length);
            NewStream.Flush();
            NewStream.Close();
        }
    }
    #endregion

    #region 비동기 Bundle 로드를 위한 Process Method Group
    /// <summary>
    /// Counts downloads finished by the two caching coroutines; Reset sets it back to zero.
    /// </summary>
    private static uint DownCount = 0;
    /// <summary>
    /// 현재 로드된 다운로드된 asset Bundle Data를 얻는다.
    /// </summary>
    /// <returns>The curloaded size and file count.</returns>
    public static uint GetLoadedAssetCount()
    {
        return DownCount;
    }

    /// <summary>
    /// 현재 다운로드 포르세스 진행을 반환한다.
    /// </summary>
    /// <returns>The curl down loadprogress.</returns>
    public static float GetCurDownloadProgress()
    {
        return (www != null) ? www.progress : 0;
    }

    /// <summary>
    /// 현재 download 완료 되었는지 여부 반환.
    /// </summary>
    /// <returns><c>true</c>, if done was ised, <c>false</c> otherwise.</returns>
    public static bool IsDone()
    {
        // Set true by the static constructor in Resources mode; otherwise only SetDone changes it.
        return sbDone;
    }

    /// <summary>
    /// 현재 download 완료 설정.
    /// </summary>
    /// <param name="bDone">If set to <c>true</c> b done.</param>
    public static void SetDone(bool bDone)
    {
        sbDone = bDone;
    }
    #endregion

    // Zip 파일 풀기.
    #region UnzipFromStream
    /// <summary>
    /// Unzip a from stream.
    /// </summary>
    /// <param name="zipStream">Zip stream.</param>
    /// <param name="outFolder">Output foldre. FileDataManager.GetSubGameServerFullBundlePath()</param>
    public static void UnzipFromStream( Stream zipStream, string outFolder )
    {

        ZipInputStream zipInputStream = new ZipInputStream(zipStream);
        // Entries are read in order, and each entry's data is copied from the zip stream right
        // after GetNextEntry, because ZipInputStream exposes only the current entry.
        ZipEntry zipEntry = zipInputStream.GetNextEntry();

        while (zipEntry != null)
        {
            String entryFileName = zipEntry.Name;
            // A 4096-byte buffer is created for each entry, and StreamUtils.Copy uses it to copy
            // the data in chunks.
            byte[] buffer = new byte[4096];

            string fullZipToPath = Path.Combine(outFolder, entryFileName);

            // An entry whose combined path resolves outside outFolder, such as ../x.txt, is logged
            // and skipped, and the loop goes on to the next entry.
            if (IsInsideFolder(fullZipToPath, outFolder))
            {
                string directoryName = Path.GetDirectoryName(fullZipToPath);

                // Missing parent folders are created before writing; CreateDirectory does nothing
                // when they already exist.
                if (directoryName.Length > 0)
                    Directory.CreateDirectory(directoryName);

                using (FileStream streamWriter = File.Create(fullZipToPath))
                {
                    StreamUtils.Copy(zipInputStream, streamWriter, buffer);
                }
            }
            else
            {
                Debug.LogWarning("Zip entry outside of output folder skipped : " + entryFileName);
            }

            zipEntry = zipInputStream.GetNextEntry();
        }

        zipInputStream.Dispose();
    }

    private static bool IsInsideFolder(string path, string folder)
    {
        // An empty or null folder means the current directory. Both paths are made absolute and
        // the folder gets a trailing separator, so /data/out2/file is not taken as inside
        // /data/out. The ordinal prefix test is case-sensitive.
        string baseDir = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
        if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()) && !baseDir.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
        {
            baseDir += Path.DirectorySeparatorChar;
        }
        return Path.GetFullPath(path).StartsWith(baseDir, StringComparison.Ordinal);
    }
    #endregion
}
