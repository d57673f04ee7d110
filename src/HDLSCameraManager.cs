/*
 * Drives the match's main 3D camera from a table of preset camera setups. ActiveCamera looks up a
 * preset by type, often swaps it for a randomly chosen variant, and applies its position,
 * rotation, FOV and clip planes. It then aims the camera at an optional target and starts any
 * tweens the preset defines. Update runs per-type behaviour each frame, such as following the hit
 * ball, scaling the field of view with ball distance, or moving a timed or delayed broadcast shot
 * to the main broadcast shot. Start must run first, since it sets up the camera, table and timer
 * the rest relies on.
 */
using System;
using UnityEngine;

public class HDLSCameraManager
{
	/// <summary>
	/// Point the broadcast camera aims at, refreshed each frame from the ball, the indicator or the
	/// attached player unless m_bPositionFix holds it.
	/// </summary>
	public Vector3 m_targetPos = Vector3.zero;

	public HDLSceneUI m_SceneUI;

	public GameObject m_MainCamera;

	public GameObject m_PitchCamera;

	public float m_CameraPlayTime;

	/// <summary>
	/// When true, UpdateBrodcastCamera keeps the previous m_targetPos instead of looking for a new
	/// one; Update clears it before each broadcast update.
	/// </summary>
	public bool m_bPositionFix;

	/// <summary>
	/// The type last requested or resolved by ActiveCamera, which may be a random variant of the
	/// requested type; Update switches on this value.
	/// </summary>
	private eCameraType m_currCamera;

	/// <summary>
	/// When set, the per-frame updates follow the hit ball and the broadcast camera keeps the
	/// ball's height instead of flattening the target to the ground.
	/// </summary>
	private bool m_bTraceBall;

	private Vector3 m_LookAt = Vector3.zero;

	private Vector3 m_OrigLook = Vector3.zero;

	/// <summary>
	/// Preset currently applied; its FOV is the base value that the distance-based zoom code lerps
	/// away from.
	/// </summary>
	private BCameraData m_CurrCameraData;

	private BCameraDataTBL m_CameraTBL;

	/// <summary>
	/// m_bDelay, m_fDelay and m_fTick form a one-shot wait in Update; while it runs, no per-type
	/// camera update happens.
	/// </summary>
	private bool m_bDelay;

	private float m_fDelay;

	private float m_fTick;

	/// <summary>
	/// Runs only for eCT_BROADCASTCAM1: Update adds scaled frame time to it and switches shots once
	/// it passes m_fChangeTime.
	/// </summary>
	private CustomTimer m_ChangeCamTimer;

	private float m_fChangeTime;

	private float m_fSrcFOV;

	private float m_fDstFOV;

	private float m_fFOVRate;

	private bool m_bTweenFOV;

	/// <summary>
	/// Set in ActiveCamera when the look-at target was the hit ball or the thrown ball, so the
	/// broadcast update can drop that target once no hit ball exists.
	/// </summary>
	private bool m_bTargetHitBall;

	private bool m_bTargetThrowBall;

	/// <summary>
	/// True while the last requested type is one of the two first-base cameras; it is set even when
	/// the request is ignored as a repeat.
	/// </summary>
	public bool m_bUse1BCamera;

	/// <summary>
	/// Order matters: the main camera and camera table must exist before UpdatePitchCameraData
	/// reads the pitcher preset. The pitcher camera is created with its Camera disabled, so it
	/// never renders unless something else enables it.
	/// </summary>
	public void Start()
	{
		this.m_MainCamera = GameObject.Find("3DCamera");
		GlobalData.SetLODObject(this.m_MainCamera);
		this.m_CameraTBL = (GlobalData.GetTable(TBL_NAME.eTN_CAMERA_TBL) as BCameraDataTBL);
		GameObject uiCamera = GameObject.Find("UICamera");
		GlobalData.SetCurrentUICamera(uiCamera);
		this.m_PitchCamera = new GameObject("PitcherCamera");
		this.m_PitchCamera.AddComponent<Camera>();
		this.m_PitchCamera.camera.enabled = false;
		this.UpdatePitchCameraData();
		this.m_ChangeCamTimer = new CustomTimer();
	}

	public void SetSceneUI(HDLSceneUI SceneUI)
	{
		this.m_SceneUI = SceneUI;
	}

	public eCameraType GetCurrCameraType()
	{
		return this.m_CurrCameraData.m_eCameraType;
	}

	public GameObject GetCamera()
	{
		return this.m_MainCamera;
	}

	public Camera GetCamera(eCameraType type)
	{
		// The type argument is not used; the main camera's Camera component is returned for every
		// type.
		return this.m_MainCamera.camera;
	}

	public GameObject GetPitchCameraObj()
	{
		return this.m_PitchCamera;
	}

