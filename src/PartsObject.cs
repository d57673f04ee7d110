/*
 * Holds a fixed-size array of GameObject parts that is filled slot by slot, then acts on every
 * non-null slot: destroying them, setting the main texture on parts matched by name, and toggling
 * their active state. Initilaize must run before SetObject and SetTexture, because those two index
 * the array without a null check.
 */
using UnityEngine;

public class PartsObject
{
    private GameObject[] m_Object;

    //----------------------------------------------------
    public PartsObject()
    {
		
    }
    ~PartsObject()
    {
        if (System.Object.ReferenceEquals(null, m_Object) == false)
        {
            m_Object = null;
        }
    }

    /// <summary>
    /// Replaces any earlier array without destroying the objects it held.
    /// </summary>
    public void Initilaize(int objectSize)
    {
        m_Object = new GameObject[objectSize];
    }
    public void Destroy()
    {
        if (System.Object.ReferenceEquals(null, m_Object))
            return;
        
        foreach (GameObject tempObj in m_Object)
        {
            if (System.Object.ReferenceEquals(null, tempObj) == false)
            {
                Object.Destroy(tempObj);
            }
        }
    }
    public void SetObject(int idx, GameObject go)
    {
        m_Object[idx] = go;
    }
    public void SetTexture(string name, Texture texture)
    {

            // No early exit, so every part with a matching name gets the texture, not just the
            // first one found.
            for (int i = 0; i < m_Object.Length; i++)
            {
                if (m_Object[i] != null && m_Object[i].name == name)
                {
                    // A matched part is expected to carry a SkinnedMeshRenderer.
                    SkinnedMeshRenderer sRenderer = m_Object[i].GetComponent<SkinnedMeshRenderer>();
                     // The texture goes on the part's own material, whatever its slot index.
                     sRenderer.material.SetTexture("_MainTex", texture);
                }
            }

    }

	public void SetActive(bool bActive)
	{
		if(m_Object == null)
			return;
		
		LevelOfDetail comp = null;
		
		for(int i = 0; i < m_Object.Length; i++)
		{
			if(m_Object[i] != null)
			{
				comp = m_Object[i].GetComponent<LevelOfDetail>();
                if (comp != null)
                {
                    // The LevelOfDetail component is told the new state before the GameObject
                    // itself is toggled.
                    comp.SetEnable(bActive);
                }

                m_Object[i].SetActive(bActive);
			}
		}
	}
}
