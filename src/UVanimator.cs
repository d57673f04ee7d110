/*
 * Scrolls the material's texture horizontally by m_ScrollSpeed UV units per second, continuing
 * from the offset the material had at Start.
 */
using UnityEngine;

public class UVanimator : MonoBehaviour 
{
	Material _material;
	
	public Vector2 _texOffset;
	public float m_ScrollSpeed = 1f;
	
	void Start()	
	{ 
		_material	= gameObject.renderer.material;

		_texOffset		= _material.GetTextureOffset("_MainTex");
	}
	
	void Update()									
	{	
		_texOffset.x	+= Time.deltaTime * m_ScrollSpeed;
		
		_material.SetTextureOffset("_MainTex", _texOffset);
	}
}