	public Camera GetPitchCamera()
	{
		return this.m_PitchCamera.camera;
	}

	public Camera GetCurrCamera()
	{
		return this.GetCamera(this.m_currCamera);
	}

	/// <summary>
	/// Only acts when the game manager's GetClassType returns 6, the case where it is cast to
	/// HDLSceneManager; otherwise the name cards are left untouched.
	/// </summary>
	private void ActiveNameCard(bool bActive)
	{
		AIPlayerManager aiPlayerManager = null;
		MonoBehaviourExtend gameManager = GlobalData.GetGameManager();
		if (gameManager.GetClassType() == 6)
		{
			aiPlayerManager = ((HDLSceneManager)gameManager).GetAIPlayerManager();
			aiPlayerManager.ActiveNameCard(bActive);
		}
	}

	private void SetActiveCamera(GameObject go, bool bActive)
	{
		go.SetActive(bActive);
		go.camera.enabled = bActive;
	}

	/// <summary>
	/// Applies m_CurrCameraData to the main camera and hands the target to CameraLookAt. A
	/// character target is swapped for its upper-spine bone, found by a fixed bone path, so the
	/// camera aims at the body rather than the root; if the path is absent the object itself is
	/// used. A null target clears the look-at.
	/// </summary>
	private void UpdateCameraData(GameObject goTarget = null, bool bYAxisLock = false)
	{
		this.m_MainCamera.transform.position = this.m_CurrCameraData.m_v3Position;
		this.m_MainCamera.transform.eulerAngles = this.m_CurrCameraData.m_v3Rotation;
		Camera camera = this.m_MainCamera.camera;
		camera.fieldOfView = this.m_CurrCameraData.m_fFOV;
		camera.nearClipPlane = this.m_CurrCameraData.m_fNear;
		camera.farClipPlane = this.m_CurrCameraData.m_fFar;
		CameraLight cameraLight = this.m_MainCamera.GetComponent<CameraLight>();
		if (null != cameraLight)
		{
			cameraLight.fLightIntensity = cameraLight.fLightIntensity;
			cameraLight.cLightColor = Color.white;
		}
		Transform spineBone = null;
		if (null != goTarget)
		{
			spineBone = goTarget.transform.FindChild("Root_Dummy/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2");
			if (null != spineBone)
			{
				goTarget = spineBone.gameObject;
			}
		}
		CameraLookAt lookAt = this.m_MainCamera.GetComponent<CameraLookAt>();
		// Resets any offset left by SetLookAt so presets always aim straight at the target.
		lookAt.SetDeltaPos(Vector3.zero);
		lookAt.SetTarget(goTarget, bYAxisLock);
	}

	private void UpdatePitchCameraData()
	{
		BCameraData cameraData = null;
		// Pitcher camera settings come from the eCT_PITCHERCAMERA row, whatever the main camera
		// currently shows.
		if (!this.m_CameraTBL.FindFromTBL(eCameraType.eCT_PITCHERCAMERA, out cameraData))
		{
			Debug.LogError(" Camera Do not Exist!! Tyep : " + this.m_currCamera);
		}
		this.m_PitchCamera.transform.position = cameraData.m_v3Position;
		this.m_PitchCamera.transform.eulerAngles = cameraData.m_v3Rotation;
		Camera camera = this.m_PitchCamera.camera;
		camera.fieldOfView = cameraData.m_fFOV;
		camera.nearClipPlane = cameraData.m_fNear;
		camera.farClipPlane = cameraData.m_fFar;
	}

	/// <summary>
	/// Unlike UpdateCameraData, this keeps the caller's offset and does not redirect to the spine
	/// bone.
	/// </summary>
	public void SetLookAt(GameObject go, Vector3 v3DeltaPos, bool bAxisZLock = false)
	{
		CameraLookAt lookAt = this.m_MainCamera.GetComponent<CameraLookAt>();
		lookAt.SetDeltaPos(v3DeltaPos);
		lookAt.SetTarget(go, bAxisZLock);
	}

	public void SetTraceBall(bool bTraceball)
	{
		this.m_bTraceBall = bTraceball;
		// Records a point five units ahead of the camera's current facing at the moment tracing is
		// toggled.
		this.m_OrigLook = this.m_MainCamera.transform.forward * 5f;
	}

	public bool IsTraceBall()
	{
		return this.m_bTraceBall;
	}

	public void DestroyLookatTarget()
	{
		CameraLookAt lookAt = this.m_MainCamera.GetComponent<CameraLookAt>();
		if (null != lookAt)
		{
			lookAt.SetTarget(null, false);
		}
	}

