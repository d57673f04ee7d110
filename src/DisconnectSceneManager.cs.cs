/*
 * Scene component whose Start and Initialize are empty, so it does nothing.
 */
using UnityEngine;

public class DisconnectSceneManager : MonoBehaviour
{
	private void Start()
	{
	}

	private void Initialize()
	{
	}
}
