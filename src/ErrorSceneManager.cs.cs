/*
 * Runs the error scene. Start registers the level manager and itself with GlobalData, disconnects
 * the network manager and fills the "Label" text according to the level manager's disconnect type.
 * For the duplicate, version, maintenance and hacking types, the LevelManager object is destroyed.
 * OnOKClicked then reloads LogoScene for a plain disconnect, only logs for a different version, or
 * ends the process for all other types.
 */
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using UnityEngine;

public class ErrorSceneManager : MonoBehaviourExtend
{
	private s_LevelManager LEVEL_MANAGER;

	private s_NetManager NETMANAGER;

	private void Start()
	{
		GameObject levelManagerObject = GameObject.Find("LevelManager");
		if (levelManagerObject)
		{
			this.LEVEL_MANAGER = levelManagerObject.GetComponent<s_LevelManager>();
			GlobalData.SetLevelManager(this.LEVEL_MANAGER);
			GlobalData.SetGameManager(this);
		}
		GameObject netManagerObject = GameObject.Find("NetManager");
		if (netManagerObject)
		{
			this.NETMANAGER = netManagerObject.GetComponent<s_NetManager>();
			this.NETMANAGER.Disconnect();
		}
		GameObject labelObject = GameObject.Find("Label");
		// Precondition: a LevelManager object must exist, because LEVEL_MANAGER is read here
		// without a null check. The scene also needs an object named "Label" with a UILabel.
		switch (this.LEVEL_MANAGER.m_eDT_Type)
		{
		case DISCONNECT_TYPE.eDT_DISCONNECT:
			labelObject.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230130u);
			break;
		case DISCONNECT_TYPE.eDT_DUPLICATE:
			labelObject.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230131u);
			// Only a plain disconnect keeps the LevelManager, and that is the case that reloads
			// LogoScene.
			UnityEngine.Object.Destroy(levelManagerObject);
			break;
		case DISCONNECT_TYPE.dDT_DIFFERNT_VERSION:
			labelObject.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230132u);
			UnityEngine.Object.Destroy(levelManagerObject);
			break;
		case DISCONNECT_TYPE.eDP_MAINTENANCE:
			labelObject.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230133u);
			UnityEngine.Object.Destroy(levelManagerObject);
			break;
		case DISCONNECT_TYPE.eDP_HACKING:
			// This case uses a fixed message instead of a string-table lookup.
			labelObject.GetComponent<UILabel>().text = "게임에 악영향을 미치는 프로그램이 탐지되어 게임을 종료합니다";
			UnityEngine.Object.Destroy(levelManagerObject);
			break;
		}
	}

	private void Update()
	{
	}

	public override int GetClassType()
	{
		return 61;
	}

	public void OnOKClicked()
	{
		switch (this.LEVEL_MANAGER.m_eDT_Type)
		{
		case DISCONNECT_TYPE.eDT_DISCONNECT:
			Application.LoadLevel("LogoScene");
			return;
		case DISCONNECT_TYPE.dDT_DIFFERNT_VERSION:
			Debug.LogError("마켓이동");
			return;
		default:
			// Duplicate, maintenance, hacking and any unlisted type all take this path and end the
			// application.
			foreach (ProcessThread processThread in Process.GetCurrentProcess().Threads)
			{
				processThread.Dispose();
			}
			Process.GetCurrentProcess().Kill();
			Resources.UnloadUnusedAssets();
			Application.Quit();
			return;
		}
	}
}