	/// <summary>
	/// Switches the main camera to a preset. The requested type's data is applied first with
	/// goTarget; the switch may then replace m_currCamera with a random variant, and bReloadData
	/// reapplies that variant's row. Afterwards it sets the name cards, resets play time and starts
	/// tweens.
	/// </summary>
	public void ActiveCamera(eCameraType type, GameObject goTarget = null, bool bTween = true)
	{
		this.m_bUse1BCamera = false;
		if (type == eCameraType.eCT_1BASECAM2 || type == eCameraType.eCT_1BASECAMERA)
		{
			this.m_bUse1BCamera = true;
		}
		// A repeat request for the current type is ignored, so no data, tween or target is
		// reapplied.
		if (this.m_currCamera == type)
		{
			Debug.LogWarning(string.Format("ActiveCamera is Already Type - {0} ({1})", type, (int)type));
			return;
		}
		// Ball tracing turns on for any home-run camera. Leaving a home-run camera keeps the
		// previous flag, so a trace started there carries into the next shot; between other
		// cameras it is cleared.
		if (type == eCameraType.eCT_HOMERUNCAMERA || type == eCameraType.eCT_HOMERUNCAMERAL || type == eCameraType.eCT_HOMERUNCAMERA2)
		{
			this.m_bTraceBall = true;
		}
		else if (this.m_currCamera != eCameraType.eCT_HOMERUNCAMERA && this.m_currCamera != eCameraType.eCT_HOMERUNCAMERAL && this.m_currCamera != eCameraType.eCT_HOMERUNCAMERA2)
		{
			this.m_bTraceBall = false;
		}
		this.m_currCamera = type;
		if (!this.m_CameraTBL.FindFromTBL(this.m_currCamera, out this.m_CurrCameraData))
		{
			Debug.LogError(" Camera Do not Exist!! Tyep : " + this.m_currCamera);
		}
		this.UpdateCameraData(goTarget, false);
		this.m_fDelay = 0f;
		this.m_bDelay = false;
		string szAniName = string.Empty;
		bool bReloadData = false;
		bool bNameCard = false;
		bool bYAxisLock = false;
		GlobalData.SetLODObject(this.m_MainCamera.gameObject);
		switch (this.m_currCamera)
		{
		case eCameraType.eCT_BATTERSTARTCAMERA:
			// Range(0, 6) yields 0 to 5, so each of the six right-side batter shots has a
			// one-in-six chance.
			switch (UnityEngine.Random.Range(0, 6))
			{
			case 0:
				this.m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA;
				break;
			case 1:
				this.m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA1;
				break;
			case 2:
				this.m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA2;
				break;
			case 3:
				this.m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA3;
				break;
			case 4:
				this.m_currCamera = eCameraType.eCT_BATTERSTARTCAM5R;
				break;
			default:
				this.m_currCamera = eCameraType.eCT_BATTERSTARTCAM6;
				break;
			}
			bReloadData = true;
			bYAxisLock = true;
			break;
		case eCameraType.eCT_BATTERSTARTCAMERAL:
			// Range(0, 5) yields 0 to 4, so only the five listed left-side shots can be picked.
			switch (UnityEngine.Random.Range(0, 5))
			{
			case 0:
				this.m_currCamera = eCameraType.eCT_BATTERSTARTCAMERAL;
				break;
			case 1:
				this.m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA1L;
				break;
			case 2:
				this.m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA2L;
				break;
			case 3:
				this.m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA3L;
				break;
			case 4:
				this.m_currCamera = eCameraType.eCT_BATTERSTARTCAM5L;
				break;
			default:
				this.m_currCamera = eCameraType.eCT_BATTERSTARTCAM6;
				break;
			}
			bReloadData = true;
			bYAxisLock = true;
			break;
		case eCameraType.eCT_PITCHERSTARTCAMERA:
			// A left-handed pitcher picks between CAMERA1 and CAM3, a right-hander between CAMERA2
			// and CAM3, each with even odds.
			if (this.m_SceneUI.m_Mgr.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand(false))
			{
				if (UnityEngine.Random.Range(0, 2) == 1)
				{
					this.m_currCamera = eCameraType.eCT_PITCHERSTARTCAMERA1;
				}
				else
				{
					this.m_currCamera = eCameraType.eCT_PITCHERSTARTCAM3;
				}
			}
			else if (UnityEngine.Random.Range(0, 2) == 1)
			{
				this.m_currCamera = eCameraType.eCT_PITCHERSTARTCAMERA2;
			}
			else
			{
				this.m_currCamera = eCameraType.eCT_PITCHERSTARTCAM3;
			}
			bReloadData = true;
			bYAxisLock = true;
			break;
		case eCameraType.eCT_BROADCASTCAM1:
			// Only starts the timer; Update switches to the main broadcast shot once it passes the
			// time given to SetChangeTime.
			this.m_ChangeCamTimer.Active = true;
			break;
		case eCameraType.eCT_BROADCASTCAMERA:
			this.m_LookAt = Vector3.zero;
			this.m_targetPos = Vector3.zero;
			this.m_bPositionFix = false;
			bNameCard = true;
			if (this.m_currCamera == eCameraType.eCT_BROADCASTCAM2)
			{
				this.m_bDelay = true;
				this.m_fDelay = 1.5f;
			}
			bReloadData = true;
			break;
		// Half the time the line-up shot moves to the first-base side in the top inning or the
		// third-base side in the bottom inning; otherwise the requested shot stays.
		case eCameraType.eCT_LINEUPCAMERA:
			if (Utility.CheckRandomPer100(50f))
			{
				if (GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_TOP)
				{
					this.m_currCamera = eCameraType.eCT_LINEUPCAM_1BASE;
				}
				else if (GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_BOTTOM)
				{
					this.m_currCamera = eCameraType.eCT_LINEUPCAM_3BASE;
				}
				bReloadData = true;
			}
			break;
		case eCameraType.eCT_FOURBALLCAMERA:
		case eCameraType.eCT_FOURBALLCAMERAL:
			// A roll of 0 keeps the requested four-ball type, so each of the three shots has a
			// one-in-three chance.
			switch (UnityEngine.Random.Range(0, 3))
			{
			case 1:
				this.m_currCamera = eCameraType.eCT_FOURBALLCAM1;
				break;
			case 2:
				this.m_currCamera = eCameraType.eCT_FOURBALLCAM2;
				break;
			}
			bNameCard = false;
			bReloadData = true;
			break;
		case eCameraType.eCT_OPENNINGCAMERA:
			// Rolls 1 and 2 give shots 2 and 3; a roll of 0 gives shot 1.
			switch (UnityEngine.Random.Range(0, 3))
			{
			case 1:
				this.m_currCamera = eCameraType.eCT_OPENING_CAMERA2;
				break;
			case 2:
				this.m_currCamera = eCameraType.eCT_OPENING_CAMERA3;
				break;
			default:
				this.m_currCamera = eCameraType.eCT_OPENING_CAMERA1;
				break;
			}
			bReloadData = true;
			break;
		case eCameraType.eCT_FOULCAMERA:
		case eCameraType.eCT_FOULCAMERAL:
		case eCameraType.eCT_FOULCAMERAR:
			// Name cards show only for the centre foul shot, not the left or right ones.
			bNameCard = ((this.m_currCamera == eCameraType.eCT_FOULCAMERA) ? true : false);
			break;
		case eCameraType.eCT_PITCHERCHANGECAMERA1L:
			// Range(0, 2) yields only 0 or 1, choosing between the first two change shots.
			switch (UnityEngine.Random.Range(0, 2))
			{
			case 0:
				this.m_currCamera = eCameraType.eCT_PITCHERCHANGECAMERA1L;
				break;
			case 1:
				this.m_currCamera = eCameraType.eCT_PITCHERCHANGECAMERA2L;
				break;
			default:
				this.m_currCamera = eCameraType.eCT_PITCHERCHANGECAM3L;
				goTarget = this.m_SceneUI.m_Mgr.m_HDLHitScene.m_PlayerPitcher.GetGameObject();
				break;
			}
			bReloadData = true;
			bYAxisLock = true;
			break;
		case eCameraType.eCT_PITCHERCHANGECAMERA1R:
			switch (UnityEngine.Random.Range(0, 2))
			{
			case 0:
				this.m_currCamera = eCameraType.eCT_PITCHERCHANGECAMERA1R;
				break;
			case 1:
				this.m_currCamera = eCameraType.eCT_PITCHERCHANGECAMERA2R;
				break;
			default:
				this.m_currCamera = eCameraType.eCT_PITCHERCHANGECAM3R;
				goTarget = this.m_SceneUI.m_Mgr.m_HDLHitScene.m_PlayerPitcher.GetGameObject();
				break;
			}
			bReloadData = true;
			bYAxisLock = true;
			break;
		case eCameraType.eCT_INNINGCHANGECAMERA:
			// CheckRandomPer100(30f) is negated, so about 70 percent of the time the shot moves to
			// the side variant (L in the top inning, R otherwise); otherwise the requested type
			// stays.
			if (GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_TOP)
			{
				if (!Utility.CheckRandomPer100(30f))
				{
					this.m_currCamera = eCameraType.eCT_INNINGCHANGECAMERAL;
				}
			}
			else if (!Utility.CheckRandomPer100(30f))
			{
				this.m_currCamera = eCameraType.eCT_INNINGCHANGECAMERAR;
			}
			bReloadData = true;
			bYAxisLock = true;
			break;
		case eCameraType.eCT_HOMERUN_RUN1:
			this.m_currCamera = ((!Utility.CheckRandomPer100(50f)) ? eCameraType.eCT_HOMERUN_RUN1_CAM_2 : eCameraType.eCT_HOMERUN_RUN1_CAM_1);
			bReloadData = true;
			break;
		case eCameraType.eCT_HOMERUN_RUN2:
			this.m_currCamera = ((!Utility.CheckRandomPer100(50f)) ? eCameraType.eCT_HOMERUN_RUN2_CAM_2 : eCameraType.eCT_HOMERUN_RUN2_CAM_1);
			bReloadData = true;
			break;
		case eCameraType.eCT_HOMERUN_RUN3:
			this.m_currCamera = ((!Utility.CheckRandomPer100(50f)) ? eCameraType.eCT_HOMERUN_RUN3_CAM_2 : eCameraType.eCT_HOMERUN_RUN3_CAM_1);
			bReloadData = true;
			break;
		case eCameraType.eCT_SCORE_CAMERA:
			this.m_currCamera = ((!Utility.CheckRandomPer100(50f)) ? eCameraType.eCT_SCORE_CAM3 : eCameraType.eCT_SCORE_CAM2);
			bReloadData = true;
			break;
		case eCameraType.eCT_PITCHERSTARTCAM3:
			bReloadData = true;
			bYAxisLock = true;
			break;
		case eCameraType.eCT_BATTERSTARTCAMERA4L:
			bReloadData = true;
			bYAxisLock = true;
			break;
		case eCameraType.eCT_BATTERSTARTCAMERA4:
			bReloadData = true;
			bYAxisLock = true;
			break;
		case eCameraType.eCT_PITCHER_TIRED_CAM1:
			// A roll of 0 falls to the default, so 0, 1 and 2 map to shots 3, 1 and 2.
			switch (UnityEngine.Random.Range(0, 3))
			{
			case 1:
				this.m_currCamera = eCameraType.eCT_PITCHER_TIRED_CAM1;
				break;
			case 2:
				this.m_currCamera = eCameraType.eCT_PITCHER_TIRED_CAM2;
				break;
			default:
				this.m_currCamera = eCameraType.eCT_PITCHER_TIRED_CAM3;
				break;
			}
			bReloadData = true;
			break;
		// These types keep the requested shot but reload it so the target is applied with the
		// Y-axis lock.
		case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA1L:
		case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA1R:
		case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA2L:
		case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA2R:
		case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA1L:
		case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA1R:
		case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA2L:
		case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA2R:
		case eCameraType.eCT_CHECKOUTCAMERA1:
		case eCameraType.eCT_CHECKOUTCAMERA1L:
		case eCameraType.eCT_SWINGOUTCAMERA1:
		case eCameraType.eCT_SWINGOUTCAMERA1L:
		case eCameraType.eCT_SWINGOUTCAMERA2:
		case eCameraType.eCT_SWINGOUTCAMERA2L:
			bReloadData = true;
			bYAxisLock = true;
			break;
		}
		// bReloadData marks that m_currCamera may have changed or needs a target axis lock, so the data
		// is reloaded and reapplied.
		if (bReloadData)
		{
			// The lookup uses the possibly replaced m_currCamera, so the variant's own position,
			// FOV and tween data take effect.
			if (!this.m_CameraTBL.FindFromTBL(this.m_currCamera, out this.m_CurrCameraData))
			{
				Debug.LogError(" Camera Do not Exist!! Tyep : " + this.m_currCamera);
			}
			this.UpdateCameraData(goTarget, bYAxisLock);
		}
		this.ActiveNameCard(bNameCard);
		this.m_CameraPlayTime = 0f;
		// Runs after any reload, so tweens start from the final variant's data.
		this._SetActiveAnimation(szAniName, bTween);
		this.m_bTargetHitBall = false;
		if (goTarget == GlobalData.GetSMHitBall())
		{
			this.m_bTargetHitBall = true;
		}
		this.m_bTargetThrowBall = false;
		if (goTarget == GlobalData.GetThrowBall2())
		{
			this.m_bTargetThrowBall = true;
		}
	}

