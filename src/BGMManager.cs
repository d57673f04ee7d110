/*
 * Plays at most one background track at a time, chosen by E_BGM as an index into audioBGM. The
 * singleton is created on first access from a Resources prefab and survives scene loads.
 */
using UnityEngine;

public class BGMManager : MonoBehaviour
{
	private static BGMManager	instance = null;
	public static BGMManager Instance
	{
		get
		{
			// If the prefab or its component is missing, this returns null and tries again on the
			// next access.
			if(null == instance)
			{
				// 인스턴스 생성
		    	GameObject BGMObj = Instantiate(Resources.Load("Sound/BGM/BGM")) as GameObject;
				if(null != BGMObj)
				{
					BGMObj.name = "[BGM]";
					BGMManager bgmManager = BGMObj.GetComponent<BGMManager>();
					if(null != bgmManager)
					{
						instance = bgmManager;
					}
				}
			}
			return instance;
		}
	}

	public AudioSource[] audioBGM;
	private E_BGM		m_eBGM = E_BGM.TOTAL;


	void Start()
	{
		DontDestroyOnLoad(this);
	}		

	public void Init()
	{
		if(GlobalData.GetLevelManager() != null)
		{
			SetVolume(GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume * GlobalDefine.SOUND_LIMIT_VALUE);
		}
	}


	/// <summary>
	/// Plays the source at the m_eBGM index unless it is already playing, so the track does not
	/// restart, and stops all others.
	/// </summary>
	public void PlayBGM()
	{
		for( int i = 0; i < audioBGM.Length; ++i )
		{
			if( (int)m_eBGM == i )
			{
				if( false == audioBGM[i].isPlaying )
				{
					audioBGM[i].Play();
				}
			}
			else
			{
				audioBGM[i].Stop();
			}
		}

		SetVolume(GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume * GlobalDefine.SOUND_LIMIT_VALUE);

	}

	public void StopBGM()
	{
		m_eBGM = E_BGM.TOTAL;
		for( int i = 0; i < audioBGM.Length; ++i )
		{
			audioBGM[i].Stop();
		}
	}

	public void SetVolume(float vol)
	{
		for( int i = 0; i < audioBGM.Length; ++i )
		{
			audioBGM[i].volume = vol;
		}
	}

	public void SetBGM( E_BGM eBGM )
	{
		// Setting the same track again returns early and does not restart it.
		if( m_eBGM == eBGM )
		{
			return;
		}
		
		m_eBGM = eBGM;
		
		PlayBGM();
	}
}
