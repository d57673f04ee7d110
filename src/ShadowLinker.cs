/*
 * Drives a character's projected shadow and the shaders on its body parts. All descendants are
 * indexed by name once, lazily, from Start or from the first FindBiped call. Start then looks up
 * the hip bone, the shadow projector, the shadow camera and eleven body-part objects. Each frame,
 * Update places the projector, and the camera if present, over the hip bone at fixed heights.
 * ChangeDiffuseShader and ChangeWBShader set every part's material to one of the two shaders found
 * at start, so Start must run before either is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShadowLinker : MonoBehaviour
{
    Dictionary<string, GameObject> m_BipedFinder;
	GameObject m_Biped001;
	GameObject m_ShadowProj;
	GameObject m_ShadowCamera;

    GameObject[] m_Material;
    Shader m_WBShader;
    Shader m_MDiffuseShader;

    int m_ChildCount;

    private void ChildCallBack(GameObject child)
    {
        // Dictionary.Add throws on a repeated child name, so descendant names must be unique.
        m_BipedFinder.Add(child.name, child);
        m_ChildCount++;
    }

	// Use this for initialization
	void Start () 
	{
		if(m_BipedFinder == null)
		{
			m_BipedFinder = new Dictionary<string, GameObject>();
			GameObjectUtil.IterateChildren(gameObject, new GameObjectUtil.ChildHandler(ChildCallBack), true);
		}

		m_Biped001 = FindBiped("Bip001");
		m_ShadowProj = FindBiped("ShadowProj");
		m_ShadowCamera = FindBiped("ShadowCamera");

        // Slots 0 to 9 must all resolve, because the shader swaps use them without checking; slot
        // 10, the bat, may be missing.
        m_Material = new GameObject[11];
        m_Material[0] = FindBiped("Arm");
        m_Material[1] = FindBiped("Back_name");
        m_Material[2] = FindBiped("Back_number");
        m_Material[3] = FindBiped("Cap");
        m_Material[4] = FindBiped("Face");
        m_Material[5] = FindBiped("L_hand");
        m_Material[6] = FindBiped("Pants");
        m_Material[7] = FindBiped("R_hand");
        m_Material[8] = FindBiped("Shose");
        m_Material[9] = FindBiped("Up_body");
        m_Material[10] = FindBiped("Bat_00");

        // Both shaders are looked up once here, and Shader.Find returns null for a shader that is
        // not in the build.
        m_WBShader = Shader.Find("FullCount/Basic");
        m_MDiffuseShader = Shader.Find("Mobile/Diffuse");
	}

    public void ChangeDiffuseShader()
    {
        // Reading renderer.material gives that renderer its own material instance, so the swap
        // affects only this character.
        m_Material[ 0].renderer.material.shader = m_MDiffuseShader ;
        m_Material[ 1].renderer.material.shader = m_MDiffuseShader ;
        m_Material[ 2].renderer.material.shader = m_MDiffuseShader ;
        m_Material[ 3].renderer.material.shader = m_MDiffuseShader ;
        m_Material[ 4].renderer.material.shader = m_MDiffuseShader ;
        m_Material[ 5].renderer.material.shader = m_MDiffuseShader ;
        m_Material[ 6].renderer.material.shader = m_MDiffuseShader ;
        m_Material[ 7].renderer.material.shader = m_MDiffuseShader ;
        m_Material[ 8].renderer.material.shader = m_MDiffuseShader ;
        m_Material[ 9].renderer.material.shader = m_MDiffuseShader ;
        if ( m_Material[10] != null ) m_Material[10].renderer.material.shader = m_MDiffuseShader ;
    }

    public void ChangeWBShader()
    {
        m_Material[ 0].renderer.material.shader = m_WBShader ;
        m_Material[ 1].renderer.material.shader = m_WBShader ;
        m_Material[ 2].renderer.material.shader = m_WBShader ;
        m_Material[ 3].renderer.material.shader = m_WBShader ;
        m_Material[ 4].renderer.material.shader = m_WBShader ;
        m_Material[ 5].renderer.material.shader = m_WBShader ;
        m_Material[ 6].renderer.material.shader = m_WBShader ;
        m_Material[ 7].renderer.material.shader = m_WBShader ;
        m_Material[ 8].renderer.material.shader = m_WBShader ;
        m_Material[ 9].renderer.material.shader = m_WBShader ;
        if ( m_Material[10] != null ) m_Material[10].renderer.material.shader = m_WBShader ;
    }

   public  GameObject FindBiped(string bipedName)
    {
        if (m_BipedFinder == null)
        {
            m_BipedFinder = new Dictionary<string, GameObject>();
            GameObjectUtil.IterateChildren(gameObject, new GameObjectUtil.ChildHandler(ChildCallBack), true);
        }

        GameObject bipedObject = null;
        m_BipedFinder.TryGetValue(bipedName, out bipedObject);
        return bipedObject;
    }

    // 바이페드 가지고 있는 함수 그대로
    public void DetachAll()
    {
        // The name map must already exist, so Start or FindBiped has to run first; every indexed
        // object loses its direct children.
        foreach (KeyValuePair<string, GameObject> pair in m_BipedFinder)
        {            
            pair.Value.transform.DetachChildren();
        }
    }

	void Update()
	{	
		// 볼의 엉덩이 위치에 그림자를 계산하자.
        if (m_ShadowProj != null && m_Biped001 != null)
        {
            // Only x and z follow the hip; y is replaced by fixed heights, with the camera placed
            // above the projector.
            Vector3 test = m_Biped001.transform.position;
            if (m_ShadowCamera != null)
            {
                test.y = 8.6f;
                m_ShadowProj.transform.position = test;
                test.y = 11.3f;
                m_ShadowCamera.transform.position = test;
            }
            else
            {
                test.y = 0.5f;
                m_ShadowProj.transform.position = test;
            }
        }
	}
}