	/// <summary>
	/// Per-frame driver. A pending delay pauses all per-type updates until it expires, then the
	/// shot is resolved; the home-run camera types other than HOMERUNCAMERA2 get no per-frame
	/// update here.
	/// </summary>
	public void Update()
	{
		GlobalData.SetLODObject(this.m_MainCamera);
		if (this.m_bDelay)
		{
			// Adds frame time multiplied by the time scale; the frame that ends the delay goes on
			// to the per-type update.
			this.m_fTick += Time.deltaTime * Time.timeScale;
			if (this.m_fTick > this.m_fDelay)
			{
				this.m_bDelay = false;
				this.m_fDelay = 0f;
				this.m_fTick = 0f;
				this._CheckEndDelayChangeType();
			}
			else
			{
				return;
			}
		}
		switch (this.m_currCamera)
		{
		case eCameraType.eCT_BROADCASTCAM1:
			this.m_ChangeCamTimer.Time += Time.deltaTime * Time.timeScale;
			if (this.m_ChangeCamTimer.Time > this.m_fChangeTime)
			{
				this.m_ChangeCamTimer.Active = false;
				this._CheckEndDelayChangeType();
			}
			break;
		case eCameraType.eCT_BROADCASTCAMERA:
		case eCameraType.eCT_BROADCASTCAM2:
			if (!this.m_bDelay)
			{
				this.m_bPositionFix = false;
				this.UpdateBrodcastCamera();
			}
			break;
		case eCameraType.eCT_FOULCAMERA:
		case eCameraType.eCT_FOULCAMERAL:
		case eCameraType.eCT_FOULCAMERAR:
			this.UpdateFoulCamera();
			break;
		case eCameraType.eCT_1BASECAMERA:
		case eCameraType.eCT_3BASECAMERA:
		case eCameraType.eCT_1BASECAM2:
			this.UpdateBaseCamera();
			break;
		case eCameraType.eCT_HOMERUNCAMERA2:
			this.UpdateHomeRun2Camera();
			break;
		case eCameraType.eCT_HOMERUNCAMERAL:
		case eCameraType.eCT_HOMERUNCAMERA:
			break;
		default:
			this.UpdateCamera();
			break;
		}
	}

