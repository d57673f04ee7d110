/*
 * Keeps one of its level objects active and reports whether that level's skinned mesh is on
 * screen. Start caches each object's SkinnedMeshRenderer and activates only the current level.
 * ProcessLOD swaps the active object when a caller passes a new level index, but only after the
 * component has been enabled with SetEnable.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Misc/LevelOfDetail")]
public class LevelOfDetail : MonoBehaviour
{
    enum LOD_LEVEL
    {
        LOD0,
        LOD1,
        LOD2,
    };
    public GameObject[] LOD_OBJECT;
    /// <summary>
    /// Current level; it defaults to LOD0, the first object.
    /// </summary>
    private LOD_LEVEL LOD;
    public SkinnedMeshRenderer[] LOD_SKIND;
    private bool m_bEnable;
    void Start()
    {
        LOD_SKIND = new SkinnedMeshRenderer[LOD_OBJECT.Length];
        for (int i = 0; i < LOD_OBJECT.Length; i++)
        {
            LOD_SKIND[i] = LOD_OBJECT[i].GetComponent<SkinnedMeshRenderer>();
            LOD_OBJECT[i].SetActive(false);
        }
        LOD_OBJECT[(int)LOD].SetActive(true);
    }

    public void SetEnable(bool bEnable)
    {
        m_bEnable = bEnable;
    }

    public bool GetEnable()
    {
        return m_bEnable;
    }

    public bool IsVisible()
    {
        // Builds the renderer cache if Start has not run yet.
        if (null == LOD_SKIND)
        {
            LOD_SKIND = new SkinnedMeshRenderer[LOD_OBJECT.Length];
            for (int i = 0; i < LOD_OBJECT.Length; i++)
            {
                if (null == LOD_OBJECT[i])
                {
                    Debug.Log("IsVisible");
                }
                LOD_SKIND[i] = LOD_OBJECT[i].GetComponent<SkinnedMeshRenderer>();
            }
        }
        int iLOD = (int)this.LOD;
        // A level past the cache or a missing object counts as not visible.
        if (iLOD >= LOD_SKIND.Length || null == LOD_OBJECT[iLOD])
            return false;
        return this.LOD_SKIND[(int)LOD].isVisible;
    }
    public void ResetLOD()
    {
        // Needs at least three objects; it re-applies the active state for the current level.
        switch (LOD)
        {
            case LOD_LEVEL.LOD0:
                LOD_OBJECT[0].SetActive(true);
                LOD_OBJECT[1].SetActive(false);
                LOD_OBJECT[2].SetActive(false);
                break;
            case LOD_LEVEL.LOD1:
                LOD_OBJECT[0].SetActive(false);
                LOD_OBJECT[1].SetActive(true);
                LOD_OBJECT[2].SetActive(false);
                break;
            case LOD_LEVEL.LOD2:
                LOD_OBJECT[0].SetActive(false);
                LOD_OBJECT[1].SetActive(false);
                LOD_OBJECT[2].SetActive(true);
                break;
            default:
                break;
        }
    }
    public void ProcessLOD(int iLOD)
    {
        if (!m_bEnable)
        {
            return;
        }
        // Nothing is swapped when there are fewer than two objects, and the global LOD object must
        // be set.
        if (LOD_OBJECT.Length == 1 || LOD_OBJECT.Length == 0)
        {
            return;
        }
        if (GlobalData.g_LODObject == null)
        {
            return;
        }
        if (iLOD == (int)LOD)
            return;
        // The old level is deactivated before switching; iLOD must be a valid index into
        // LOD_OBJECT.
        LOD_OBJECT[(int)LOD].SetActive(false);
        LOD = (LOD_LEVEL)iLOD;
        LOD_OBJECT[(int)LOD].SetActive(true);
    }
}
