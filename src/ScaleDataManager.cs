/*
 * Holds per-bone scale overrides for a character and reapplies them every frame. ScaleDataManager
 * fills a map of ScaleData entries keyed by bone name, taking values either from a scale table
 * looked up by UID or from the bones' current transforms. It resolves each name through a
 * BipedLinker, which must be set before either load. While ActiveUpdate is on, its LateUpdate
 * writes each stored scale back onto its bone; positions are stored but never applied. ScaleDataED
 * carries the same values as a component.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScaleData
{
    public GameObject m_GameObject = null;
    public GameObject m_ParentObject = null;
    public Vector3 m_Scale = new Vector3(1, 1, 1);
    public Vector3 m_Position = Vector3.zero;

    public void SetLocalScale(Vector3 scale)
    {
        m_Scale = scale;
    }

    public Vector3 GetLocalScale()
    {
        return m_Scale;
    }

    public void SetLocalPosition(Vector3 pos)
    {
        m_Position = pos;
    }

    public Vector3 GetLocalPosition()
    {
        return m_Position;
    }

    public void SetGameObject(GameObject go)
    {
        m_GameObject = go;
    }

    public GameObject GetGameObject()
    {
        return m_GameObject;
    }

    public void SetParent(GameObject go)
    {
        m_ParentObject = go;
    }

    public GameObject GetParent()
    {
        return m_ParentObject;
    }
}
public class ScaleDataED : MonoBehaviour
{
    public GameObject m_ParentObject = null;
    public Vector3 m_Scale = new Vector3(1, 1, 1);
    public Vector3 m_Position = Vector3.zero;
    public bool m_bScaleChange = true ;

    public void SetLocalScale(Vector3 scale)
    {
        Debug.Log(" Set Local Scale " + scale );
        m_Scale = scale;
    }

    public Vector3 GetLocalScale()
    {
        return m_Scale;
    }

    public void SetLocalPosition(Vector3 pos)
    {
        m_Position = pos;
    }

    public Vector3 GetLocalPosition()
    {
        return m_Position;
    }

    public void SetParentObject(GameObject go)
    {
        m_ParentObject = go;
    }

    public GameObject GetParentObject()
    {
        return m_ParentObject;
    }
    public void SetScaleChange( bool bChange)
    {
        m_bScaleChange = bChange;
    }

    public bool GetScaleChange()
    {
        return m_bScaleChange;
    }

    void Start()
    {

    }

    void OnDrawGizmos()
    {
    }
}
public class ScaleDataManager
{
    private Dictionary<string, ScaleData> m_BoneScaleList;
    private bool m_bScaleUpdate;
    private BipedLinker m_BipedLinker;

	/// <summary>
	/// Optional table; when it is null, LoadScaleData falls back to the level manager's shared
	/// table.
	/// </summary>
	public ScaleDataTBL ToolTBL ;

    public ScaleDataManager(ScaleDataTBL TBL = null)
    {
        m_BoneScaleList = new Dictionary<string, ScaleData>();
		ToolTBL = TBL ;
    }

    ~ScaleDataManager()
    {
       
    }

    public void SetBipedLinker(BipedLinker bipedLinker)
    {
        m_BipedLinker = bipedLinker;
    }

    public void ActiveUpdate()
    {
        m_bScaleUpdate = true;
    }

    public void DeActiveUpdate()
    {
        m_bScaleUpdate = false;
    }

    public void LoadScaleData(uint UID)
    {
        Debug.Log("LoadScaleData : " + UID);

		// The whole map is replaced, so a UID with no table entry leaves the map empty rather than
		// keeping the previous bones.
		m_BoneScaleList.Clear();


        ScaleData data;
        GameObject bibedObject = null;

        ScaleDataList sdl ;

		if( ToolTBL == null)
		{
        	sdl = GlobalData.GetLevelManager().m_ScaleDataTBL.GetScaleData((int)UID);
		}
		else
		{
			sdl = ToolTBL.GetScaleData((int)UID );
		}

        if (sdl == null)
        {
            Debug.LogError("Not Find Biped Data");
            return;
        }
    
		// m_szBipedName, localPos and localScale are parallel arrays read at the same index, so
		// the last two must be at least as long as the first; a repeated bone name makes
		// Dictionary.Add throw.
		for (int i = 0; i < sdl.m_szBipedName.Length; i++)
        {
            // A name the linker can't resolve still gets an entry with a null object, and
            // LateUpdate skips that entry.
            bibedObject = m_BipedLinker.FindBiped(sdl.m_szBipedName[i]);
            data = new ScaleData();
            data.SetGameObject(bibedObject);
            data.SetLocalPosition(sdl.localPos[i]);
            data.SetLocalScale(sdl.localScale[i]);
            m_BoneScaleList.Add(sdl.m_szBipedName[i], data);
        }
    }

    /// <summary>
    /// Snapshots the bones' current local position and scale instead of table values; every name
    /// must resolve to an object, since its transform is read directly.
    /// </summary>
    public void SetCurrScaleData(string[] szBipedName)
    {
        m_BoneScaleList.Clear();
        int nDataCount = szBipedName.Length;
        for (int i = 0; i < nDataCount; i++)
        {
            GameObject bibedObject = m_BipedLinker.FindBiped(szBipedName[i]);
            ScaleData data = new ScaleData();
            data.SetGameObject(bibedObject);
            data.SetLocalPosition(bibedObject.transform.localPosition);
            data.SetLocalScale(bibedObject.transform.localScale);
            m_BoneScaleList.Add(szBipedName[i], data);
        }
    }

    /// <summary>
    /// This class is not a MonoBehaviour, so Unity does not call this method; the owner must call
    /// it every frame.
    /// </summary>
    public void LateUpdate()
    {
        if (m_bScaleUpdate)
        {
            foreach (KeyValuePair<string, ScaleData> pair in m_BoneScaleList)
            {
                if (pair.Value.GetGameObject() != null)
                {
                    pair.Value.GetGameObject().transform.localScale = pair.Value.GetLocalScale();
                }
            }
        }
    }
}