	/// <summary>
	/// Default per-frame update, active only while tracing. For the pitcher camera the FOV widens
	/// by up to 5 degrees over the ball's first 30 units from the origin, e.g. 15 units gives
	/// zoomRate 0.5 and base FOV plus 2.5. Other cameras widen by up to 10 degrees over 60 units,
	/// since Mathf.Lerp clamps the rate, and aim one unit below the ball.
	/// </summary>
	private void UpdateCamera()
	{
		if (this.m_bTraceBall)
		{
			GameObject hitBall = GlobalData.GetSMHitBall();
			if (null != hitBall)
			{
				float ballDistance = 0f;
				if (this.m_currCamera == eCameraType.eCT_PITCHERCAMERA)
				{
					ballDistance = Vector3.Distance(Vector3.zero, hitBall.transform.position);
					float zoomRate = ballDistance / 30f;
					if (zoomRate > 1f)
					{
						zoomRate = 1f;
					}
					this.m_MainCamera.camera.fieldOfView = Mathf.Lerp(this.m_CurrCameraData.m_fFOV, this.m_CurrCameraData.m_fFOV + 5f, zoomRate);
					this.m_MainCamera.camera.nearClipPlane = 1f;
				}
				else
				{
					ballDistance = Vector3.Distance(Vector3.zero, hitBall.transform.position);
					Vector3 position = hitBall.transform.position;
					this.m_MainCamera.camera.fieldOfView = Mathf.Lerp(this.m_CurrCameraData.m_fFOV, this.m_CurrCameraData.m_fFOV + 10f, ballDistance / 60f);
					this.m_MainCamera.camera.nearClipPlane = 2f;
					this.m_MainCamera.transform.LookAt(new Vector3(position.x, position.y - 1f, position.z));
				}
			}
		}
	}

