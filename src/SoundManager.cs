/*
 * Plays in-game effect sounds, background music and a per-player cheer song, with volumes taken
 * from saved settings. Initialize must run once before playback. It finds the effect and BGM
 * objects in the scene by name, records each one's authored AudioSource volume as a base, and
 * creates the cheer-song object. Playback scales those bases by the current setting, and
 * m_bActiveSoundSystem turns most calls into no-ops. Update runs two fades: a per-frame drop for
 * the cheer song and a time-based drop for BGM tracks queued by FadeOutBGM.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// The authored volume of each effect object, captured at Initialize; the settings act as
	/// multipliers of these.
	/// </summary>
	private float[] m_SoundVolumeList;
	private float[] m_BGMVolumeList;

	private GameObject m_CheerSong;
	private bool m_bActiveSoundSystem = true;
	/// <summary>
	/// While this is set, Update lowers the cheer song's volume and IsCheerSongPlaying reports
	/// true.
	/// </summary>
	private bool m_bCheerSongVolumeDecrase;

	/// <summary>
	/// The current BGM level, applied to newly played tracks and to the cheer song.
	/// </summary>
	private float m_fCurBGVolume;
	private bool m_bInitialize;

	public void Initialize()
	{
		// This guard ensures that the scene lookups and the BGM prefab instantiation happen only
		// once.
		if(m_bInitialize == true)
			return;

		m_bInitialize = true;

		// Indices follow the GAME_SOUND values. A name not found in the scene leaves a null entry,
		// which the volume loops skip.
		m_SoundList = new GameObject[32];
		{
			m_SoundList[1] = GameObject.Find("Eff_Catch");
			m_SoundList[2] = GameObject.Find("Eff_DefenderCatch");
			
			m_SoundList[8] = GameObject.Find("Eff_SwingMiss");
			
			m_SoundList[23] = GameObject.Find("Judgment_Strike");
			m_SoundList[24] = GameObject.Find("Judgment_Strike2");
			m_SoundList[25] = GameObject.Find("Judgment_StrikeOut");
			
			m_SoundList[11] = GameObject.Find("Judgment_Ball");
			m_SoundList[12] = GameObject.Find("Judgment_Ball2");
			m_SoundList[13] = GameObject.Find("Judgment_Ball3");
			m_SoundList[15] = GameObject.Find("Judgment_FourBall");
			
			m_SoundList[14] = GameObject.Find("Judgment_Foul");
			
			m_SoundList[4] = GameObject.Find("Eff_Hit1");
			m_SoundList[5] = GameObject.Find("Eff_Hit2");
			m_SoundList[6] = GameObject.Find("Eff_Hit3");
			
			m_SoundList[0] = GameObject.Find("Eff_Bunt");
			m_SoundList[3] = GameObject.Find("Eff_FenceCollition");		
			
			m_SoundList[20] = GameObject.Find("Judgment_Out");
			m_SoundList[21] = GameObject.Find("Judgment_Safe");
			m_SoundList[18] = GameObject.Find("Judgment_HomeOut");
			m_SoundList[19] = GameObject.Find("Judgment_HomeSafe");
			
			m_SoundList[9] = GameObject.Find("Eff_Throw");
			m_SoundList[7] = GameObject.Find("Eff_Score");
			
			m_SoundList[31] = GameObject.Find("Spectator_Idle");
			m_SoundList[28] = GameObject.Find("Spectator_Crowd1");
			m_SoundList[29] = GameObject.Find("Spectator_Crowd2");
			m_SoundList[30] = GameObject.Find("Spectator_Crowd3");
			
			m_SoundList[26] = GameObject.Find("Spectator_balloon1");
			m_SoundList[27] = GameObject.Find("Spectator_balloon2");
			
			m_SoundList[10] = GameObject.Find("Eff_Time");
			
			m_SoundList[16] = GameObject.Find("Judgment_HitByPitch");
			
			m_SoundList[17] = GameObject.Find("Judgment_HomeRun");
			
			m_SoundList[22] = GameObject.Find("Judgment_Fair");

			m_SoundVolumeList = new float[32];

			// The loop bound is eGS_MAX, so it must not exceed the 32 allocated slots.
			for(int i=0;i<(int)GAME_SOUND.eGS_MAX;++i)
			{
				if(null != m_SoundList[i])
				{
					m_SoundVolumeList[i] = m_SoundList[i].audio.volume;
				}
			}

		}

		bool bSoundInit = false;

		// The BGM objects come from this instantiated prefab, so the BGM lookups below must follow
		// it.
		Object obj = Resources.Load("UI/SoundBGMGroup");
		Instantiate(obj);
		bSoundInit = true;

		m_CheerSong = new GameObject("PlayerCheer");
		m_CheerSong.AddComponent("AudioSource");

		if(true == bSoundInit)
		{
			m_BGMList = new GameObject[5];
			m_BGMList[(int)GAME_BGM.eGB_LINEUP] = GameObject.Find("BGM_LineUp");
			m_BGMList[(int)GAME_BGM.eGB_INNING] = GameObject.Find("BGM_Inning");
			m_BGMList[(int)GAME_BGM.eGB_CHANGE] = GameObject.Find("BGM_Change");
			m_BGMList[(int)GAME_BGM.eGB_RESULT_WIN] = GameObject.Find("BGM_Result_win");
			m_BGMList[(int)GAME_BGM.eGB_RESULT_LOSE] = GameObject.Find("BGM_Result_lose");

			m_BGMVolumeList = new float[5];

			for (int i = 0; i < (int)GAME_BGM.eGB_MAX; ++i)
			{
				if(null != m_BGMList[i])
				{
					m_BGMVolumeList[i] = m_BGMList[i].audio.volume;
				}
			}
		}

		// The saved BGM setting multiplied by SOUND_LIMIT_VALUE gives the starting level.
		m_fCurBGVolume = GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_bgmVolume * GlobalDefine.SOUND_LIMIT_VALUE;
	}

	public void SetActiveSoundSystem(bool bActive)
	{
		m_bActiveSoundSystem = bActive;
	}

	public void PlaySound(GAME_SOUND gameSound)
	{
		if(false == m_bActiveSoundSystem)
			return;

		// A sound that is already playing is not restarted, so rapid repeats collapse into one.
		if(m_SoundList[(int)gameSound].audio.isPlaying == true)
			return;

		float fVolume = GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_effVolume;

		switch(gameSound)
		{
		case GAME_SOUND.eGS_SPECTATOR_BALLOON1:
		case GAME_SOUND.eGS_SPECTATOR_BALLOON2:
		case GAME_SOUND.eGS_SPECTATOR_CROWD1:
		case GAME_SOUND.eGS_SPECTATOR_CROWD2:
		case GAME_SOUND.eGS_SPECTATOR_CROWD3:
		case GAME_SOUND.eGS_SPECTATORIDLE:
			{
				// Crowd and balloon sounds are scaled again by the in-game limit, on top of the
				// effect setting.
				fVolume *= GlobalDefine.SOUND_LIMIT_VALUE_INGAME;
			}break;
		}

		// The final volume is base times setting; for example, a base of 0.8 with a setting of 0.5
		// plays at 0.4.
		m_SoundList[(int)gameSound].audio.volume = m_SoundVolumeList[(int)gameSound] * fVolume;
		m_SoundList[(int)gameSound].audio.Play();
	}

	public void StopSound(GAME_SOUND gameSound)
	{
		if(false == m_bActiveSoundSystem)
			return;

		m_SoundList[(int)gameSound].audio.Stop();
	}

	public void PlayBGM(GAME_BGM gameBGM)
	{
		if(false == m_bActiveSoundSystem)
			return;

		if(null == m_BGMList)
			return;

		// Unlike SetBgSoundVolume, this does not multiply in the track's recorded base volume.
		m_BGMList[(int)gameBGM].audio.volume = m_fCurBGVolume;
		m_BGMList[(int)gameBGM].audio.Play();
	}

	public void StopBGM(GAME_BGM gameBGM)
	{
		if(false == m_bActiveSoundSystem)
			return;

		if(null == m_BGMList)
			return;

		m_BGMList[(int)gameBGM].audio.Stop();
	}

	public void FadeOutBGM(GAME_BGM gameBGM)
	{
		if(false == m_bActiveSoundSystem)
			return;
		
		if(null == m_BGMList)
			return;

		// This only queues the track; Update lowers its volume and stops it at zero.
		m_FadeOutAudioList.Add(m_BGMList[(int)gameBGM]);
	}

	public void SetEffectSoundVolume(float volume)
	{
		for(int i=0;i<(int)GAME_SOUND.eGS_MAX;++i)
		{
			if(null != m_SoundList[i])
				m_SoundList[i].audio.volume = m_SoundVolumeList[i] * volume;
		}
	}

	public void SetBgSoundVolume(float volume)
	{
		if(null == m_BGMList || null == m_CheerSong)
			return;
		for(int i=0;i<(int)GAME_BGM.eGB_MAX;++i)
		{
			if(null != m_BGMList[i])
				m_BGMList[i].audio.volume = m_BGMVolumeList[i] * volume;
		}
		// Stored so that later PlayBGM and PlayCheerSong calls use the new level.
		m_fCurBGVolume = volume;

		// IsCheerSongPlaying is also true during a fade or when the system is inactive, so the
		// cheer volume is set in those cases too.
		if(IsCheerSongPlaying())
		{
			m_CheerSong.GetComponent("AudioSource").audio.volume = m_fCurBGVolume;
		}
	}

	public void SetBroadCastVolume(float volume)
	{
		GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_broadcastVolume = volume;
	}

	public void PlayCheerSong(string name)
	{
		if(!m_bActiveSoundSystem || null == m_CheerSong)
			return;
		// An empty name or "-" means there is no cheer song to play.
		if(name == string.Empty || name=="-")
			return;

		// Starting a new song cancels any fade in progress.
		m_bCheerSongVolumeDecrase = false;
		// The bundle name and the asset path are both built from the song name.
		AudioClip audioClip = AssetBundleManager.LoadUncompressedAssetBundleData_MainAsset("AssetBundle_Cheersong_" + name, "CheerSong/"+name) as AudioClip;

		m_CheerSong.GetComponent("AudioSource").audio.clip = audioClip;
		m_CheerSong.GetComponent("AudioSource").audio.Play();
		m_CheerSong.GetComponent("AudioSource").audio.volume = m_fCurBGVolume;
	}

	public void StartCheerSongVolumeDecrease()
	{
		m_bCheerSongVolumeDecrase = true;
	}

	public void StopCheerSong()
	{
		// This flag is cleared before the guard, so a fade ends even when sound is inactive.
		m_bCheerSongVolumeDecrase = false;

		if(false == m_bActiveSoundSystem || null == m_CheerSong)
			return;

		m_CheerSong.GetComponent("AudioSource").audio.Stop();
	}

	public void PauseCheerSong(bool bPause)
	{
		if(!m_bActiveSoundSystem || null == m_CheerSong)
			return;

		if(bPause)
		{
			m_CheerSong.GetComponent("AudioSource").audio.Pause();
		}
		else
		{
			m_CheerSong.GetComponent("AudioSource").audio.Play();
		}
	}

	public bool IsCheerSongPlaying()
	{
		// Returns true, not false, when the system is inactive, a fade is running or the object is
		// missing.
		if(false == m_bActiveSoundSystem || true == m_bCheerSongVolumeDecrase || null == m_CheerSong)
			return true;

		return m_CheerSong.GetComponent("AudioSource").audio.isPlaying;
	}

	private GameObject[] m_SoundList;
	private GameObject[] m_BGMList;
	
	private System.Collections.Generic.List<GameObject> m_FadeOutAudioList = new System.Collections.Generic.List<GameObject>();
	
	void Update()
	{
		if(true == m_bCheerSongVolumeDecrase && null != m_CheerSong)
		{
			// The volume drops by 0.02 per frame, so the fade speed depends on frame rate; from
			// 1.0 the song stops after 50 frames.
			m_CheerSong.GetComponent("AudioSource").audio.volume -= 0.02f;
			if(m_CheerSong.GetComponent("AudioSource").audio.volume <= 0.0f)
			{
				StopCheerSong();
			}
		}

		System.Collections.Generic.List<int> nDeletionList = new System.Collections.Generic.List<int>();
		for(int i=0;i<m_FadeOutAudioList.Count;++i)
		{
			// BGM fades are time-based at 0.3 per second, so a track at 0.6 reaches zero in about
			// two seconds.
			m_FadeOutAudioList[i].audio.volume -= (Time.deltaTime * 0.3f);
			if(m_FadeOutAudioList[i].audio.volume <= 0.0f)
			{
				// The track's enum value is recovered from its position in m_BGMList.
				StopBGM((GAME_BGM)System.Array.IndexOf(m_BGMList, m_FadeOutAudioList[i]));
				nDeletionList.Add(i);
			}
		}
		// Entries are removed from last to first so that the earlier stored indices stay valid.
		for(int i=nDeletionList.Count-1;i>=0;--i)
		{
			m_FadeOutAudioList.RemoveAt(nDeletionList[i]);
		}
	}
}
