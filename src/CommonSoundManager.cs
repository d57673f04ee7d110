/*
 * Plays the shared interface and reward sound effects. Awake builds a table from sound type to
 * clip, loading each clip from Resources, and keeps the object alive across scene loads. PlaySound
 * creates one child GameObject with an AudioSource per sound type the first time that type plays,
 * names it after the enum value and reuses it afterwards. Replaying a type therefore restarts its
 * single source instead of stacking copies. The volume is the saved effect volume scaled by a
 * per-type factor, and OnApplicationQuit destroys the children it created.
 */
using UnityEngine;
using System.Collections.Generic;
// ---------------------------------------------
// Name : CommonSoundManager.cs
// Desc : 키음, 보상획득 효과음등등 공통되는 사운드 재생
// ---------------------------------------------
public class CommonSoundManager : MonoBehaviour
{
	/// <summary>
	/// Clip for each sound type; some keys hold null on purpose, and the table is filled only once
	/// even if Initialize runs again.
	/// </summary>
	Dictionary<E_COMMON_SOUND, AudioClip> hashSound;
	/// <summary>
	/// Child objects made by PlaySound, at most one per sound type, searched by name in FindSound.
	/// </summary>
	List<GameObject> listSound;

	public void Initialize()
	{
		// Recreated on every call, while the clip table below is built only on the first call.
		listSound = new List<GameObject>();
		if( null == hashSound )
		{
			hashSound = new Dictionary<E_COMMON_SOUND, AudioClip>();
			// A null clip keeps the key present, so TryGetValue succeeds but PlaySound plays
			// nothing for it.
			hashSound.Add( E_COMMON_SOUND.eCS_LOGO,						null );

			hashSound.Add( E_COMMON_SOUND.eCS_MAIN_SELECT,				_LoadAudio( "Sound/CommonSound/eff_main_select" ) );

			hashSound.Add( E_COMMON_SOUND.eCS_COMMON_SELECT,			_LoadAudio( "Sound/CommonSound/eff_common_select" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_COMMON_OK,				_LoadAudio( "Sound/CommonSound/eff_common_ok" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_COMMON_CANCEL,			_LoadAudio( "Sound/CommonSound/eff_common_cancle" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_COMMON_NEXT,				_LoadAudio( "Sound/CommonSound/eff_common_next" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_COMMON_PREV,				_LoadAudio( "Sound/CommonSound/eff_common_prev" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_OPEN_POPUP,				_LoadAudio( "Sound/CommonSound/eff_common_popup" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_SUCCESS_MISSION,			_LoadAudio( "Sound/CommonSound/eff_common_sucess" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_GET_GOLD,					_LoadAudio( "Sound/CommonSound/eff_common_getreward_Gold" ) );

			hashSound.Add( E_COMMON_SOUND.eCS_GET_ITEM,					_LoadAudio( "Sound/CommonSound/eff_common_getreward_Item" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_CARD_ROULETTE_STAY,		_LoadAudio( "Sound/CommonSound/eff_common_roulette_Stay" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_CARD_ROULETTE_OK_1,		_LoadAudio( "Sound/CommonSound/eff_common_roulette_ok1" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_CARD_ROULETTE_OK_5,		_LoadAudio( "Sound/CommonSound/eff_common_roulette_ok5" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_CARD_ROULETTE_OK_10,		_LoadAudio( "Sound/CommonSound/eff_common_roulette_ok10" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_CARD_ROULETTE_LUCKY,		_LoadAudio( "Sound/CommonSound/eff_common_roulette_lucky" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_CARD_MIX_RANDOM,			_LoadAudio( "Sound/CommonSound/eff_common_mixrandom" ) );

			// The MIX_SUCCESS key loads the "mixup_success" clip and MIX_FAILED loads
			// "mixup_fail".
			hashSound.Add( E_COMMON_SOUND.eCS_CARD_MIX_SUCCESS,			_LoadAudio( "Sound/CommonSound/eff_common_mixup_success" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_CARD_MIX_FAILED,			_LoadAudio( "Sound/CommonSound/eff_common_mixup_fail" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_ITEM_RANDOMBOX,			_LoadAudio( "Sound/CommonSound/eff_common_randombox" ) );
			hashSound.Add( E_COMMON_SOUND.eCS_ITEM_RANDOMBOX_OK,		null );
			hashSound.Add( E_COMMON_SOUND.eCS_ITEM_LUCKYBOX,			null );
			hashSound.Add( E_COMMON_SOUND.eCS_ITEM_LUCKYBOX_OK,			null );
			hashSound.Add( E_COMMON_SOUND.eCS_COMMON_PLAYBALL,			_LoadAudio( "Sound/CommonSound/eff_playball" ) );

			hashSound.Add( E_COMMON_SOUND.eCS_ITEM_PACKAGE,				_LoadAudio( "Sound/CommonSound/eff_Common_Package" ) );
		}
	}

	AudioClip _LoadAudio( string szPath )
	{
		// The "as" cast gives null when the loaded asset is not an AudioClip, so such keys behave
		// like the null entries.
		AudioClip audio = Resources.Load( szPath ) as AudioClip;
		return audio;
	}

	void Awake()
	{
		Initialize();
		// The sources are parented to this transform, so they survive scene changes along with the
		// table.
		GameObject.DontDestroyOnLoad( this );
	}

	public void PlaySound( E_COMMON_SOUND eType )
	{
		AudioClip audio;
		if( hashSound.TryGetValue( eType, out audio ) )
		{
			if( null != audio )
			{
				AudioSource audioSrc;
				// The child is named after the enum value, for example "eCS_COMMON_OK", and that
				// name is the lookup key.
				GameObject obj = FindSound( eType.ToString() );
				if( null == obj )
				{
					obj = new GameObject( eType.ToString() );
					obj.transform.parent = this.transform;
					audioSrc = obj.AddComponent< AudioSource >();
					listSound.Add( obj );
				}
				else
				{
					audioSrc = obj.GetComponent< AudioSource >();
				}

				audioSrc.clip = audio;
				// With a saved effect volume of 0.8, the volume is 0.8 for PLAYBALL and 0.8 × 0.3
				// = 0.24 for every other type.
				audioSrc.volume = (float)GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_effVolume * _GetVolumeTypeOffset( eType );
				audioSrc.Play();
			}
		}
	}

	public void StopSound( E_COMMON_SOUND eType )
	{
        AudioClip audio;
        if( hashSound.TryGetValue( eType, out audio ) )
		{
			// Searches the whole scene by name with GameObject.Find rather than listSound; nothing
			// happens if that type was never played.
			GameObject obj = GameObject.Find( eType.ToString() );
			if( null != obj )
			{
				AudioSource comp = obj.GetComponent< AudioSource >();
				comp.clip = audio;
				comp.Stop();
			}
		}
	}

	/// <summary>
	/// Linear search that returns the first child with that name, or null when none matches.
	/// </summary>
	public GameObject FindSound( string szname )
	{
		foreach( GameObject obj in listSound )
		{
			if( obj.name == szname )
				return obj;
		}
		return null;
	}

	float _GetVolumeTypeOffset( E_COMMON_SOUND eType )
	{
		switch( eType )
		{
			case E_COMMON_SOUND.eCS_COMMON_PLAYBALL:
				return 1.0f;
			default:
				return 0.3f;
		} // Switch End
	}
	
	/// <summary>
	/// Destroys every created source child, then empties the list.
	/// </summary>
	void OnApplicationQuit()
	{
		for( int i = 0; i < listSound.Count; i++ )
		{
			MonoBehaviour.DestroyImmediate( listSound[i] );
		}
		listSound.Clear();
	}
}