	private void UpdateBaseCamera()
	{
		if (this.m_bTraceBall)
		{
			GameObject hitBall = GlobalData.GetSMHitBall();
			if (null != hitBall)
			{
				Vector3 position = hitBall.transform.position;
				// Aims one unit above the ball, unlike the default update, which aims below it.
				this.m_MainCamera.transform.LookAt(new Vector3(position.x, position.y + 1f, position.z));
			}
		}
	}

	/// <summary>
	/// Aim drops below the ball as it gets farther: distance minus 10, divided by 70, clamped to 0
	/// to 1, scaled to 0 to 15 units. At 45 units the rate is 35/70 = 0.5 and the camera aims 7.5
	/// units below the ball. Within 10 units it aims at the ball with a fixed 30-degree FOV.
	/// </summary>
	private void UpdateHomeRun2Camera()
	{
		if (this.m_bTraceBall)
		{
			GameObject hitBall = GlobalData.GetSMHitBall();
			if (null != hitBall)
			{
				Vector3 position = hitBall.transform.position;
				float distanceRate = Vector3.Distance(this.m_MainCamera.transform.position, position);
				distanceRate -= 10f;
				if (distanceRate < 0f)
				{
					distanceRate = 0f;
				}
				distanceRate /= 70f;
				if (distanceRate > 1f)
				{
					distanceRate = 1f;
				}
				float aimDrop = Mathf.Lerp(0f, 15f, distanceRate);
				if (distanceRate == 0f)
				{
					this.m_MainCamera.transform.LookAt(new Vector3(position.x, position.y - aimDrop, position.z));
					this.m_MainCamera.camera.fieldOfView = 30f;
				}
				else
				{
					this.m_MainCamera.transform.LookAt(new Vector3(position.x, position.y - aimDrop, position.z));
					this.m_MainCamera.camera.fieldOfView = this.m_CurrCameraData.m_fFOV;
				}
			}
		}
	}

