using UnityEngine;

// 리소스는 [TileX * TileY] 가로로 이미지 배열 - Primitive만 적용
public class TileUVAnimator : MonoBehaviour 
{
	Renderer m_Renderer;
	
	public int m_TileX = 1;
	public int m_TileY = 1;
	
	public int m_FPS = 1;

	Vector2 m_TextureScale 		= Vector2.zero;
	Vector2 m_OldTextureScale 	= Vector2.zero;
	int		m_LatsIndex			= -1;

	void Start()	
	{
		// With 4 by 2 tiles, the scale is (0.25, 0.5).
		m_TextureScale = new Vector2(1f/m_TileX, 1f/m_TileY);

		m_Renderer = renderer;

		// This disables the component, but the code still continues and reads the material below.
		if (null == m_Renderer)
		{
			enabled = false;
		}

		m_OldTextureScale = m_Renderer.material.GetTextureScale("_MainTex");

		// A single-column strip keeps the material's existing x scale.
		if (m_TileX == 1)
		{
			m_TextureScale.x = m_OldTextureScale.x;
		}

		m_Renderer.material.SetTextureScale("_MainTex", m_TextureScale);
	}

	void UpdateTileLine()
	{
		// The frame index comes from level time, so all instances stay in step. For example, 3.5 s
		// at 4 FPS with 8 tiles gives frame 14 % 8 = 6.
		int index			= (int)(Time.timeSinceLevelLoad * m_FPS) % (m_TileX * m_TileY);
		
		if (index != m_LatsIndex)
		{
			// This divides by m_TileY, which assumes the strip is vertical; frame 0 is the top row.
			float offsetY	= (float)(index + 1) / m_TileY;
			
			Vector2 offset	= new Vector2(1, 1-offsetY);	//텍스쳐 이미지를 세로로 길이로  m_TileX * m_TileY을 만들어야 된다.
			m_Renderer.material.SetTextureOffset("_MainTex", offset);
			
			m_LatsIndex	= index;
		}
	}

	void UpdateTile()
	{
		int index = (int)(Time.timeSinceLevelLoad * m_FPS) % (m_TileX * m_TileY);
		// Split into horizontal and vertical index

		if (index != m_LatsIndex)
		{
			int uIndex = index % m_TileX;
			int vIndex = index / m_TileX;
			
			// Build offset
			// v coordinate is the bottom of the image in opengl so we need to invert.
			Vector2 offset = new Vector2(uIndex * m_TextureScale.x, 1.0f - m_TextureScale.y - vIndex * m_TextureScale.y);
			
			m_Renderer.material.SetTextureOffset("_MainTex", offset);

			m_LatsIndex	= index;
		}
	}
	
	void Update()									
	{	
		// Offsets update only while the object is visible, and frames resume by time when it
		// becomes visible again.
		if (renderer.isVisible == true)
		{
			if (m_TileX == 1)
			{
				UpdateTileLine();
			}
			else
			{
				UpdateTile();
			}
		}
	}
}
