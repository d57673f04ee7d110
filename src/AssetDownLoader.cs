/*
 * Downloads one asset bundle per component through Unity's cache and exposes the status, progress
 * and resulting bundle for polling. StartDownLoad runs only from eADS_NONE, the DataDown coroutine
 * sets the final status, and Update copies WWW progress into m_fLastProgress each frame while a
 * download is live.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Async Asset Down Load
/// </summary>
public class AssetDownLoader : MonoBehaviour {

	private AssetBundle m_AssetBundle;
	private WWW m_WWW;
	private ASSET_DOWN_STATUS m_Status;
	private float m_fLastProgress;

	private IEnumerator DataDown(string URL, int version)
	{
		// LoadFromCacheOrDownload reuses a copy already cached for this URL and version, and
		// otherwise downloads the bundle and caches it.
		m_WWW = WWW.LoadFromCacheOrDownload(URL, version);
		yield return m_WWW;
		
		// A failed download logs the error and resets the status to eADS_NONE so it can be
		// started again.
		if(!string.IsNullOrEmpty(m_WWW.error))
		{
			Debug.LogError(" AssetDownLoader Failed!! URL :" + URL + ", Version :" + version + ", Error :" + m_WWW.error);
			m_Status = ASSET_DOWN_STATUS.eADS_NONE;
		}
		else
		{
			m_AssetBundle = m_WWW.assetBundle;
			m_Status = ASSET_DOWN_STATUS.eADS_COMPLETE;
		}

        m_WWW.Dispose();
        m_WWW = null;
	}

	public void StartDownLoad( string URL, int version)
	{
		if(m_Status != ASSET_DOWN_STATUS.eADS_NONE)
		{
			Debug.LogWarning(" AssetDownLoader Already Started!! URL :" + URL + ", Version :" + version);
			return;
		}

		m_Status = ASSET_DOWN_STATUS.eADS_START;
		StartCoroutine(DataDown(URL, version));
	}

	public float GetProgress()
	{
		return m_fLastProgress;
	}

	public ASSET_DOWN_STATUS GetStatus()
	{
		return m_Status;
	}

	public AssetBundle GetAssetBundle()
	{
		return m_AssetBundle;
	}

	void Update()
	{
		if(m_WWW != null)
			m_fLastProgress = m_WWW.progress;
	}
}