	/// <summary>
	/// Picks a target in priority order: the hit ball (or its position indicator when not tracing),
	/// then the thrown ball, then the attached player's Bip001 bone. It aims at that target and,
	/// when not tracing, narrows the FOV for distant targets.
	/// </summary>
	private void UpdateBrodcastCamera()
	{
		GameObject ball = GlobalData.GetSMHitBall();
		if (this.m_bTargetHitBall && null == ball)
		{
			this.DestroyLookatTarget();
		}
		if (this.m_bTargetThrowBall && null == ball)
		{
			this.DestroyLookatTarget();
		}
		if (!this.m_bPositionFix)
		{
			if (null != ball)
			{
				this.m_SceneUI.SetBallPosIndicator(ball);
				if (this.m_bTraceBall)
				{
					this.m_targetPos = ball.transform.position;
				}
				else
				{
					ball = this.m_SceneUI.GetBallPosIndicator();
					if (null != ball)
					{
						this.m_targetPos = ball.transform.position;
					}
				}
			}
			else
			{
				this.m_SceneUI.SetActiveBallPosIndicator(false);
				ball = GlobalData.GetThrowBall2();
				if (null != ball)
				{
					this.m_targetPos = ball.transform.position;
				}
				else if (GlobalData.GetAttachedPlayer() != null)
				{
					BipedLinker bipedLinker = GlobalData.GetAttachedPlayer().GetBipedLinker();
					this.m_targetPos = bipedLinker.FindBiped("Bip001").transform.position;
				}
			}
		}
		if (!this.m_bTraceBall)
		{
			// Without tracing the target is flattened to the ground, so the camera follows the
			// ball's ground position rather than its height.
			this.m_targetPos.y = 0f;
		}
		this.m_LookAt = this.m_targetPos;
		this.m_MainCamera.transform.LookAt(this.m_LookAt);
		if (!this.m_bTraceBall)
		{
			float lookAtDistance = Vector3.Distance(Vector3.zero, this.m_LookAt);
			if (lookAtDistance < 48f)
			{
				this.m_MainCamera.camera.fieldOfView = this.m_CurrCameraData.m_fFOV;
			}
			else
			{
				// Past 48 units from the origin the FOV moves toward 4 degrees and reaches it at
				// 89 units. For example, at 68.5 units the rate is 20.5/82*2 = 0.5, halfway
				// between the preset FOV and 4.
				float narrowRate = (lookAtDistance - 48f) / 82f * 2f;
				if (narrowRate > 1f)
				{
					narrowRate = 1f;
				}
				this.m_MainCamera.camera.fieldOfView = Mathf.Lerp(this.m_CurrCameraData.m_fFOV, 4f, narrowRate);
			}
		}
	}

	private void UpdateFoulCamera()
	{
		GameObject hitBall = GlobalData.GetSMHitBall();
		if (null != hitBall)
		{
			Vector3 position = hitBall.transform.position;
			this.m_SceneUI.SetBallPosIndicator(hitBall);
			// The camera only turns toward a foul ball once it is at or behind z = 0, aiming at
			// its ground point; before that it keeps its current facing.
			if (position.z <= 0f)
			{
				position.y = 0f;
				this.GetCurrCamera().gameObject.transform.LookAt(position);
			}
		}
	}

	/// <summary>
	/// Clears the look-at target, stops the change timer, and forces the end-of-wait shot change at
	/// once.
	/// </summary>
	public void ResetChangeCamera()
	{
		CameraLookAt lookAt = this.m_MainCamera.GetComponent<CameraLookAt>();
		if (null != lookAt)
		{
			lookAt.SetTarget(null, false);
		}
		this.m_ChangeCamTimer.Active = false;
		this._CheckEndDelayChangeType();
	}

	public void SetChangeTime(float fTime)
	{
		this.m_fChangeTime = fTime;
		Debug.Log(string.Format("CAMERA CHANGE TIME : {0}", fTime));
	}

