/*
 * Keeps a cache of GameObjects keyed by string, held as children of this persistent component's
 * object. AddObj stores each key once and rebinds the materials on every renderer and projector to
 * the loaded shader with the same name. FindObj and DeactiveObj show or hide the cached object
 * itself, while GetObj returns an active copy. When the asset patch manager reports a semi-full
 * build, or a full build or editor run outside patch-editor test mode, GetObj and
 * GetObj_NoInstantiate skip the cache and instantiate from Resources by file name. DeleteObj and
 * ClearAll destroy cached objects and drop their keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;

public class PlayerCacheManager : MonoBehaviour
{

	/// <summary>
	/// Every stored object is parented under this manager, so the manager's persistence covers it.
	/// </summary>
	Dictionary<string, GameObject> dicObj = new Dictionary<string, GameObject>();
	public UILabel PlayerFontLabel;
	// Use this for initialization
	void Awake()
	{
		// Keeps the manager, and every cached child object, alive across scene loads.
		DontDestroyOnLoad(this);
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// An existing key returns false and leaves the cached object untouched, while a null obj
	/// returns true but stores nothing.
	/// </summary>
	public bool AddObj(string key, GameObject obj)
	{
		//일단 임시로 이렇게 밖에 고치지 못한다.
		//만약 오브젝트가 다른 오브젝트에 붙혀있다면 부모를 바꿔줌으로서 숨겨준다.
		if (dicObj.ContainsKey(key))
			return false;

		if (obj != null)
		{
			// The object moves out of its old hierarchy and now lives as long as the manager does.
			obj.transform.parent = gameObject.transform;

			SkinnedMeshRenderer[] renderers = obj.GetComponentsInChildren<SkinnedMeshRenderer>();
			for (int i = 0; i < renderers.Length; ++i)
			{
				//HDR 및 Tint가 지속적으로 발생하지만 게임 시작하기 전에는 따로 상화가 바뀔 일이 없기에 여기서 해줌
				for (int j = 0; j < renderers[i].materials.Length; j++)
				{
					string shaderName = renderers[i].materials[j].shader.name;
					// Looking up the material's own shader name rebinds it to the shader loaded in
					// this build, and a name with no match keeps the current shader and logs a
					// warning.
					Shader shader = Shader.Find(shaderName);

					if (shader != null)
					{
						renderers[i].materials[j].shader = shader;
					}
					else
					{
						Debug.LogWarning("unable to find shader : " + shaderName);
					}
				}
			}

			MeshRenderer[] meshRenderer;
			meshRenderer = obj.GetComponentsInChildren<MeshRenderer>();
			for (int i = 0; i < meshRenderer.Length; ++i)
			{
				for (int j = 0; j < meshRenderer[i].materials.Length; j++)
				{
					string shaderName = meshRenderer[i].materials[j].shader.name;
					Shader shader = Shader.Find(shaderName);

					if (shader != null)
					{
						meshRenderer[i].materials[j].shader = shader;
					}
					else
					{
						Debug.LogWarning("unable to find shader : " + shaderName);
					}
				}
			}

			SkinnedMeshRenderer[] renderer;
			renderer = obj.GetComponentsInChildren<SkinnedMeshRenderer>();
			for (int i = 0; i < renderer.Length; ++i)
			{
				for (int j = 0; j < renderer[i].materials.Length; j++)
				{
					string shaderName = renderer[i].materials[j].shader.name;
					Shader shader = Shader.Find(shaderName);

					if (shader != null)
					{
						renderer[i].materials[j].shader = shader;
					}
					else
					{
						Debug.LogWarning("unable to find shader : " + shaderName);
					}
				}
			}

			Projector[] projectors;
			projectors = obj.GetComponentsInChildren<Projector>();
			for (int i = 0; i < projectors.Length; ++i)
			{
				// Projectors with no material are skipped.
				if (projectors[i].material != null)
				{
					string shaderName = projectors[i].material.shader.name;
					Shader shader = Shader.Find(shaderName);

					if (shader != null)
					{
						projectors[i].material.shader = shader;
					}
					else
					{
						Debug.LogWarning("unable to find shader : " + shaderName);
					}
				}
			}
			dicObj.Add(key, obj);
		}
		return true;
	}

	public GameObject FindObj(string key)
	{
		GameObject obj = null;

		// An unknown key returns null and changes nothing.
		if(dicObj.TryGetValue(key, out obj))
		{
            obj.SetActive(true);
		}

		return obj;
	}

	public GameObject GetObj(string key, string FileName)
	{

		//에셋 패치프로그램이 풀버전 일때 or 확ㅈㄱ자 풀버전일 때 리턴
		if (GlobalData.GetAssetPatchManager().isSemiFullVersion() || (!GlobalData.GetAssetPatchManager().isPatchEditorTest() && (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())))
			return Instantiate(Resources.Load(FileName)) as GameObject;



		GameObject tempObj = null;

		if (dicObj.TryGetValue(key,out tempObj))
		{
            // The template is activated only so the copy starts active, then hidden again after
            // Instantiate.
            tempObj.SetActive(true);
		}
		else
		{
			return null;
		}

		GameObject temp = Instantiate(tempObj) as GameObject;
        tempObj.SetActive(false);
		return temp;
	}

	public GameObject GetObj_NoInstantiate(string key, string FileName)
	{

		//에셋 패치프로그램이 풀버전 일때 or 확ㅈㄱ자 풀버전일 때 리턴
		if (GlobalData.GetAssetPatchManager().isSemiFullVersion() || (!GlobalData.GetAssetPatchManager().isPatchEditorTest() && (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())))
			return Instantiate(Resources.Load(FileName)) as GameObject;

		GameObject tempObj = null;

		if (dicObj.TryGetValue(key, out tempObj))
		{	
		}
		else
		{
			return null;
		}

		// The cached object itself is returned with its active state unchanged, so the caller
		// shares it with the cache.
		return tempObj;
	}

    public void DeactiveObj(string key)
    {
        GameObject tempObj = null;

        if (dicObj.TryGetValue(key, out tempObj))
        {
            tempObj.SetActive(false);
        }
    }

    public void DeactiveObjAll()
    {
        foreach (GameObject info in dicObj.Values)
        {
            // Unity objects compare equal to null once destroyed, so entries destroyed elsewhere
            // are skipped here.
            if (info != null)
            {
                info.SetActive(false);
            }
        }
    }

	public void DeleteObj(string key)
	{
		GameObject obj = null;

		if (dicObj.TryGetValue(key, out obj))
		{
			if (obj != null)
				Destroy(obj);
		}

		// The key is removed even when it was absent or held null, so a later AddObj can reuse it.
		dicObj.Remove(key);
	}

	public void ClearAll()
	{
		foreach (GameObject info in dicObj.Values)
		{
			if (info != null)
			{
				Destroy(info);
			}
		}

		// Clearing only after the loop avoids changing the dictionary while its Values are
		// enumerated.
		dicObj.Clear();
	}
}
