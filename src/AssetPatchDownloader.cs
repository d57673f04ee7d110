/*
 * Checks the remote asset patch list, downloads the files that are newer than the local record,
 * loads the core bundles and then fetches the server configuration. The work runs as a state
 * machine on m_DownLoadSeq. DownloadStart reads the local record and starts the sequence. OnGUI
 * then launches the coroutine for the current stage, and each coroutine moves m_DownLoadSeq to the
 * next stage or to a failure state. m_CurrentLists mirrors NewPatchData.txt and is rewritten after
 * each finished file, so the record on disk lists the files already completed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;


public class AssetPatchDownloader : MonoBehaviour
{
	/// <summary>
	/// Mode flags. With the defaults shown, the server IP step runs and the Game bundle is loaded.
	/// </summary>
	bool bIsFullVersion = false;
	bool bIsPatchEditorTest = false;
	bool bIsSkipIPDown = false;
	bool bIsSemiFullVersion = false;

	
	/// <summary>
	/// Index into m_PatchNeedDataLists of the file being downloaded. -1 means no file has started,
	/// and GetFileNameString returns empty in that case.
	/// </summary>
	int m_CurDownCount = -1;
	/// <summary>
	/// Current stage. OnGUI dispatches on it, and IsStart compares it by enum order.
	/// </summary>
	PatchSequence m_DownLoadSeq = PatchSequence.PatchSequence_None;

	// 1. 서버 IP 주소를 받아오고 다운로드 관리 매니저의 서버 주소를 셋팅
	public string m_PopupShop_URL = "https://cdn.example/PopupStore/";	
	
	/// <summary>
	/// Base URL for bundle and zip files. m_TBLURL serves NewPatchData.txt and ServerData.txt.
	/// </summary>
	private string m_URL = "https://cdn.example/PI2015_Google/";
	private string m_TBLURL = "https://patch.example/fb2015/Android/v111/";
	/// <summary>
	/// Entries already present locally (version, name and display name), loaded from
	/// NewPatchData.txt and written back to it.
	/// </summary>
	List<PatchDataList> m_CurrentLists = new List<PatchDataList>();
	/// <summary>
	/// Every entry of the remote list, used by GetAssetBundleFileURL to build versioned file names.
	/// </summary>
	List<PatchDataList> m_TotalLists = new List<PatchDataList>();

	// 다운해야할 파일
	List<PatchDataList> m_PatchNeedDataLists = new List<PatchDataList>();
	uint m_TBLVerNum = 0;

	// 각 구글 버전 정책에 따른 패치 어셋 다운로드 처리
	uint m_majorVersion = 0; 

	void Awake()
	{
		m_URL = "https://cdn.example/PI2015_Google/";
		m_TBLURL = "https://patch.example/fb2015/Android/v111/";
	}

	// 전체 버전이다.
	public bool isFullVersion()
	{
		return bIsFullVersion;
	}

	public bool isSemiFullVersion()
	{
		return bIsSemiFullVersion;
	}

	public bool isSkipIPDown ()
	{
		return bIsSkipIPDown;
	}



	public bool isPatchEditorTest()
	{
		return bIsPatchEditorTest;
	}

	public string GetURL()
	{
		return m_URL;
	}

	public void ClearFileList()
	{
		m_PatchNeedDataLists.Clear();
	}
	
	public string GetAssetBundleFileURL(string key)
	{
		string url = string.Empty;
		

		if(key.Contains("TBL"))
		{
			url = "file:///" + Application.persistentDataPath + "/" + key + "_" + AssetBundleManager.m_TBLVersion + ".unity3d";
		}
		else if(key.Contains("AssetBundle_Game") || key.Contains("AssetBundle_Texture_TeamLogo"))
		{
			for(int i = 0;i<m_TotalLists.Count;i++)		
			{
				if(m_TotalLists[i].strName.Contains(key))
				{
					url = "file:///" + Application.persistentDataPath + "/" + key + "_" + m_TotalLists[i].verNum + ".unity3d";
				}
			}
		}
		else
		{
			url = "file:///" + Application.persistentDataPath + "/" + key + ".unity3d";
		}

		return url;
	}

	
	
	/// <summary>
	/// OnGUI can run several times per frame, so each stage is re-entered. PatchListDown is guarded
	/// by bLoadStart. ServerDataDown and DefaultDataLoad start a fresh coroutine on each call, and
	/// those coroutines check counts before doing any work. Any other stage does nothing here.
	/// </summary>
	void OnGUI()
	{
		switch(m_DownLoadSeq)
		{
			case PatchSequence.PatchSequence_None:
			{
				return;
			}
			case PatchSequence.PatchSequence_PatchListDown:
			{
				if(!bLoadStart)
				{
					StartCoroutine(DownloadPatchList());
				}
				bLoadStart = true;
			}
			break;
			case PatchSequence.PatchSequence_ServerDataDown:
			{

				StopCoroutine("DownloadPatchList");
				StartCoroutine(DownloadPatch());
			
			}
			break;
			case PatchSequence.PatchSequence_DefaultDataLoad:
			{
				
				StopCoroutine("DownloadPatch");
				StartCoroutine(LoadDefaultData());

			}
			break;
			case PatchSequence.PatchSequence_ServerIPDown:
			{
				// With bIsSkipIPDown set, the sequence completes without fetching ServerData.txt.
				if ( bIsSkipIPDown )
				{
					m_DownLoadSeq = PatchSequence.PatchSequence_Complete;					
				}
				else
				{
				
					StopCoroutine("LoadDefaultData");
					StartCoroutine(DownloadServerIP());
				}
			

			}
			break;
		}
	}
	
	/// <summary>
	/// Static, so it is shared by every instance. It guards the list download and serializes the
	/// bundle loads in LoadDefaultData; DownloadPatchList, DownloadPatchStart and ResetDownload
	/// clear it between stages.
	/// </summary>
	static bool bLoadStart = false;
	/// <summary>
	/// Returns to idle and empties all three lists so DownloadStart can begin again.
	/// AssetBundleManager counts are not touched here.
	/// </summary>
	public void ResetDownload()
	{
		m_DownLoadSeq = PatchSequence.PatchSequence_None;
		m_CurDownCount = -1;
		bLoadStart = false;

		m_CurrentLists.Clear();
		m_TotalLists.Clear();
		m_PatchNeedDataLists.Clear();
	}
	
	public bool IsStart()
	{
		return m_DownLoadSeq > PatchSequence.PatchSequence_None;
	}
	
	/// <summary>
	/// Loads the local record, if present, into m_CurrentLists, then starts the sequence. Without
	/// the file, m_CurrentLists stays empty and every remote entry counts as needed.
	/// </summary>
	public void DownloadStart()
	{
		bool bPatchData = System.IO.File.Exists(Application.persistentDataPath + "/" + "NewPatchData.txt");	
		
		if(bPatchData){	
			
			System.IO.FileStream stream = new System.IO.FileStream(Application.persistentDataPath + "/" + "NewPatchData.txt", System.IO.FileMode.Open);	
			
					
			if(stream != null) {				
				byte[] bytestream = new byte[stream.Length];							
				stream.Read(bytestream, 0, (int)stream.Length);								
				System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(bytestream);				
				System.IO.StreamReader streamReader = new System.IO.StreamReader(memoryStream);				
				string strData = streamReader.ReadToEnd();								
				streamReader.Close();				
				memoryStream.Close();				
				stream.Close();
				
				if(strData != string.Empty){
					
					// The data is split on commas only. "PatchData,\r\n5, 2,\r\n3,A,Alpha,..."
					// gives "PatchData", "\r\n5", " 2", "\r\n3", "A", "Alpha". So count starts at
					// 1 to skip the header, and each line break lands at the front of the next
					// version token, where it is stripped.
					string[] splitString = strData.Split(","[0]);	
					int count = 1;
					uint majorVersion = uint.Parse( splitString[count++] );	
					uint Asset_Count = uint.Parse( splitString[count++] );
							
					for(uint i =0; i < Asset_Count; i++)
					{
						
						PatchDataList m_Data = new PatchDataList();
						
						m_Data.verNum = uint.Parse(splitString[count++].Replace("\r\n", string.Empty));
						m_Data.strName = splitString[count++].Replace("\r\n", string.Empty);							
						m_Data.strDpName = splitString[count++];										
						
						m_CurrentLists.Add(m_Data);
					}
				}				
			}
		}
		
		m_DownLoadSeq = PatchSequence.PatchSequence_PatchListDown;

	
		
	}
		
	/// <summary>
	/// Fetches ServerData.txt and passes its text to LoadConfig on the NetManager object's network
	/// manager, then marks the sequence complete. A download error or a missing NetManager sets
	/// NetworkFail, hides the loading UI and shows an OK popup that calls OnBack on the level
	/// manager.
	/// </summary>
	IEnumerator DownloadServerIP()
	{
		WWW ServerIP = new WWW(m_TBLURL + "ServerData.txt" );
					
		yield return ServerIP;
	
		if(ServerIP.error != null)
		{
			m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
			GameUI.ActiveLoadingUI(false, string.Empty);
		
			string _szFuncName = "OnBack";
			GameUI.ActiveOKPopup(true,"현재 네트워크 연결이 원할하지 못합니다. 잠시 후 다시 시도해 주세요.", GlobalData.GetLevelManager(), _szFuncName, 40, string.Empty);
			m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
			yield break;
		}
		
		GameObject net =  GameObject.Find("NetManager");
		if(net)
		{
			s_NetManager NETMANAGER = net.GetComponent<s_NetManager>();
			NETMANAGER.m_NetworkManager.LoadConfig(ServerIP.text);

			m_DownLoadSeq = PatchSequence.PatchSequence_Complete;	
		}
		else
		{
			string _szFuncName = "OnBack";
			m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
			GameUI.ActiveLoadingUI(false, string.Empty);
		
			GameUI.ActiveOKPopup(true,"현재 네트워크 연결이 원할하지 못합니다. 잠시 후 다시 시도해 주세요.", GlobalData.GetLevelManager(), _szFuncName, 40, string.Empty);
		}
	}
	
	/// <summary>
	/// Fetches the remote list, which has the same layout as NewPatchData.txt, and compares it with
	/// m_CurrentLists. The comparison runs only while still in PatchListDown and while the needed
	/// list is empty.
	/// </summary>
	IEnumerator DownloadPatchList()
	{	
		//PatchList 다운
		WWW PatchListData = new WWW( m_TBLURL + "NewPatchData.txt" );
						
		yield return PatchListData;

		if(PatchListData.error != null)
		{
			string _szFuncName = "OnBack";
			m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
			GameUI.ActiveLoadingUI(false, string.Empty);
		
			GameUI.ActiveOKPopup(true,"현재 네트워크 연결이 원할하지 못합니다. 잠시 후 다시 시도해 주세요.", GlobalData.GetLevelManager(), _szFuncName, 40, string.Empty);
			yield break;
		}

		if(m_DownLoadSeq == PatchSequence.PatchSequence_PatchListDown)
		{
			if(m_PatchNeedDataLists.Count == 0)
			{

				string[] splitString = PatchListData.text.Split(","[0]);	
				int count = 1;
				m_majorVersion = uint.Parse( splitString[count++] );	
				uint Asset_Count = uint.Parse( splitString[count++] );

				// 현재 버전 로드 및 비교
				TextAsset textAsset = Resources.Load("Version") as TextAsset;			
				uint CurrentVersion = uint.Parse(textAsset.text.ToString());				
				
				// The remote major version must equal the number in the Version text resource.
				// Otherwise no entries are compared and the player is told to update from the
				// store.
				if( m_majorVersion != CurrentVersion)
				{ 
					m_DownLoadSeq = PatchSequence.PatchSequence_MajorVersionFail;
					GameUI.ActiveLoadingUI(false, string.Empty);
		 
					GameUI.ActiveOKPopup(true,"새로운 업데이트가 있습니다. 마켓에서 다운받아주세요.", null, string.Empty, 40, string.Empty);							
				}
				else
				{
					for(int i = 0; i < Asset_Count; i++)
					{
						PatchDataList Data = new PatchDataList();
						Data.verNum = uint.Parse(splitString[count++].Replace("\r\n", string.Empty));
						Data.strName = splitString[count++].Replace("\r\n", string.Empty);							
						Data.strDpName = splitString[count++];								
						Debug.Log("PatchList(remote) Name:" + Data.strName + ", Num:" + Data.verNum);
						m_TotalLists.Add(Data);
						// An entry is needed unless a local entry has the same name and an equal
						// or higher version. For example, local A v3 against remote A v4 is
						// needed, but remote A v3 is not.
						bool bFind = false;
						for(int j = 0; j < m_CurrentLists.Count; j++)
						{
		
							// Name으로 찾고 차후 버전 비교
							if(m_CurrentLists[j].strName == Data.strName)
							{
								if(m_CurrentLists[j].verNum < Data.verNum)
								{
									// 다운로드 필요								
								}
								else
								{
									// 이미 다운완료							
									bFind = true;
								}
							}
						}

						if(!bFind)
						{
				
							m_PatchNeedDataLists.Add(Data);
						}					
					}

					// With files to download, the game manager is told to show the patch popup,
					// and the stage stays at PatchListDown until DownloadPatchStart moves it on.
					// With none, it moves straight to ServerDataDown.
					if(m_PatchNeedDataLists.Count > 0)
					{
						
						GlobalData.GetGameManager().SendMessage("ActiveAssetPatchPopup");
					}
					else
					{
						
						m_DownLoadSeq = PatchSequence.PatchSequence_ServerDataDown;
						bLoadStart = false;
					}
				}
			}		
		}
	}
	
	/// <summary>
	/// Downloads the needed files one at a time by comparing m_CurDownCount with
	/// GetLoadedAssetCount. With 3 files: at -1 vs 0 it starts file 0; at 0 vs 0 it waits; at 0 vs
	/// 1 it records file 0 and starts file 1. When the loaded count reaches 3, it records file 2
	/// and moves to DefaultDataLoad.
	/// </summary>
	IEnumerator DownloadPatch()
	{

		if(m_DownLoadSeq > PatchSequence.PatchSequence_ServerDataDown)
			yield return 0;
			
		if ( AssetBundleManager.networkDownFail )
		{
			m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
			GameUI.ActiveLoadingUI(false, string.Empty);
		}
		
		// A loaded count equal to the needed count means the last file has finished. The
		// m_CurDownCount check skips recording when no file was started.
		if(m_PatchNeedDataLists.Count == AssetBundleManager.GetLoadedAssetCount())
		{
			if(m_PatchNeedDataLists.Count > 0 && m_CurDownCount > -1 )
			{
				int FindIndex = -1;
				// Replaces any local entry with the same name by the downloaded one, then saves
				// the record.
				for(int i = 0; i < m_CurrentLists.Count; i++)
				{
					if(m_PatchNeedDataLists[m_CurDownCount].strName == m_CurrentLists[i].strName)
					{
						FindIndex = i;
					}
				}
				
				if(FindIndex != -1)
				{
					m_CurrentLists.RemoveAt(FindIndex);
				}
				
				m_CurrentLists.Add(m_PatchNeedDataLists[m_CurDownCount]);
				
				// List Write					
				WritePatchDataTxt();
			}
		
			StopCoroutine("DownloadPatch");
			m_DownLoadSeq = PatchSequence.PatchSequence_DefaultDataLoad;
		}
		else if(m_CurDownCount < AssetBundleManager.GetLoadedAssetCount())
		{
			if(m_CurDownCount > -1 )
			{
				int FindIndex = -1;
				for(int i = 0; i < m_CurrentLists.Count; i++)
				{
					if(m_PatchNeedDataLists[m_CurDownCount].strName == m_CurrentLists[i].strName)
					{
						FindIndex = i;
					}
				}
				
				if(FindIndex != -1)
				{
					m_CurrentLists.RemoveAt(FindIndex);
				}
				
				m_CurrentLists.Add(m_PatchNeedDataLists[m_CurDownCount]);					
				WritePatchDataTxt();
			}
		

			m_CurDownCount += 1;
			StopCoroutine("AssetBundleManager.AssetBundle_Caching_TBL");
			StopCoroutine("AssetBundleManager.AssetBundle_Caching");
	
			Debug.Log(m_PatchNeedDataLists[m_CurDownCount].strName);
			// TBL, TeamLogo and Game bundles are cached as .unity3d files under a fixed tag. Any
			// other entry is fetched as a .zip and cached under its file name.
			if(m_PatchNeedDataLists[m_CurDownCount].strName.Contains("AssetBundle_TBL"))
			{
				StartCoroutine(AssetBundleManager.AssetBundle_Caching_TBL(  m_URL + m_PatchNeedDataLists[m_CurDownCount].strName + ".unity3d", (int)m_PatchNeedDataLists[m_CurDownCount].verNum,
				                                                                    "AssetBundle_TBL",true));
			}
			else if(m_PatchNeedDataLists[m_CurDownCount].strName.Contains("AssetBundle_Texture_TeamLogo"))
			{
				StartCoroutine(AssetBundleManager.AssetBundle_Caching_TBL(  m_URL + m_PatchNeedDataLists[m_CurDownCount].strName + ".unity3d", (int)m_PatchNeedDataLists[m_CurDownCount].verNum,
				                                                                    "AssetBundle_Texture_TeamLogo",true));
			}
			else if(m_PatchNeedDataLists[m_CurDownCount].strName.Contains("AssetBundle_Game"))
			{				
				StartCoroutine(AssetBundleManager.AssetBundle_Caching_TBL(  m_URL + m_PatchNeedDataLists[m_CurDownCount].strName + ".unity3d", (int)m_PatchNeedDataLists[m_CurDownCount].verNum,
				                                                                    "AssetBundle_Game",true));
			}
			else
			{
				
				StartCoroutine(AssetBundleManager.AssetBundle_Caching(  m_URL + m_PatchNeedDataLists[m_CurDownCount].strName + ".zip", (int)m_PatchNeedDataLists[m_CurDownCount].verNum,
				                                                              System.IO.Path.GetFileName(m_PatchNeedDataLists[m_CurDownCount].strName), true));
			}
		}
	}
	
	/// <summary>
	/// Loads one core bundle per step, keyed on LoadedCount: TBL through the encrypted loader at 0,
	/// TeamLogo at 1, and Game at 2 unless in semi-full mode. bLoadStart stops the repeated OnGUI
	/// coroutines from loading a bundle twice. The stage advances at 2 loaded bundles in semi-full
	/// mode, or 3 otherwise.
	/// </summary>
	IEnumerator LoadDefaultData()
	{
		if(m_DownLoadSeq > PatchSequence.PatchSequence_DefaultDataLoad)
			yield return 0;

		if(AssetBundleManager.LoadedCount() == 0  &&
		   !bLoadStart)
		{
			bLoadStart = true;

			yield return StartCoroutine(AssetBundleManager.LoadEnscryptBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_TBL")));
			yield return StartCoroutine(AssetBundleManager.LoadEnscryptBundleCoroutine2());
			bLoadStart = false;
		}

		if(AssetBundleManager.LoadedCount() == 1 &&
		   !bLoadStart)
		{
			bLoadStart = true;
			yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Texture_TeamLogo")));
			bLoadStart = false;
		}

		if ( isSemiFullVersion() )
		{
			if(AssetBundleManager.LoadedCount() >= 2)
				m_DownLoadSeq = PatchSequence.PatchSequence_ServerIPDown;	
		}
		else
		{
			if(AssetBundleManager.LoadedCount() == 2 &&
			   !bLoadStart )
			{
				bLoadStart = true;
				yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Game")));
				bLoadStart = false;
			}
			
			
			if(AssetBundleManager.LoadedCount() >= 3)			
				m_DownLoadSeq = PatchSequence.PatchSequence_ServerIPDown;	
		}
	}
	
	public bool IsComplete()
	{
		return m_DownLoadSeq == PatchSequence.PatchSequence_Complete;
	}	
	// 어플리케이션 버전을 체크해 다운로드 가능한지 검사한다.
	public bool IsMajorVersionFail()
	{
		return m_DownLoadSeq == PatchSequence.PatchSequence_MajorVersionFail;
	}
	/// <summary>
	/// Display name of the file being downloaded. It is empty before the first file starts and
	/// outside ServerDataDown.
	/// </summary>
	public string GetFileNameString()
	{
		string str = string.Empty;
		if(m_CurDownCount < 0)
			return str;
		
		switch(m_DownLoadSeq)
		{
			case PatchSequence.PatchSequence_ServerDataDown:
			{
				str = m_PatchNeedDataLists[m_CurDownCount].strDpName;			
			}
			break;
		}		
		
		return str;
	}	
	/// <summary>
	/// At 0.98 or above it shows the extracting message; below that the cast truncates, so 0.456
	/// shows 45%.
	/// </summary>
	public string GetFileValueString()
	{
		string str = string.Empty;

		switch(m_DownLoadSeq)
		{
			case PatchSequence.PatchSequence_ServerDataDown:
			{
				if(AssetBundleManager.GetCurDownloadProgress() >= 0.98f)
					str = "압축해제 중";
				else
					str = string.Format("다운로드 중 {0}%", (int)(AssetBundleManager.GetCurDownloadProgress() * 100f));			
			}
			break;
		}		
		
		return str;
	}	
	/// <summary>
	/// Finished files plus the fraction of the current file, divided by the needed count. For
	/// example, 4 needed, 1 finished and the current file at 0.5 gives 0.25 + 0.125 = 0.375.
	/// </summary>
	public float GetProgress()
	{
		switch(m_DownLoadSeq)
		{
			case PatchSequence.PatchSequence_ServerDataDown:
			{
				float fProgress = (float)AssetBundleManager.GetLoadedAssetCount() / m_PatchNeedDataLists.Count;
				fProgress += AssetBundleManager.GetCurDownloadProgress() / m_PatchNeedDataLists.Count;
				return fProgress;
			
			}

			case PatchSequence.PatchSequence_PatchListDown:	
			{			
				return 0f;
			}						
				
		}
		
		return 0.0f;
	}

	public PatchSequence GetCurSeq()
	{
		return m_DownLoadSeq;
	}
	
	void Update()
	{
	}
	
	/// <summary>
	/// Overwrites NewPatchData.txt in the layout DownloadStart parses: a header line, then the
	/// major version and entry count, then one line per entry with version, name and display name,
	/// each followed by a comma.
	/// </summary>
	void WritePatchDataTxt()
	{
		String fileName = Application.persistentDataPath + "/" + "NewPatchData.txt";
        System.IO.FileInfo newTxt = new System.IO.FileInfo(fileName);

        System.IO.StreamWriter sw = null;
        sw = newTxt.CreateText();

		sw.WriteLine("PatchData,");
		sw.WriteLine(m_majorVersion.ToString() + ", " + m_CurrentLists.Count.ToString() + ",");
		
		for(int i = 0; i < m_CurrentLists.Count; i++)
		{
			sw.WriteLine(m_CurrentLists[i].verNum.ToString() + "," + m_CurrentLists[i].strName + "," + m_CurrentLists[i].strDpName +",");
		}		

		sw.Close();		
	}
	

	/// <summary>
	/// Starts the file downloads prepared by DownloadPatchList, with bLoadStart cleared for the
	/// next stage.
	/// </summary>
	public void DownloadPatchStart()
	{
		m_DownLoadSeq = PatchSequence.PatchSequence_ServerDataDown;
		bLoadStart = false;
	}
}