	/// <summary>
	/// Maps the preset's tween type onto position, rotation and FOV flags. A flagged channel tweens
	/// from the preset's base value to its tween value when bTween is true. Any other channel snaps
	/// to the base value with its tweener disabled. A channel whose tween component is missing on
	/// the camera is left alone. szAniName is not read.
	/// </summary>
	private void _SetActiveAnimation(string szAniName, bool bTween)
	{
		bool bTweenPosition = false;
		bool bTweenRotation = false;
		bool bTweenFOV = false;
		if (this.m_CurrCameraData != null)
		{
			switch (this.m_CurrCameraData.m_eUseType)
			{
			case E_CAMERA_TWEEN_TYPE.eCTT_None:
				break;
			case E_CAMERA_TWEEN_TYPE.eCTT_Tween_Position:
				bTweenPosition = true;
				break;
			case E_CAMERA_TWEEN_TYPE.eCTT_Tween_Rotation:
				bTweenRotation = true;
				break;
			case E_CAMERA_TWEEN_TYPE.eCTT_Tween_FOV:
				bTweenFOV = true;
				break;
			case E_CAMERA_TWEEN_TYPE.eCTT_TW_P_R:
				bTweenPosition = true;
				bTweenRotation = true;
				break;
			case E_CAMERA_TWEEN_TYPE.eCTT_TW_R_F:
				bTweenRotation = true;
				bTweenFOV = true;
				break;
			case E_CAMERA_TWEEN_TYPE.eCTT_TW_P_F:
				bTweenPosition = true;
				bTweenFOV = true;
				break;
			case E_CAMERA_TWEEN_TYPE.eCTT_TW_P_R_F:
				bTweenPosition = true;
				bTweenRotation = true;
				bTweenFOV = true;
				break;
			}
			TweenPosition tweenPosition = this.m_MainCamera.gameObject.GetComponent<TweenPosition>();
			if (null != tweenPosition)
			{
				if (bTween && bTweenPosition)
				{
					tweenPosition.from = this.m_CurrCameraData.m_v3Position;
					tweenPosition.to = this.m_CurrCameraData.m_vTWPos;
					this._SetTweenCommonData(tweenPosition, this.m_CurrCameraData.m_stTWPosData);
				}
				else
				{
					tweenPosition.enabled = false;
					this.m_MainCamera.transform.position = this.m_CurrCameraData.m_v3Position;
				}
			}
			TweenRotation tweenRotation = this.m_MainCamera.gameObject.GetComponent<TweenRotation>();
			if (null != tweenRotation)
			{
				if (bTween && bTweenRotation)
				{
					tweenRotation.from = this.m_CurrCameraData.m_v3Rotation;
					tweenRotation.to = this.m_CurrCameraData.m_vTWRot;
					this._SetTweenCommonData(tweenRotation, this.m_CurrCameraData.m_stTWRotData);
				}
				else
				{
					tweenRotation.enabled = false;
					this.m_MainCamera.transform.rotation = Quaternion.Euler(this.m_CurrCameraData.m_v3Rotation);
				}
			}
			TweenFOV tweenFOV = this.m_MainCamera.gameObject.GetComponent<TweenFOV>();
			if (null != tweenFOV)
			{
				if (bTween && bTweenFOV)
				{
					tweenFOV.from = this.m_CurrCameraData.m_fFOV;
					tweenFOV.to = this.m_CurrCameraData.m_fTWFov;
					this._SetTweenCommonData(tweenFOV, this.m_CurrCameraData.m_stTWFOVData);
				}
				else
				{
					tweenFOV.enabled = false;
					this.m_MainCamera.GetComponent<Camera>().fov = this.m_CurrCameraData.m_fFOV;
				}
			}
		}
	}

	/// <summary>
	/// Copies timing, curve and ping-pong limits from the preset, then rewinds and plays forward,
	/// so a tween reused from a previous shot restarts from its new from value.
	/// </summary>
	private void _SetTweenCommonData(UITweener tween, BCamera_Common_Tween_Data stData)
	{
		if (null != tween)
		{
			tween.duration = stData.m_fTWDuration;
			tween.delay = stData.m_fTWStartDelay;
			tween.method = stData.m_eAnimationCurveMethodType;
			// The curve has only the preset's start and end keyframes.
			tween.animationCurve = new AnimationCurve(new Keyframe[]
			{
				stData.m_kfStart,
				stData.m_kfEnd
			});
			tween.bPingpongCountLimit = stData.m_bUseLimitPingPong;
			tween.nPingpongCount = stData.m_nLimitPingPongCount;
			tween.ResetToBeginning();
			tween.enabled = true;
			tween.PlayForward();
		}
	}

	/// <summary>
	/// Moves either timed broadcast shot to the main broadcast shot, then reloads and reapplies the
	/// current type's data. Passing null clears any look-at target, so the camera keeps the
	/// preset's fixed rotation until the broadcast update aims it again.
	/// </summary>
	private void _CheckEndDelayChangeType()
	{
		switch (this.m_currCamera)
		{
		case eCameraType.eCT_BROADCASTCAM1:
		case eCameraType.eCT_BROADCASTCAM2:
			this.m_currCamera = eCameraType.eCT_BROADCASTCAMERA;
			break;
		}
		if (!this.m_CameraTBL.FindFromTBL(this.m_currCamera, out this.m_CurrCameraData))
		{
			Debug.LogError(" Camera Do not Exist!! Tyep : " + this.m_currCamera);
		}
		this.UpdateCameraData(null, false);
	}
}
