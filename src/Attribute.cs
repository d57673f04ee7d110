/*
 * Attaches a single MESH_ATTRIBUTE value to its GameObject.
 */
using UnityEngine;
using System;

public class Attribute : MonoBehaviour
{
	public MESH_ATTRIBUTE			m_MeshAttrib;
}
