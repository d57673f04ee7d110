/*
 * Declares a class whose two private methods have empty bodies.
 */
using UnityEngine;

public class GamePlayerRecordData
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
