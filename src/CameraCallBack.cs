/*
 * Switches the shaders of the parent's ShadowLinker around each render of this camera:
 * ChangeWBShader before it, ChangeDiffuseShader after it.
 */
using UnityEngine;

public class CameraCallBack : MonoBehaviour
{
	private ShadowLinker m_ShadowLinker;
	
	private void Start()
	{
		m_ShadowLinker = transform.parent.GetComponent<ShadowLinker>();
	}
	
	private void OnPreRender()
	{
		m_ShadowLinker.ChangeWBShader();
	}
	
	private void OnPostRender()
	{
		m_ShadowLinker.ChangeDiffuseShader();
	}
}
