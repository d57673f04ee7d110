using UnityEngine;

/// <summary>
/// Drives one player on the field: a fielder, runner, batter or umpire. It holds the stats derived
/// from the player card, chooses catch, throw and run behaviour through an AIDefender or AIAttacker
/// held in m_GameAI, plays motions through a per-player motion table, and builds the uniform and
/// equipment parts on the model.
/// </summary>
public class AIPlayer {
	private uint				m_PlayerID;
	private GameObject		m_BaseObject;		
	private BPlayerCardBaseInfo	m_pCardBaseInfo;
	private GameAI			m_GameAI;
	private AI_STATUS		m_AIStatus;
	public 	AIPlayerManager	m_AIManager;
	private PLAYER_MOTION_TYPE m_Player_Motion_Type = PLAYER_MOTION_TYPE.ePMT_NONE;
    /// <summary>
    /// Motion table indexed by (uint)PLAYER_MOTION_TYPE. The slot layout is hit 0–33, defence
    /// 34–171, pitch 172–200, catcher 201–277, runner 278–333 and judge 334–348, which is 349 slots
    /// in all. The setters below write exactly these ranges.
    /// </summary>
    private uint[]			m_PlayerMotionTypeList = new uint[325+24];
	private AIPLAYER_ROLE	m_PlayerRole = AIPLAYER_ROLE.eAPR_NONE;
	private AIBASE_PLAYER_ROLE m_AIBasePlayerRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
	private bool			m_bBaseReach;					//베이스에 도착했는지
	private bool			m_bReceivePlayer;				//볼을 받는 플레이어 null 이아니면 받는 사람
	private AIPlayer		m_ThrowPlayer;					//볼을 던지는 사람
	private bool			m_bInFielderBallTrace;			//인필더가 공을 쫒고 있는지 여부
	private bool			m_bIsLeftHitter;				//왼타자 여부
	private bool			m_bIsLeftDepender;				//왼손 수비수 여부
	public  AI_BASE_RUNNING m_CurrRunningState;
	public  AI_BASE_RUNNING m_BoundenReturn;
	public bool				m_bTurnLock;					//턴락 체크한다
	public bool				m_bSelectSteal;					//도루 선택됬다
	private bool			m_bRunNextBase;					//다음루로 플레이어가 대쉬하고 있는지
	public  bool			m_bReturnBase;					//다음루로 뛰다가 볼이 오버되서 되돌아 거슬러 가는 현상
	private bool			m_bForceOutState;				//forceout 상태인지 여부
	private bool			m_bInputWait;					//이동하다가 도중에 던지는것등 주로 디펜서계열
	private bool			m_bTag;							//태그해야하는지? blocking   설정해서 베이스매니저에서 onbase판독해서 태그수행한다  false설정
	private bool			m_bWaitRun;						//스톨하고 있있다는 표시일뿐
	private bool			m_bFencePlay;					//펜스에 부딛힌 플레이 여부
	private bool			m_bChange;						//교체되었다
	public  bool			m_bCatchError;					//단순 캐칭 에러했음..
	private GameObject		m_FootStep;						//발이 위치한 바닥에 터치하는 오브젝트

	//
	// Attribute - AI Attributes
	//
	private float			m_ReactionTime;					//infielder
	private float			m_ReactionTimeOutFielder;		//outfielder
	private float			m_MoveSpeedTime;				//1미터 이동하는 시간 .,
	private float 			m_CatchRange;					//펀플레이 캐칭 범위
	private float			m_DivingCatchRange;				//다이빙 캐칭 범위
	private float			m_JumpCatchHeight;				//점프 캐칭 높이
	private float			m_ThrowPower;					//던지는 힘
	private float			m_StepThrowPower;				//스텝 잡고 던지는 힘
	private float			m_BaseRunningSpeedTime;			//타자 스피드
	private float			m_RunningJudgmentDistans;		//두번째 베이스로 뛰어가는 여부를 결정하는 derfence와 Runner간의 거리
	/// <summary>
	/// Indexed by (int)ITEM_EQUIP. The 17 must match the loops in the constructor and in
	/// ClearAllEquip.
	/// </summary>
	public PartsObject[]	m_Parts = new PartsObject[17];		//AddComp
	/// <summary>
	/// Indexed by (int)TEAM_UNIFORM_MATCH. The 9 must match the loops in the constructor and in
	/// ClearTeamEquip.
	/// </summary>
	public PartsObject[]	m_Teamparts = new PartsObject[9];		//AddComp

	public Vector3			m_CatchPos = Vector3.zero;
	public Vector3			m_CatchBallPos = Vector3.zero;

	public GameObject		m_ObjectRootDummy;				//실제 플레이어의 원점 object이다. 트림
	private BipedLinker		m_BipedLinker;					//바이핏드 처리
	private MotionEvent		m_MotionEvent;					//애니매이션 처리
	private Rotator			m_SmoothRotator;				//회전 스무스하게 회전시키기
	public  AI_BALL_STATUS	m_AIBallStatus;					//팀메니저에서 복사됨..

	public 	TeamManager		m_TeamManager;
	public  bool			m_bReTouch;						//터치한사람이 다시 잡는 경우
	public AIPlayer			m_OnBasePitcher;				//베이스에 태그막으러 들어갈 경우 피쳐 위치 저장
	public AI_HIT_RESULT	m_hitResult;					//히트결과..

	private float			m_LeadDistance;
	private float			m_LeadReturnSpeed;
	public  AISimulationPlayer m_AIPlayerData;
	public  bool			m_HRDummy;
	/// <summary>
	/// Used as the reach height in the catch checks. A ball above this is out of reach for a
	/// standing ground catch, and a player farther than this from the ball must dive.
	/// </summary>
	public  float			m_fHeigth = 1.8f;
	public 	float			m_fHeigthOverCatchRange = 0.7f;
	public AIBASE_PLAYER_ROLE m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_NONE;				//홈인돌때 .. 타자가 가아한 베이스를 도는경우 처리해준다..

	//파츠를 로드해서
	public AIPlayer() {
		for ( int i = 0; i < 17; ++i) {
			m_Parts[i] = null;
		}
		for ( int i = 0; i < 9; ++i) {
			m_Teamparts[i] = null;
		}
		// The catcher, runner and judge slots are filled here with fixed IDs. Hit, defence and
		// pitch slots stay 0 until their setters are called with card data.
		SetPlayerCatcherMotionTypeList();
		SetPlayerRunnerMotionTypeList();
		SetPlayerJudgeMotionTypeList();
	}

	public PLAYER_MOTION_TYPE Player_Motion_Type { get{ return m_Player_Motion_Type;} set{ m_Player_Motion_Type = value;} }	
	~AIPlayer(){
	}
	
	/// <summary>
	/// Destroys only the model. Parts and team parts are instantiated under m_BaseObject, so they
	/// go with it, but their array entries are not nulled here.
	/// </summary>
	public void Clear() {
		if ( m_BaseObject != null ) {
			GameObject.Destroy(m_BaseObject);
			m_BaseObject = null;
		}
	}
	
	public uint	GetCardID() {
		if ( m_AIPlayerData != null ) {
			return m_AIPlayerData.GetPlayerCardInfo().GetCardID();
		}
		return 0;
	}
	
	public float GetHeight() {
		return m_fHeigth;
	}
	
	public GameObject GetFootStep() {
		return m_FootStep;
	}

	public bool IsFensePlay() {
		return m_bFencePlay;
	}
	
	public void SetCardBaseInfo(BPlayerCardBaseInfo info) {
		m_pCardBaseInfo = info;
	}
	
	public BPlayerCardBaseInfo GetCardBaseInfo()
	{
		return m_pCardBaseInfo;
	}
	
	/// <summary>
	/// Copies 34 hit motions into slots 0–33. The hitter side is taken from the first entry: a
	/// value of 11000 or more marks a left hitter. pDatalist must hold at least 34 entries.
	/// </summary>
	public void SetPlayerHitMotionTypeList( uint[] pDatalist ) {
		for ( int i =0; i < 34; ++i) {
			m_PlayerMotionTypeList[i] = pDatalist[i];
		}
		if ( m_PlayerMotionTypeList[0] >= 11000 ) {
			SetLeftHitter(true);
		}
		else {
			SetLeftHitter(false);
		}
	}
		
	/// <summary>
	/// Copies 29 pitch motions into slots 172–200, between the defence block and the catcher block.
	/// </summary>
	public void SetPlayerPitchMotionTypeList( uint[] pDatalist) {
		for ( int i = 0; i < 29; ++i ) {
			m_PlayerMotionTypeList[172+i] = pDatalist[i];
		}
	}

	/// <summary>
	/// Copies 138 defence motions into slots 34–171. A first entry of 12001 or more marks a
	/// right-handed defender; anything lower marks a left-handed one.
	/// </summary>
	public void SetPlayerDefenceMotionTypeList( uint[] pDatalist) {
		for ( int i = 0; i < 138; ++i ) {
			m_PlayerMotionTypeList[34+i] = pDatalist[i];
		}

		if ( m_PlayerMotionTypeList[34] >= 12001 ) {
			SetLeftDepender(false);
		}
		else {
			SetLeftDepender(true);
		}
	}

	/// <summary>
	/// Catcher slots 201–277 get the consecutive IDs 3001–3077.
	/// </summary>
	public void SetPlayerCatcherMotionTypeList() {
  		for ( int i = 0; i < 77; ++i) {
			m_PlayerMotionTypeList[201+i] = (uint)(3001 + i);
		}
	}

	/// <summary>
	/// Runner slots 278–333 get the consecutive IDs 5001–5056.
	/// </summary>
	public void SetPlayerRunnerMotionTypeList() {
 		for ( int i = 0; i < 56; ++i) {
			m_PlayerMotionTypeList[278+i] = (uint)(5001 + i);
		}
	}
	
	/// <summary>
	/// Judge slots 334–348 get the consecutive IDs 6001–6015. This block ends at index 348, the
	/// last slot of the table.
	/// </summary>
	public void SetPlayerJudgeMotionTypeList() {
		for ( int i = 0; i < 15; ++i) {
			m_PlayerMotionTypeList[334+i] = (uint)(6001 + i);
		}	
	}

	public void SetPlayerID(uint playerID) {
		m_PlayerID = playerID;
	}
	
	public uint GetPlayerID() {
		return m_PlayerID;
	}

	public void SetTeamManager(TeamManager teamManager) {
		m_TeamManager = teamManager;
	}

	public TeamManager GetTeamManager() {
		return m_TeamManager;
	}

	public GameAI GetGameAI() {
		return m_GameAI;
	}

	public void SetGameAI(GameAI gameAI) {
		m_GameAI = null;
		m_GameAI = gameAI;
	}
	
	public GAME_AI_TYPE GetAIType() {
		if ( m_GameAI == null) 
			return GAME_AI_TYPE.eGAT_NONE;
		return (GAME_AI_TYPE)(m_GameAI.GetAIType());
	}

	/// <summary>
	/// Must run before any animation, position or equipment call, because it resolves the foot-step
	/// and root dummy objects that those calls use. The model must carry a BipedLinker, or the
	/// FindBiped calls throw.
	/// </summary>
	public void SetGameObject(GameObject gameObject) {
		m_BaseObject = gameObject;
		//원점인 더미를 찾는다
		BipedLinker bip = m_BaseObject.GetComponent<BipedLinker>() as BipedLinker;
		SetBipedLinker(bip);	
		m_FootStep = bip.FindBiped( MotionUtil.GetBipedRePosName());
		m_ObjectRootDummy = bip.FindBiped("Root_Dummy");

		//SMR 셰이더 찾기
		Renderer [] allRenders = m_ObjectRootDummy.GetComponentsInChildren<Renderer>(true);
		for ( int meshIndex = 0; meshIndex < allRenders.Length; meshIndex ++ ) {
			Material[] mat = allRenders[meshIndex].sharedMaterials;

			if ( mat != null ) {
				for( int materialIndex = 0; materialIndex < mat.Length; materialIndex ++) {
					if ( mat[materialIndex].shader != null ) {
						string name = mat[materialIndex].shader.name;
						Shader sh = Shader.Find(name);
						if ( sh != null ) {
							allRenders[meshIndex].sharedMaterials[materialIndex].shader = sh;
						}
						else {
							Debug.Log( name);
						}
					}
				}
			}
		}
	}

	public GameObject GetGameObject() {
		return m_BaseObject;
	}

	public Vector3 GetCatchBallPos() {
		return m_CatchBallPos;
	}

	public Vector3 GetFootPos() {
		return m_FootStep.transform.position;
	}

	// 리셋 해지될수없은 위치이다.
	public Vector3 GetObjectRootDummyPos() {
		if ( m_ObjectRootDummy == null) {
			Debug.LogError( "m_ObjectRootDummy == null");
			return Vector3.zero;
		}
		return m_ObjectRootDummy.transform.position;
	}
	
	public void SetObjectRootDummyPos(Vector3 Pos){
		if ( m_ObjectRootDummy == null) {
			Debug.LogError( "m_ObjectRootDummy == null");
			return;
		}		
		m_ObjectRootDummy.transform.localPosition = Pos;
	}
	
	public bool IsBaseReach() {
		return m_bBaseReach;
	}

	/// <summary>
	/// Reaching a base clears the turn lock and the steal flag. A runner who arrives never carries
	/// a pending turn or steal into the next play.
	/// </summary>
	public void SetBaseReach(bool bReach) {
		m_bBaseReach = bReach;
		if ( m_bBaseReach ) {
			m_bTurnLock = false;
			m_bSelectSteal = false;
		}
	}

	public bool IsReceivePlayer() {
		return m_bReceivePlayer;
	}

	public void SetReceivePlayer( bool bReceive, AIPlayer throwPlayer) {
		m_bReceivePlayer = bReceive;
		m_ThrowPlayer = throwPlayer;
	}
	
	public void ClearBaseRole() {
		m_AIBasePlayerRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
	}

	public bool IsBasePlayer() {
		if ( m_AIBasePlayerRole != AIBASE_PLAYER_ROLE.eABPR_NONE )
			return true;
		return false;
	}

	public void SetBaseRole(AIBASE_PLAYER_ROLE aiRole) {
		m_AIBasePlayerRole = aiRole;
	}

	public AIBASE_PLAYER_ROLE GetBaseRole() {
		return m_AIBasePlayerRole;
	}
	
	public void SetAIStatus(AI_STATUS aiStatus) {
		m_AIStatus = aiStatus;
	}
	
	public AI_STATUS GetAIStatus() {
		return m_AIStatus;
	}
	
	public void SetThrowPlayer(AIPlayer throwPlayer) {
		m_ThrowPlayer = throwPlayer;
	}

	/// <summary>
	/// Always returns false with a zero position, whatever the AI type.
	/// </summary>
	public bool GetAITargetPos( GAME_AI_TYPE aiType, out Vector3 Pos) {
		Pos = Vector3.zero;
		return false;
	}
	
	/// <summary>
	/// Assumes m_GameAI is an AIDefender. For an attacker the cast gives null and the next call
	/// throws.
	/// </summary>
	public bool GetCurrAITargetPos( out Vector3 Pos) {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		Pos = defPlayer.GetTargetPos();
		return true;
	}
	
 	public bool IsOverRun() {
		switch( MotionUtil.GetLastMotionType(this) ) {
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1: 		
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2: 		
			return true;
		}
		return false;
	}
	
	public bool IsRunningKeyLimit() {
		switch( MotionUtil.GetLastMotionType(this) ) {
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_AC: 	
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_AC: 	
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_L: 		
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R: 		
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1: 		
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2: 		
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_AC: 
			return true;
		}

		return false;
	}
	
	public bool IsBaseRunner() {
		switch( m_PlayerRole) {
		case AIPLAYER_ROLE.eAPR_HITTER: 	return true;
		case AIPLAYER_ROLE.eAPR_1ST_RUNNER:	return true;
		case AIPLAYER_ROLE.eAPR_2ST_RUNNER: 	return true;
		case AIPLAYER_ROLE.eAPR_3ST_RUNNER: 	return true;
		}
		return false;
	}
	
	public bool IsInFielder() {
		switch( m_PlayerRole) {
		case AIPLAYER_ROLE.eAPR_CATCHER: 	return true;
		case AIPLAYER_ROLE.eAPR_PITCHER: 	return true;
		case AIPLAYER_ROLE.eAPR_FBMAN: 		return true;
		case AIPLAYER_ROLE.eAPR_SBMAN: 		return true;
		case AIPLAYER_ROLE.eAPR_TBMAN: 		return true;
		case AIPLAYER_ROLE.eAPR_SSMAN: 		return true;
		}
		return false;
	}

	/// <summary>
	/// Umpires and players already out (OUTER) keep their old stats. Every other role recomputes
	/// its stats from the card, so m_AIPlayerData must be set before a playing role is assigned.
	/// </summary>
	public void SetAIRole(AIPLAYER_ROLE aiPlayerRole) {
		m_PlayerRole = aiPlayerRole;
		if ( aiPlayerRole != AIPLAYER_ROLE.eAPR_OUTER &&
			 aiPlayerRole != AIPLAYER_ROLE.eAPR_JUDGE_HOME &&
			 aiPlayerRole != AIPLAYER_ROLE.eAPR_JUDGE_1ST &&
			 aiPlayerRole != AIPLAYER_ROLE.eAPR_JUDGE_2ST &&
			 aiPlayerRole != AIPLAYER_ROLE.eAPR_JUDGE_3ST ) {
			CalcAIStat();
		}
	}

	public AIPLAYER_ROLE GetAIRole() {		
		return m_PlayerRole;
	}

	public void SetInFielderBallTrace(bool bInFielderBallTrace) {
		m_bInFielderBallTrace = bInFielderBallTrace;
	}

	public bool IsInFielderBallTrace() {
		return m_bInFielderBallTrace;
	}

	public void SetLeftHitter(bool bLeft) {
		m_bIsLeftHitter = bLeft;
	}
	
	public bool IsLeftHitter() {
		return m_bIsLeftHitter;
	}

	public void SetLeftDepender(bool bLeft) {
		m_bIsLeftDepender = bLeft;
	}
	
	public bool IsLeftDepender() {
		return m_bIsLeftDepender;
	}

	public void SetBipedLinker(BipedLinker bLinker) {
		m_BipedLinker = bLinker;
	}
	
	public BipedLinker GetBipedLinker() {
		return m_BipedLinker;
	}

	public void SetMotionEvent(MotionEvent me) {
		m_MotionEvent = me;
	}
	
	public MotionEvent GetMotionEvent() {
		return m_MotionEvent;
	}

	public void SetRotator(Rotator sRotator) {
		m_SmoothRotator = sRotator;
	}
	
	public Rotator GetRotator() {
		return m_SmoothRotator;
	}

	public void SetRunNextBase(bool RunNextBase) {
		m_bRunNextBase = RunNextBase;
	}

	public bool IsRunNextBase() {
		return m_bRunNextBase;
	}

	public void SetForceOutState(bool bForceOutState) {
		m_bForceOutState = bForceOutState;
	}
	
	public bool IsForceOutState() {
		return m_bForceOutState;
	}
	
	public void SetTag(bool bTag) {
		m_bTag = bTag;
	}
		
	public bool IsTag() {
		return m_bTag;
	}
	
	public void SetWaitRun(bool WaitRun) {
		m_bWaitRun = WaitRun;
	}

	public bool IsWaitRun() {
		return m_bWaitRun;
	}

	public bool IsInputWait() {
		return m_bInputWait;
	}
	
	public void SetInputWait(bool bWait)
	{
		m_bInputWait = bWait;
	}

	public void SetAIManager(AIPlayerManager aiManager) {
		m_AIManager = aiManager;
	}

	public AIPlayerManager GetAIManager() {
		return m_AIManager;
	}

	public float GetBaseRunningSpeedTime() {
		return m_BaseRunningSpeedTime;
	}
	
	public float GetRunningJudgmentDistans() {
		return m_RunningJudgmentDistans;
	}

	public float GetReactionTime() {
		return m_ReactionTime;
	}

	public float GetReactionTimeOutFielder() {
		return m_ReactionTimeOutFielder;
	}

	public float GetMoveSpeedTime() {
		return m_MoveSpeedTime;
	}

	public float GetCatchRange() {
		return m_CatchRange;
	}

	public float GetDivingCatchRange() {
		return m_DivingCatchRange;
	}

	public float GetJumpCatchHeight() {
		return m_JumpCatchHeight;
	}

	public float GetThrowPower() {
		return m_ThrowPower;
	}

	public AIPlayer GetThrowPlayer() {
		return m_ThrowPlayer;
	}
	
	public float GetStepThrowPower() {
		return m_StepThrowPower;
	}
	
	public void SetChange(bool change) {
		m_bChange = change;
	}

	public bool IsChange() {
		return m_bChange;
	}
	
	/// <summary>
	/// Normal mode fills the league stamina pool and every other mode fills the general pool. The
	/// throw count is reset in both cases.
	/// </summary>
	public void ApplyDynamicState() {
		if ( m_pCardBaseInfo != null ) {
			if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Season ) {
				m_AIPlayerData.GetPlayerCardInfo().SetMaxLeagueStamina(m_pCardBaseInfo.GetCommonStamina());
			}
			else {
				m_AIPlayerData.GetPlayerCardInfo().SetMaxStamina( m_pCardBaseInfo.GetCommonStamina() );
			}
			m_AIPlayerData.GetPlayerCardInfo().SetCurrentThrowCount(0);
		}
	}
	
	/// <summary>
	/// Resets the per-play flags, then builds a fresh AIDefender or AIAttacker that matches
	/// m_PlayerRole. SetAIRole must be called first, because the switch reads the current role.
	/// </summary>
	public bool Initialize( AIPlayerManager aiPlayerManager) {
		SetAIManager(aiPlayerManager);
		
		SetBaseReach(false);
		m_bFencePlay = false;
		m_bInputWait = false;
		m_bInFielderBallTrace = false;
		ClearBaseRole();
		m_CurrRunningState = AI_BASE_RUNNING.eABR_NONE;
		m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
		m_bSelectSteal = false;
		m_bRunNextBase = false;
		m_bReturnBase = false;
		m_bInputWait = false;
		m_bTag = false;
		m_bWaitRun = false;

		m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_NONE;
		m_bReTouch = false;
		m_bTurnLock = false;
		switch(m_PlayerRole) {
		case AIPLAYER_ROLE.eAPR_PITCHER:
			{
				AIDefender defPlayer = new AIDefender();
			  	defPlayer.SetAIPlayer(this);
				defPlayer.InitializeAI();
			  	SetGameAI(defPlayer);
				LookAt(Vector3.zero, false);
				PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_2);

			}
			break;
			
		case AIPLAYER_ROLE.eAPR_CATCHER:
			{
				AIDefender defPlayer = new AIDefender();
			  	defPlayer.SetAIPlayer(this);
				defPlayer.InitializeAI();
			  	SetGameAI(defPlayer);
				LookAt(Vector3.zero, false);		
				PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);
			}

			
			break;

		// Both the home-run dummy and the runner dummy are set up exactly like a batter.
		case AIPLAYER_ROLE.eAPR_HITTER:		
		case AIPLAYER_ROLE.eAPR_ROLE_HR_DUMMY:
		case AIPLAYER_ROLE.eAPR_ROLE_RUNNER_DUMMY:
		{
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
			SetBaseReach(true);
			AIAttacker atkPlayer = new AIAttacker();
		  	atkPlayer.SetAIPlayer(this);
			atkPlayer.InitializeAI();
		  	SetGameAI(atkPlayer);
		}
			break;
		// Runners start on base (base reached) and take a lead via InitLead. m_CurrRunningState
		// records the base each runner currently holds.
		case AIPLAYER_ROLE.eAPR_1ST_RUNNER:			{
			SetBaseReach(true);
			AIAttacker atkPlayer = new AIAttacker();
		  	atkPlayer.SetAIPlayer(this);
			atkPlayer.InitializeAI();
				atkPlayer.InitLead();
		  	SetGameAI(atkPlayer);
			LookAt(new Vector3(0.0f, 0.0f, 0.0f), false);
			m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
		}
			break;
		case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
			{
				SetBaseReach(true);
				AIAttacker atkPlayer = new AIAttacker();
		  		atkPlayer.SetAIPlayer(this);
				atkPlayer.InitializeAI();
				atkPlayer.InitLead();
		  		SetGameAI(atkPlayer);
				// The second and third base runners face fixed field points instead of home.
				LookAt(new Vector3(19.27f, 0.0f, 19.27f), false);
				m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
			}
			break;
		case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
			{
				SetBaseReach(true);
				AIAttacker atkPlayer = new AIAttacker();
		  		atkPlayer.SetAIPlayer(this);
				atkPlayer.InitializeAI();
				atkPlayer.InitLead();
			  	SetGameAI(atkPlayer);
				LookAt(new Vector3(0.0f, 0.0f, 38.96f), false);
				m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
			}
			break;			
			
		// Every fielder except the pitcher and the catcher lands here.
		default:
			{
				AIDefender defPlayer = new AIDefender();
			  	defPlayer.SetAIPlayer(this);
				defPlayer.InitializeAI();
			  	SetGameAI(defPlayer);
				LookAt(Vector3.zero, false);	
				PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_READY);
			}
			break;
		}
		
		SetReceivePlayer(false, null);
		return true;
	}

	/// <summary>
	/// Maps a stat from 40–150 to a speed. For example, stat 150 gives 100 / 10 = 10, stat 40 gives
	/// 100 / 19 ≈ 5.26, and stat 95 gives 100 / 14.5 ≈ 6.9.
	/// </summary>
	private float GetSpeed(float fState) {
		float percentage = (fState-40.0f) / 110.0f;
		float speed = (100.0f/(10.0f + ((1.0f-percentage) * 9.0f) ));
		return speed;
	}
	
	/// <summary>
	/// Derives all timing and range stats from the card. Each one interpolates between a best and a
	/// worst constant by a stat in the 40–150 scale (see GetCalcStat).
	/// </summary>
	public void CalcAIStat() {
		float fPositionStat = GetPositionStat();
		AIConstantsDataReader aiConstReader = GlobalData.GetLevelManager().m_AIConstantsData;
		BGlobalConstTBL globalConst = GlobalData.GetTable( TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;
		
		// 타이으간 거리
		float fCommonSpeedStat = m_AIPlayerData.CommonSpeed(m_PlayerRole, false);
		// The constants are 100-metre times. CalcReachTime divides distance by 100 before
		// multiplying by this value.
		m_MoveSpeedTime 			= GetCalcStat( aiConstReader.GetData(AI_CONSTATNTS.eAIC_BESTRUN100METERTIME), aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORSTRUN100METERTIME), fCommonSpeedStat  );
		// 베이스 거리
		m_BaseRunningSpeedTime		= GetCalcStat( aiConstReader.GetData(AI_CONSTATNTS.eAIC_BESTBASERUN100METERTIME), aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORSTBASERUN100METERTIME), fCommonSpeedStat);
		m_RunningJudgmentDistans 	= GetCalcStat( aiConstReader.GetData(AI_CONSTATNTS.eAIC_BESTNEXTBASERUNJUDGMENTRANGE), aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORSTNEXTBASERUNJUDGMENTRANGE), fCommonSpeedStat);
		m_LeadDistance 				= GetCalcStat( aiConstReader.GetData(AI_CONSTATNTS.eAIC_BEST_LEADOFF_STEP_LENGTH), aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORST_LEADOFF_STEP_LENGTH), fCommonSpeedStat);
		m_LeadReturnSpeed			= GetCalcStat( aiConstReader.GetData(AI_CONSTATNTS.eAIC_BEST_LEADOFF_RETURN_SPEED), aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORST_LEADOFF_RETURN_SPEED), fCommonSpeedStat);
		
		float fCommonDefenceStat = m_AIPlayerData.CommonDefence(false);
		
		// The defence stat is weighted by the player's rating for the position he plays. For
		// example, defence 80 at position rating 90 gives 72.
		float fTempStat = (fCommonDefenceStat * fPositionStat) / 100.0f;
		float fBestStat = 0.0f;
		float fWorstStat = 0.0f;
		
		// 포지션 변환 에러인지 체크
		if ( fPositionStat < 0.0f ) {
			m_ReactionTime = aiConstReader.GetData(AI_CONSTATNTS.eAIC_NONREACTIONTIME);
			m_ReactionTimeOutFielder = aiConstReader.GetData(AI_CONSTATNTS.eAIC_NONREACTIONTIME_OUTFIELDER);
			m_CatchRange = aiConstReader.GetData(AI_CONSTATNTS.eAIC_NONCATCHRANGE);
			m_DivingCatchRange = aiConstReader.GetData(AI_CONSTATNTS.eAIC_NONDIVINGCATCHRANGE);
			m_JumpCatchHeight = aiConstReader.GetData(AI_CONSTATNTS.eAIC_NONJUMPCATCHHEIGHT);
		}
		else {
			// Cards with a unique ID above 0 use the raw constants. Other players have their best
			// and worst bounds scaled by the global constant table first.
			if ( m_AIPlayerData != null && m_AIPlayerData.GetPlayerCardInfo().GetUniqueID() > 0 ) {
				fBestStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_BESTREACTIONTIME);
				fWorstStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORSTREACTIONTIME);
				m_ReactionTime = GetCalcStat( fBestStat, fWorstStat, fTempStat );

				fBestStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_BESTREACTIONTIME_OUTFIELDER);
				fWorstStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORSTREACTIONTIME_OUTFIELDER);
				m_ReactionTimeOutFielder = GetCalcStat( fBestStat, fWorstStat, fTempStat );
			}
			else {
				fBestStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_BESTREACTIONTIME) * globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.Best_Reaction_Time_Infielder );
				fWorstStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORSTREACTIONTIME) * globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.Worst_Reaction_Time_Infielder );
				m_ReactionTime = GetCalcStat( fBestStat, fWorstStat, fTempStat );

				fBestStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_BESTREACTIONTIME_OUTFIELDER) *  globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.Best_Reaction_Time_Outfielder );
				fWorstStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORSTREACTIONTIME_OUTFIELDER) * globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.Worst_Reaction_Time_Outfielder );
				m_ReactionTimeOutFielder = GetCalcStat( fBestStat, fWorstStat, fTempStat );
			}
			m_CatchRange = GetCalcStat( aiConstReader.GetData(AI_CONSTATNTS.eAIC_BESTCATCHRANGE), aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORSTCATCHRANGE), fTempStat );
			m_DivingCatchRange = GetCalcStat( aiConstReader.GetData(AI_CONSTATNTS.eAIC_BESTDIVINGCATCHRANGE), aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORSTDIVINGCATCHRANGE), fTempStat );
			m_JumpCatchHeight = GetCalcStat( aiConstReader.GetData(AI_CONSTATNTS.eAIC_BESTJUMPCATCHHEIGHT), aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORSTJUMPCATCHHEIGHT), fTempStat );
		}

		// 파워는 변하지않는다.
		if ( m_AIPlayerData != null && m_AIPlayerData.GetPlayerCardInfo().GetUniqueID() > 0 ) {
			fBestStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_BESTTHROWPOWER);
			fWorstStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORSTTHROWPOWER);
			m_ThrowPower = GetCalcStat( fBestStat, fWorstStat, m_AIPlayerData.CommonThrow(false) );
			
			fBestStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_BESTSTEPTHROWPOWER);
			fWorstStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORSTSTEPTHROWPOWER);
			m_StepThrowPower = GetCalcStat( fBestStat, fWorstStat, m_AIPlayerData.CommonThrow(false) );
		}
		else {
			fBestStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_BESTTHROWPOWER) * (globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.Best_Throw_Power));
			fWorstStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORSTTHROWPOWER) * (globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.Worst_Throw_Power));
			m_ThrowPower = GetCalcStat( fBestStat, fWorstStat, m_AIPlayerData.CommonThrow(false) );
			
			fBestStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_BESTSTEPTHROWPOWER) * (globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.Best_Step_Throw_Power));
			fWorstStat = aiConstReader.GetData(AI_CONSTATNTS.eAIC_WORSTSTEPTHROWPOWER) * (globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.Worst_Step_Throw_Power));
			m_StepThrowPower = GetCalcStat( fBestStat, fWorstStat, m_AIPlayerData.CommonThrow(false));
		}
	}
	
	public void UpdateAttrText() {
		if ( m_BipedLinker == null ) return;

		// Batters and runners show their speed stat; everyone else shows defence.
		if ( m_PlayerRole == AIPLAYER_ROLE.eAPR_HITTER ) {
			int intStat = (int)(m_AIPlayerData.CommonSpeed(m_PlayerRole, true));
			string stat = string.Format("주력 {0}",intStat);
			m_BipedLinker.SetAttrText(stat);
		}
		else if ( m_PlayerRole == AIPLAYER_ROLE.eAPR_CATCHER ) {
			int intStat = (int)(m_AIPlayerData.CommonDefence(true));
			string stat = string.Format("수비 {0}",intStat);
			m_BipedLinker.SetAttrText(stat);
		}
		else if ( m_PlayerRole == AIPLAYER_ROLE.eAPR_1ST_RUNNER || m_PlayerRole == AIPLAYER_ROLE.eAPR_2ST_RUNNER || m_PlayerRole == AIPLAYER_ROLE.eAPR_3ST_RUNNER ) {
			int intStat = (int)(m_AIPlayerData.CommonSpeed(m_PlayerRole, true));
			string stat = string.Format("주력 {0}",intStat);
			m_BipedLinker.SetAttrText(stat);
		}
		else {
			int intStat = (int)(m_AIPlayerData.CommonDefence(true));
			string stat = string.Format("수비 {0}",intStat);
			m_BipedLinker.SetAttrText(stat);
		}
	}
	
	public float GetPositionStat() {
		BPLAYER_DEF_POSITION position = (BPLAYER_DEF_POSITION)m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition();
		return m_AIPlayerData.GetPlayerCardInfo().GetBatterPositionStat(position);
	}
	
	/// <summary>
	/// Linear map from a stat on 40–150 to the range between fWorst and fBast. Both branches work
	/// out to fWorst + (fBast − fWorst) × (stat − 40) / 110. For example, best 11 and worst 15 with
	/// stat 95 give 15 − 4 × 0.5 = 13. Stats outside 40–150 extrapolate past the bounds without
	/// clamping.
	/// </summary>
	private float GetCalcStat( float fBast, float fWorst, float fStat ) {
		float aiConstSpeedMax = 150;
		float aiConstSpeedLow = 40;
		
		float fRangeValue = aiConstSpeedMax - aiConstSpeedLow;
		float fSpeedGap = fStat - aiConstSpeedLow;
		float fPercent = fSpeedGap / fRangeValue;
		float fStatValue = 0f;

		if (fBast < fWorst)
		{
			float fResultVal = fWorst-fBast;
			float fResultSpeedGap = fResultVal * fPercent;
			fStatValue=fWorst - fResultSpeedGap;
		}
		else
		{
			float fResultVal = fBast-fWorst;
			float fResultSpeedGap = fResultVal * fPercent;
			fStatValue=fWorst + fResultSpeedGap;
		}		
		return fStatValue;
	}
	
	/// <summary>
	/// A pitcher just finishing his throw must first play the defense-ready motion, so that clip's
	/// length is his delay. In any other state the delay is a flat 2 s.
	/// </summary>
	private float GetPictherReady2MoveTime() {
		if ( m_MotionEvent.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_P_THROW_END ) {
    		float fTime = 0;
    		fTime += GetMotionTime(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1);
    		
    		return fTime;
		}
		
		return 2.0f;
	}

	/// <summary>
	/// Time for this player to reach Pos on the ground. For example, 25 m with a 100 m time of 12 s
	/// gives 3 s to move, plus the reaction time when bUseReAction is set.
	/// </summary>
	public float CalcReachTime(Vector3 Pos, bool bUseReAction) {
		Vector3 v3PlayerPos = GetGameObject().transform.position; 
		// Right after a pitch the model root may lag behind the animated body, so the foot-step
		// position stands in for where the pitcher really is.
		if ( GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER && m_MotionEvent.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_P_THROW_END ) {
			v3PlayerPos = m_FootStep.transform.position;
			v3PlayerPos.y = 0.0f;
		}
		Vector3 v3BallPos = new Vector3(Pos.x, 0.0f, Pos.z);
		float fDistance 	= Vector3.Distance(v3PlayerPos , v3BallPos);
		float fMoveTime 	= (fDistance / 100.0f) *  m_MoveSpeedTime;

		float fReactionTime = m_ReactionTime;
		
		// Outfielders use their own, separate reaction time.
		if ( !IsInFielder() ) {
			fReactionTime = m_ReactionTimeOutFielder;
		}
		
		if ( bUseReAction == true ) {
			// Pitchers swap the reaction time for the throw-recovery delay. Catchers and other
			// fielders both add the normal reaction time.
			if ( GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER ) {
				return fMoveTime + GetPictherReady2MoveTime();
			}
			else if ( GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER ) {
				return fMoveTime + fReactionTime;
			}			
			return fMoveTime + fReactionTime;
		}
		return fMoveTime;
	}
	
	public float CalcReachDist(Vector3 Pos) {
		return Vector3.Distance(GetGameObject().transform.position, Pos);
	}
	
	/// <summary>
	/// The speed passed on is the base-running 100 m time scaled by fRatio. A larger fRatio gives a
	/// longer time, so a slower run; the inning-change calls pass 3 and 4.
	/// </summary>
	public void InitSlowRunAI( Vector3 TargetPos, float fRatio, AI_RUN_TYPE runType ) {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.InitRun( TargetPos, m_BaseRunningSpeedTime * fRatio, runType );
		SetBaseReach(false);	
	}

	public void InitAHomeInAI( Vector3 v3Pos ) {
		AIAttacker defPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		defPlayer.InitHomeIn(v3Pos);
	}

	public void InitAOutRunAI( Vector3 TargetPos, float fRatio, AI_RUN_TYPE runType ) {
		AIAttacker defPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		defPlayer.InitOutRun( TargetPos, m_BaseRunningSpeedTime * fRatio, runType );
		SetBaseReach(false);	
	}
	
	public void InitASlowRunAI( Vector3 TargetPos, float fRatio, AI_RUN_TYPE runType ) {
		AIAttacker defPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		defPlayer.InitSlowRun( TargetPos, m_BaseRunningSpeedTime * fRatio, runType );
		SetBaseReach(false);	
	}
	
	public void InitAttackerRunAI( Vector3 TargetPos, PLAYER_MOTION_TYPE prevMotionType ) {
		AIAttacker defPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		defPlayer.InitRun( TargetPos, m_BaseRunningSpeedTime, AI_RUN_TYPE.eART_FULL_RUN );
		SetBaseReach(false);	
	}
	
	public void InitAttackerCastRunAI( Vector3 TargetPos) {
		AIAttacker defPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		defPlayer.InitCastRun( TargetPos, m_BaseRunningSpeedTime);
	 	SetBaseReach(false);	
	}
	
	/// <summary>
	/// Shows the steal marker before the run starts, but only when a scene manager is present.
	/// </summary>
	public void InitAttackerStealRunAI( Vector3 TargetPos, AI_BASE_RUNNING baseRunning ) {
		
		if ( null != m_AIManager.m_HDLSceneManager ) {
			m_AIManager.m_HDLSceneManager.m_SceneUI.ShowStealMark( true );
		}
		
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		atkPlayer.InitStealRun(TargetPos, m_BaseRunningSpeedTime, baseRunning);
		SetBaseReach(false);
	}
	
	public void InitAttackerTurnAI( Vector3 TargetPos, PLAYER_MOTION_TYPE prevMotionType ) {
		AIAttacker defPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		defPlayer.InitTurnAI(TargetPos, m_BaseRunningSpeedTime, prevMotionType );
		SetBaseReach(false);	
	}
	
	public void InitStealThrowAI( AIPlayer aiTargetPlayer) {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.InitThrow( aiTargetPlayer );
	}

	public void InitRunnerHoldAI( AIPlayer aiTargetPlayer ) {
		Vector3 v3RunnerPos = m_AIManager.GetBaseRolePos( aiTargetPlayer.GetBaseRole() );
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.InitRunnerHold( v3RunnerPos, aiTargetPlayer );
	}

	public void InitAReadyAI() {
		AIAttacker defPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		defPlayer.InitAready();
	}

	public void InitAHomeRun() {
		AIAttacker attacker = m_GameAI as AIAttacker;
		attacker.InitAHomeRun();
	}
	
	public void InitAHomeRun1() {
		AIAttacker attacker = m_GameAI as AIAttacker;
		attacker.InitAHomeRun1();
	}

	public void InitAHomeRun2() {
		AIAttacker attacker = m_GameAI as AIAttacker;
		attacker.InitAHomeRun2();
	}

	public void InitReposition( Vector3 v3Pos ) {
		AIDefender defender = m_GameAI as AIDefender;
		defender.InitReposition( v3Pos );
	}
	
	public void CastRun() {
	}

	public bool CheckFlyLead(Vector3 v3TargetPos) {
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		return atkPlayer.CheckFlyLead(v3TargetPos);
	}

	/// <summary>
	/// Rebuilds the existing defender AI for a new trace target. A fForcedReactionTime of −1 means
	/// "use the player's own reaction time"; any other value, including 0, replaces it.
	/// </summary>
	public void BuildInfieldAI( Vector3 v3TargetPos, AI_STATUS2 aiStatus, float fForcedReactionTime = -1.0f ) {
		SetAIStatus((AI_STATUS)aiStatus);
		
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.InitializeAI();
		defPlayer.SetAIPlayer(this);
		defPlayer.SetMoveSpeedTime(m_MoveSpeedTime);
		
		Vector3 v3StartPos =  GetPosition();
		
		// Same foot-step correction as CalcReachTime, so the start point matches the one used when
		// the reach time was computed.
		if ( GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER && m_MotionEvent.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_P_THROW_END ) {
			v3StartPos = m_FootStep.transform.position;
			v3StartPos.y = 0.0f;
		}
		
		float fDistance 	= Vector3.Distance(v3TargetPos, v3StartPos);
		
		// 공이 점프 캐칭 가능 범위 밖에서 날아온 경우에는 반응 시간을 부여하지 않는다.
		if ( IsInFielder() == true ) {
			if ( GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER ) {
				defPlayer.SetReactionTime( 0.0f );
			}
			else if ( GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER ) {
				defPlayer.SetReactionTime( 0.0f );
			}
			else if ( fDistance > m_JumpCatchHeight ) {
				defPlayer.SetReactionTime( fForcedReactionTime == -1.0f ? m_ReactionTime : fForcedReactionTime );
			}
			else {
				defPlayer.SetReactionTime( 0.0f );
			}
		}
		else {
			defPlayer.SetReactionTime( fForcedReactionTime == -1.0f ? m_ReactionTimeOutFielder : fForcedReactionTime );
		}

		defPlayer.SetStartPos(v3StartPos);
		defPlayer.SetTargetPos(v3TargetPos);
		defPlayer.ActiveAIStatus(aiStatus);
		SetGameAI(defPlayer);		
	}

	public void InFielderResetAI( Vector3 v3TargetPos, AI_STATUS2 aiStatus ) {
		SetAIStatus((AI_STATUS)aiStatus);
		ActiveMoveAI( v3TargetPos );
	}

	//베이스 리로드 포지션함
	public void RepositionObjectRootDummy() {
		SetPosition( m_ObjectRootDummy.transform.position );
		m_ObjectRootDummy.transform.localPosition = Vector3.zero;
	}
	
	public bool IsTagState() {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		return defPlayer.IsTag();
	}

	public bool IsPossibleThrow() {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		return defPlayer.IsPossibleThrow();
	}
	
	public bool IsTraceMove() {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		return defPlayer.IsTraceMove();		
	}
	
	public bool IsNextBaseTurn() {
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		return atkPlayer.IsNextBaseTurn();
	}

	public bool IsNextBaseRun() {
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		return atkPlayer.IsNextBaseRun();
	}

	public bool IsFlyLead() {
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		return atkPlayer.IsFlyLead();
	}

	public bool IsBaseReturn() {
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		return atkPlayer.IsBaseReturn();
	}

	//공을 가지고 있는 뎁스인경우에 스틱에 의해 좌표받아 던지기
	public bool ActiveThrowAI(AIPlayer aiTargetPlayer) {		
		if ( this == aiTargetPlayer) {
			return false;
		}
		
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);

		if ( defPlayer.InitThowByStick(aiTargetPlayer) == true) {
			m_bInputWait = false;
			m_AIManager.ClearToThrowPlayer();
			return true;
		}
		return false;
	}

	public void ActiveMoveAI(Vector3 v3TargetPos) {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.InitMove( v3TargetPos );
		m_bInputWait = false;
	}
	
	public void ActiveRunThrowAI( AIPlayer targetPlayer ) {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.InitRunThrowStart(targetPlayer);
		m_bInputWait = false;
 	}
		
	public void InitSearchThrowPlayer() {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.CheckAndReplaceThowPlayer();
	}
	
	/// <summary>
	/// Records the target base and updates force-out state before starting the run, because the run
	/// setup and throw search read both.
	/// </summary>
	public void ActiveBaseRunAI( AI_BASE_RUNNING targetBase, bool bSteal ) {
		Vector3 v3TargetPos = m_AIManager.GetBaseRunningTargetPos( targetBase );
		m_CurrRunningState = targetBase;
		m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(this);
		
		// 도루 애니메이션 나오도록
		if( bSteal ) {
			InitAttackerStealRunAI(v3TargetPos, targetBase);
		}
		else {
			InitAttackerRunAI(v3TargetPos, PLAYER_MOTION_TYPE.ePMT_NONE);
		}

		// In batter scenes the player under user control re-picks a throw target, since a new
		// runner has started moving.
		if ( m_AIManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && GlobalData.GetAttachedPlayer() != null ) {
			AIPlayer player = GlobalData.GetAttachedPlayer();
			player.InitSearchThrowPlayer();
		}
	}

	public void ActiveStealBaseRunAI( AI_BASE_RUNNING targetBase ) {

		Vector3 v3TargetPos = m_AIManager.GetBaseRunningTargetPos( targetBase );
		m_CurrRunningState = targetBase;
		m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(this);
	
		InitAttackerStealRunAI( v3TargetPos, targetBase );
	}
	
	/// <summary>
	/// A runner standing on base just starts a straight run. A runner already moving toward a
	/// forward base turns right. Any other target (a return) turns left and sets the turn lock,
	/// which is cleared on reaching base.
	/// </summary>
	public void ActiveBaseTurnRunAI( AI_BASE_RUNNING targetBase ) {
		Vector3 v3TargetPos = m_AIManager.GetBaseRunningTargetPos( targetBase );
		m_CurrRunningState = targetBase;
		m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(this);

Debug.Log(" ActiveBaseTurnRunAI : " + m_bBaseReach );
		if ( m_bBaseReach ) {
			InitAttackerRunAI(v3TargetPos, PLAYER_MOTION_TYPE.ePMT_NONE );
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_1);
		}
		else if ( targetBase == AI_BASE_RUNNING.eABR_TO_1B || 
				 targetBase == AI_BASE_RUNNING.eABR_TO_2B ||
				 targetBase == AI_BASE_RUNNING.eABR_TO_3B ||
				 targetBase == AI_BASE_RUNNING.eABR_TO_HOME ) {
			InitAttackerTurnAI(v3TargetPos, PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R);
		}
		else {
			m_bTurnLock = true;
			InitAttackerTurnAI(v3TargetPos, PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_L );
		}
		
		if ( m_AIManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && GlobalData.GetAttachedPlayer() != null ) {
			AIPlayer attachedPlayer = GlobalData.GetAttachedPlayer();
			attachedPlayer.InitSearchThrowPlayer();
		}
	}

	/// <summary>
	/// Picks where a fly ball can be met on its way down. It first tries the point where the ball
	/// drops to player height, then the points 25% and 50% of the way from there to landing. Each
	/// try is compared with the time the ball reaches player height (ft). If none fits, the player
	/// chases the last sampled point.
	/// </summary>
	private void ImpactCatchingAI(BallPhysics3 ball) {
		float fImpactTime	= ball.GetImpactTime( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
		float fPlayerReachTime = CalcReachTime( ball.GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT ), true);
		Vector3 v3Catch = Vector3.zero;

		Vector3 v3CatchPos = ball.GetPosition( fPlayerReachTime );

		AI_STATUS2 aiStatus = AI_STATUS2.eAS2_NONE;
		// A ball at or below jump height when the player arrives is simply played at its landing
		// point.
		if ( v3CatchPos.y > m_JumpCatchHeight ) {
			float ft = 0.0f;
			Vector3 vT = ball.GetYPos(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, m_fHeigth, out ft);
			fPlayerReachTime = CalcReachTime(vT, true);
			if ( fPlayerReachTime <= ft ) {
				v3Catch = new Vector3(vT.x, 0.0f, vT.z);
				aiStatus = AI_STATUS2.eAS2_FLY_OVER_TRACE;
			}
			else {
				float fT = ft + (fImpactTime - ft)*0.25f;
				vT = ball.GetPosition(fT);
				fPlayerReachTime = CalcReachTime(vT, true);
				if ( fPlayerReachTime <= ft ) {
					v3Catch = new Vector3(vT.x, 0.0f, vT.z);
					aiStatus = AI_STATUS2.eAS2_FLY_MIDDLE_TRACE;
				}
				else {
					fT = ft + (fImpactTime - ft)*0.5f;
					vT = ball.GetPosition(fT);
					fPlayerReachTime = CalcReachTime(vT, true);
					if ( fPlayerReachTime <= ft ) {
						v3Catch = new Vector3(vT.x, 0.0f, vT.z);
						aiStatus = AI_STATUS2.eAS2_FLY_MIDDLE_TRACE;
					}
					else {
						v3Catch = vT;
						aiStatus = AI_STATUS2.eAS2_FLY_UNDER_TRACE;
					}
				}
			}
		}
		else {
			v3Catch = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
			Debug.Log("AIPos : " + m_BaseObject.transform.position + "  BallPos : " + v3Catch);
			aiStatus = AI_STATUS2.eAS2_FLY_UNDER_TRACE;
		}
		BuildInfieldAI(v3Catch, aiStatus);
	}
	
	/// <summary>
	/// Tells the fielder to stop chasing when the ball's path is cut by a wall. rPlayerPos becomes
	/// a stopping point short of the wall, and the return value is true.
	/// </summary>
	public bool CheckGiveupTrace( BallPhysics3 ball, out Vector3 rPlayerPos, out float fPlayerReachTime) {
		BALL_PHYSICS_STATUS warningBallState;
		
		if ( ball.IsOverFence( out warningBallState ) ) {
			if ( warningBallState == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT ) {
				Vector3 v3PlayerPos = GetGameObject().transform.position;v3PlayerPos.y = 1.0f;
				Vector3 v3ImpactPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);v3ImpactPos.y = 1.0f;
				Vector3 v3Dir = v3ImpactPos - v3PlayerPos;

				Ray ray = new Ray( v3PlayerPos, v3Dir);

				int layerMask = PhysicsUtil.MakeLayer( GAMEOBJECT_LAYER.eGOL_VIS_COLLISION, GAMEOBJECT_LAYER.eGOL_INV_COLLISION);
				RaycastHit hit;
				// The ray length is the full distance to the landing point, so only walls between
				// the player and the ball count.
				if ( Physics.Raycast( ray, out hit, Vector3.Distance(Vector3.zero, v3Dir), layerMask) ) {
					// Stops 12 m short of the wall for a ball that clears the fence on the fly.
					rPlayerPos = hit.point - v3Dir.normalized * 12.0f;
					fPlayerReachTime = 0.0f;
					return true;	
				}
			}
			else if ( warningBallState == BALL_PHYSICS_STATUS.eBPS_1_IMPACT) {
				float fCheckPlayerTime = 0.0f;
				float fCheckBallTime = 0.0f;
				Vector3 checkPos = Vector3.zero;
				if ( m_AIManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS) {
					if ( CheckGroundCatchPossible2(out checkPos, out fCheckPlayerTime, out fCheckBallTime) ) {
						Vector3 v3Truth = Vector3.zero;
						Vector3 tempPos = Vector3.zero;
						
						tempPos = GetGameObject().transform.position; tempPos.y = 1.0f;
						v3Truth = checkPos; v3Truth.y = 1.0f;
						Vector3 rayDir = (v3Truth - tempPos);
						
						Ray ray = new Ray(tempPos, rayDir);
						int layerMask = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_VIS_COLLISION, GAMEOBJECT_LAYER.eGOL_INV_COLLISION);
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit, Vector3.Distance(Vector3.zero, rayDir), layerMask)) {
							// For balls that go over after a bounce, the stop point is 2 m from
							// the wall hit, measured toward the field origin.
							rayDir = Vector3.zero - hit.point; rayDir.Normalize();
							rPlayerPos = hit.point + (rayDir * 2.0f);
							fPlayerReachTime = 0.0f;
							return true;
						}
					}
					else {
						Vector3 v3Truth = Vector3.zero;
						Vector3 tempPos = Vector3.zero;
					
						tempPos = GetGameObject().transform.position; tempPos.y = 1.0f;
						v3Truth = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_1_IMPACT); v3Truth.y = 1.0f;
						Vector3 rayDir = (v3Truth - tempPos);
				
						Ray ray = new Ray(tempPos, rayDir);
						int layerMask = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_VIS_COLLISION, GAMEOBJECT_LAYER.eGOL_INV_COLLISION);
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit, Vector3.Distance(Vector3.zero, rayDir), layerMask)) {
							rayDir = Vector3.zero - hit.point; rayDir.Normalize();
							rPlayerPos = hit.point + (rayDir * 2.0f);
							fPlayerReachTime = 0.0f;
							return true;
						}
					}
				}
				else {
					Debug.LogError(" 2루타이지만 처리하는 곳이없다 : GetAIBallStatus() = " + m_AIManager.GetAIBallStatus() );
				}
			}
		}

		// Foul balls are checked against visible collision only. The ray runs at 0.2 m so the
		// ground itself is not hit.
		if( m_AIManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS ) {
			Vector3 v3PlayerPos = GetGameObject().transform.position;
			v3PlayerPos.y = 0.2f;				// 땅을 딛고있으니 NoneCollision 검사 오차를 줄이기 위해서

			Vector3 v3ImpactPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
			v3ImpactPos.y = 0.2f; 				// 도착위치선상에있으니 NoneCollision 검사 오차를 줄이기 위해서

			int layerMask = PhysicsUtil.MakeLayer( GAMEOBJECT_LAYER.eGOL_VIS_COLLISION);

			Vector3 v3Dir = v3ImpactPos - v3PlayerPos;
			Ray ray = new Ray( v3PlayerPos, v3Dir);

			RaycastHit hit;
			if ( Physics.Raycast( ray, out hit, Vector3.Distance(Vector3.zero, v3Dir), layerMask) ) {
				rPlayerPos = hit.point - v3Dir.normalized * 2.0f;				
				fPlayerReachTime = 0.0f;
				return true;
			}
		}

		rPlayerPos = Vector3.zero;	
		fPlayerReachTime = 0.0f;
		return false;
	}

	/// <summary>
	/// Decides whether an infielder can meet a line drive on its flight path. It returns POSSIBLE,
	/// JUMPCATCH or DIVINGCATCH (each with a _FAIL variant), or NONE. Every NONE path clears the
	/// out positions; fBallReachTime is set by the nearest-point search.
	/// </summary>
	public DEFENDER_CATCH_TYPE CheckMiddleCatching(BallPhysics3 ball, out Vector3 rPlayerPos, out Vector3 rCatchPos, out float fPlayerReachTime, out float fBallReachTime) {
		AIConstantsDataReader aiConstReader = GlobalData.GetLevelManager().m_AIConstantsData;
		AIErrorDataReader aiError = GlobalData.GetLevelManager().m_AIErrorData;		

		Vector3 v3PlayerPos = GetGameObject().transform.position;
		Vector3 v3Impact = PhysicsUtil.GetNearestPosition( ball, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, v3PlayerPos, out fBallReachTime);
		float fImpactPlayerDistance = Vector3.Distance(Vector3.zero, v3Impact);
		float fImpactDistance = Vector3.Distance(Vector3.zero, ball.GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));
		Vector3 v3BallImpactPos = ball.GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
		BallBounceItem2 bounceItem = ball.GetBallBounceItem( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );

			
		// 볼 캐칭포지션이 점프 가능 캐칭포지션을 넘어가면 펜스 충돌 가능성은 없으므로 캐칭 불능으로 판단한다
		if ( bounceItem.GetFenceCollision() && v3BallImpactPos.y > m_JumpCatchHeight ) {
			fPlayerReachTime = 0.0f;
			rPlayerPos = Vector3.zero;	
			rCatchPos = Vector3.zero;	
			return DEFENDER_CATCH_TYPE.eMCT_NONE;
		}
		
		v3PlayerPos.y = 0.2f;
		v3BallImpactPos.y = 0.2f;

		Vector3 vFDir = v3BallImpactPos - v3PlayerPos;
		
		RaycastHit hitInfo;
		Ray checkRay = new Ray(v3PlayerPos, vFDir);
		// Bit mask that selects only layer 13.
		int layerMask = 8192;
		if ( Physics.Raycast(checkRay, out hitInfo, Vector3.Distance(Vector3.zero, vFDir), layerMask) ) {
			fPlayerReachTime = 0.0f;
			rPlayerPos = Vector3.zero;	
			rCatchPos = Vector3.zero;	
			return DEFENDER_CATCH_TYPE.eMCT_NONE;
		}
		
		// If the nearest point on the path lies farther from home than the landing point, the ball
		// has already passed that point.
		if ( fImpactPlayerDistance > fImpactDistance ) {
			rPlayerPos = Vector3.zero;	
			fPlayerReachTime = 0.0f;
			rCatchPos = Vector3.zero;	
			return DEFENDER_CATCH_TYPE.eMCT_NONE;
		}
		
		Vector3 v3CurrPos = GetPosition();
		
		// 위치 차이
		float fPlayerDist = Vector3.Distance(v3CurrPos, v3Impact);

		// 지정된 플레이어가 아니면 무효처리~
		if ( IsInFielder() == true ) {
			if ( fPlayerDist > m_JumpCatchHeight ) {
				fPlayerReachTime = CalcReachTime(v3Impact, true);
			}
			else {
				fPlayerReachTime = CalcReachTime(v3Impact, false);
			}
		}
		else {
			rPlayerPos = Vector3.zero;	
			fPlayerReachTime = 0.0f;
			rCatchPos = Vector3.zero;	
			return DEFENDER_CATCH_TYPE.eMCT_NONE;
		}
		
		// Arriving in time is not enough: the height of the ball at that moment decides between a
		// plain catch and a jump attempt.
		if ( fPlayerReachTime < fBallReachTime ) {
			Vector3 v3BallPredictPos = ball.GetPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, fBallReachTime );	// 위치를 정확한 위치를 잡는다
			if ( v3BallPredictPos.y < m_JumpCatchHeight ) {
				rPlayerPos = v3Impact;
				rCatchPos = v3BallPredictPos;
				return DEFENDER_CATCH_TYPE.eMCT_POSSIBLE;				
			}
			else if ( v3BallPredictPos.y < aiConstReader.GetData(AI_CONSTATNTS.eAIC_JUMP_CATCH_JUDGE_VALUE) ) {
				// The first roll decides whether a jump is tried at all, using the
				// position-weighted stat. The second roll decides the catch, using raw defence.
				float fStat = m_AIPlayerData.CommonDefence(false) * GetPositionStat() / 100;
				if ( aiError.isSuccess(fStat, AI_ERROR_DATA.JUMP_CATCH_TRY_RANGE_CASE0_MIN, AI_ERROR_DATA.JUMP_CATCH_TRY_RANGE_CASE1_MIN, AI_ERROR_DATA.JUMP_CATCH_TRY_RANGE_CASE2_MIN, 
					 			AI_ERROR_DATA.JUMP_CATCH_TRY_RANGE_CASE3_MIN, AI_ERROR_DATA.JUMP_CATCH_TRY_RANGE_CASE4_MIN, AI_ERROR_DATA.JUMP_CATCH_TRY_CASE0_YES, AI_ERROR_DATA.JUMP_CATCH_TRY_CASE1_YES,
								AI_ERROR_DATA.JUMP_CATCH_TRY_CASE2_YES, AI_ERROR_DATA.JUMP_CATCH_TRY_CASE3_YES, AI_ERROR_DATA.JUMP_CATCH_TRY_CASE4_YES) ) {
					if ( v3BallPredictPos.y < aiConstReader.GetData(AI_CONSTATNTS.eAIC_JUMP_CATCH_JUDGE_VALUE) ) {
						if ( aiError.isSuccess(m_AIPlayerData.CommonDefence(false), AI_ERROR_DATA.JUMP_CATCH_SUCCESS_RANGE_CASE0_MIN, AI_ERROR_DATA.JUMP_CATCH_SUCCESS_RANGE_CASE1_MIN, AI_ERROR_DATA.JUMP_CATCH_SUCCESS_RANGE_CASE2_MIN, 
								AI_ERROR_DATA.JUMP_CATCH_SUCCESS_RANGE_CASE3_MIN, AI_ERROR_DATA.JUMP_CATCH_SUCCESS_RANGE_CASE4_MIN, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE0_YES, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE1_YES,
								AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE2_YES, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE3_YES, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE4_YES ) ) {
							rPlayerPos = v3Impact;
							rCatchPos = v3BallPredictPos;
							return DEFENDER_CATCH_TYPE.eMCT_JUMPCATCH;
						}
						else {
							rPlayerPos = v3Impact;
							rCatchPos = v3BallPredictPos;
							return DEFENDER_CATCH_TYPE.eMCT_JUMPCATCH_FAIL;
						}
					}
					else {
						rPlayerPos = v3Impact;
						rCatchPos = v3BallPredictPos;
						return DEFENDER_CATCH_TYPE.eMCT_JUMPCATCH_FAIL;
					}
				}
			}
		}
		
		float fDiffTime 		= fPlayerReachTime - fBallReachTime;
		float fPlayerToImpactDistance = Vector3.Distance( v3Impact, v3PlayerPos);
			
		// 점프 캐칭범위 이 위면 무조건 다이빙이다
		if ( fDiffTime > 0 && fPlayerToImpactDistance > GetHeight() ) {
			Vector3 v3Rd = Vector3.Normalize(v3Impact - v3PlayerPos);
			// fDRTime is the time to reach a point one dive length short of the ball; fJTime uses
			// the shorter judge distance. Making fDRTime allows a real attempt; making only fJTime
			// forces a failed dive.
			float fDRTime = CalcReachTime( v3Impact - (v3Rd * aiConstReader.GetData(AI_CONSTATNTS.eAIC_DIVING_CATCH_RANGE_VALUE)), true) + 0.2f;
			float fJTime = CalcReachTime( v3Impact - (v3Rd * aiConstReader.GetData(AI_CONSTATNTS.eAIC_DIVING_CATCH_JUDGE_VALUE)), true) + 0.2f;
			bool bIsSuccess = false;
			float fStat = m_AIPlayerData.CommonDefence(false) * GetPositionStat() / 100;
			if ( IsInFielder() ) {
					bIsSuccess = aiError.isSuccess(fStat, AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE0_MIN, AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE1_MIN, AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE2_MIN, 
						 							AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE3_MIN, AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE4_MIN, AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE0_YES, AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE1_YES,
													AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE2_YES, AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE3_YES, AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE4_YES);
			}
			else {
					bIsSuccess = aiError.isSuccess(fStat, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_RANGE_CASE0_MIN, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_RANGE_CASE1_MIN, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_RANGE_CASE2_MIN, 
						 							AI_ERROR_DATA.OUTF_DV_CATCH_TRY_RANGE_CASE3_MIN, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_RANGE_CASE4_MIN, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_CASE0_YES, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_CASE1_YES,
													AI_ERROR_DATA.OUTF_DV_CATCH_TRY_CASE2_YES, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_CASE3_YES, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_CASE4_YES);
			}
			
			if ( bIsSuccess ) {
				if ( fDRTime < fBallReachTime ) {
					Vector3 v3BallPredictPos = ball.GetPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, fBallReachTime );	// 위치를 정확한 위치를 잡는다
					
					if ( v3BallPredictPos.y < m_JumpCatchHeight ) {
						bool bCatchSuccess = aiError.isSuccess(m_AIPlayerData.CommonDefence(false), AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE0_MIN, AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE1_MIN, AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE2_MIN, 
							 							AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE3_MIN, AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE4_MIN, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE0_YES, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE1_YES,
														AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE2_YES, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE3_YES, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE4_YES );
						if ( bCatchSuccess ) {
							rPlayerPos = v3Impact;
							rCatchPos = v3BallPredictPos;
							// On dives fPlayerReachTime returns how late the player is, not his
							// absolute reach time.
							fPlayerReachTime = fDiffTime;
							return DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH;
						}
						else {
							rPlayerPos = v3Impact;
							rCatchPos = v3BallPredictPos;
							fPlayerReachTime = fDiffTime;
							return DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL;
						}
					}						
				}
				else if ( fJTime < fBallReachTime ) {
					Vector3 v3BallPredictPos = ball.GetPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, fBallReachTime );	// 위치를 정확한 위치를 잡는다
					if ( v3BallPredictPos.y < m_JumpCatchHeight ) {
						rPlayerPos = v3Impact;
						rCatchPos = v3BallPredictPos;
						fPlayerReachTime = fDiffTime;
						return DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL;
					}
				}
			}
		}
		rPlayerPos = Vector3.zero;	
		rCatchPos = Vector3.zero;	
		return DEFENDER_CATCH_TYPE.eMCT_NONE;
	}

	/// <summary>
	/// Same decision as CheckMiddleCatching, but for a ground ball at the nearest point of its
	/// rolling path. Only POSSIBLE, DIVINGCATCH, DIVINGCATCH_FAIL and NONE come back.
	/// </summary>
	public DEFENDER_CATCH_TYPE CheckMiddleCatchingGroundBall(BallPhysics3 ball, out Vector3 rPlayerPos, out Vector3 rCatchPos, out float fPlayerReachTime, out float fBallReachTime ) {
		Vector3 v3PlayerPos = GetGameObject().transform.position;
		fBallReachTime = 0.0f;
		
		//파울 라인체크
		if (this.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)
		{
			// The first baseman does not chase balls whose heading yaw is under 28°.
			Vector3 v3Euler = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
			if (v3Euler.y < 28.0f)
			{
				rPlayerPos = Vector3.zero;	
				rCatchPos = Vector3.zero;
				fPlayerReachTime = 0.0f;
				return DEFENDER_CATCH_TYPE.eMCT_NONE;
			}
		}
		
		Vector3 v3PosReCal = Vector3.zero;
		if ( PhysicsUtil.GetNearestPosition( ball, v3PlayerPos, out v3PosReCal, out fBallReachTime) == false ) {
			rPlayerPos = Vector3.zero;	
			rCatchPos = Vector3.zero;	
			fPlayerReachTime = 0.0f;
			return DEFENDER_CATCH_TYPE.eMCT_NONE;
		}
		
		Vector3 v3BallPredictPos = ball.GetPosition( fBallReachTime );	// 위치를 정확한 위치를 잡는다
		
		
		// A ball above the player's height at that moment is treated as not catchable on the
		// ground.
		if ( v3BallPredictPos.y > GetHeight() ) {
			rPlayerPos = Vector3.zero;	
			rCatchPos = Vector3.zero;	
			fPlayerReachTime = 0.0f;
			return DEFENDER_CATCH_TYPE.eMCT_NONE;
		}

		fPlayerReachTime = CalcReachTime(v3PosReCal, true);
		
		// 캐칭 에러때문에 오류가 발생할시 해결용
		if ( fPlayerReachTime < fBallReachTime ) {
			// When the player would arrive more than 1 s early, another check handles the play, so
			// this returns NONE.
			if ( Utility.FABS(fBallReachTime - fPlayerReachTime) > 1.0f ) {
				rPlayerPos = Vector3.zero;	
				rCatchPos = Vector3.zero;	
				fPlayerReachTime = 0.0f;
				return DEFENDER_CATCH_TYPE.eMCT_NONE;
			}
			
			float fBallPlayerDist = Vector3.Distance(v3PlayerPos , v3BallPredictPos);
			AIConstantsDataReader aiConstReader = GlobalData.GetLevelManager().m_AIConstantsData;
			AIErrorDataReader aiError = GlobalData.GetLevelManager().m_AIErrorData;
			
			bool bIsSuccess = false;
			float fStat = m_AIPlayerData.CommonDefence(false) * GetPositionStat() / 100;

				bIsSuccess = aiError.isSuccess(fStat, AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE0_MIN, AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE1_MIN, AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE2_MIN, 
						 								AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE3_MIN, AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE4_MIN, AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE0_YES, AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE1_YES,
													AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE2_YES, AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE3_YES, AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE4_YES);
			
			if ( fBallPlayerDist > aiConstReader.GetData(AI_CONSTATNTS.eAIC_DIVING_CATCH_RANGE_VALUE) ) {
				// Dives reach at most 4.5 m, whatever the range constant says.
				if ( bIsSuccess == false ||  fBallPlayerDist > 4.5f) {
					rPlayerPos = Vector3.zero;	
					rCatchPos = Vector3.zero;	
					fPlayerReachTime = 0.0f;
					return DEFENDER_CATCH_TYPE.eMCT_NONE;
				}
				else if ( fBallPlayerDist > aiConstReader.GetData(AI_CONSTATNTS.eAIC_DIVING_CATCH_JUDGE_VALUE) ) {
					rPlayerPos = v3PosReCal;
					rCatchPos = v3BallPredictPos;
					return DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL;
				}
				
				bIsSuccess = aiError.isSuccess(m_AIPlayerData.CommonDefence(false), AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE0_MIN, AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE1_MIN, AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE2_MIN, 
							 							AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE3_MIN, AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE4_MIN, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE0_YES, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE1_YES,
													AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE2_YES, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE3_YES, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE4_YES );
				if ( bIsSuccess ) {
					rPlayerPos = v3PosReCal;
					rCatchPos = v3BallPredictPos;
					return DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH;
				}
				else {
					// 실패라도 표시한다
					rPlayerPos = v3PosReCal;
					rCatchPos = v3BallPredictPos;	
					return DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL;
				}
			}
			else {
				// Inside dive range a plain catch needs the ball within the player's height of
				// him.
				if ( fBallPlayerDist <= GetHeight() ) {
					rPlayerPos = v3PosReCal;
					rCatchPos = v3BallPredictPos;
					return DEFENDER_CATCH_TYPE.eMCT_POSSIBLE;
				}
			} 
		}

		rPlayerPos = Vector3.zero;	
		rCatchPos = Vector3.zero;	
		fPlayerReachTime = 0.0f;
		return DEFENDER_CATCH_TYPE.eMCT_NONE;
	}

	/// <summary>
	/// Decides whether a fielder can take a fly ball at its first landing point: a plain catch, a
	/// dive, a failed dive, or none.
	/// </summary>
	public DEFENDER_CATCH_TYPE CheckFlyCatching(BallPhysics3 ball, out Vector3 rPlayerPos, out Vector3 rCatchPos, out float fPlayerReachTime, out float fBallReachTime) {
		AIConstantsDataReader aiConstReader = GlobalData.GetLevelManager().m_AIConstantsData;
		AIErrorDataReader aiError = GlobalData.GetLevelManager().m_AIErrorData; 
		
		fBallReachTime		= ball.GetImpactTime( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
		fPlayerReachTime	= CalcReachTime( ball.GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT ), true);
		
		Vector3 v3PlayerPos 		= GetGameObject().transform.position;
		Vector3 v3BallImpactPos 	= ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		BallBounceItem2 bounceItem 	= ball.GetBallBounceItem( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
		
		// 볼 캐칭포지션이 점프 가능 캐칭포지션을 넘어가면 펜스 충돌 가능성은 없으므로 캐칭 불능으로 판단한다
		if ( bounceItem.GetFenceCollision() && v3BallImpactPos.y > m_JumpCatchHeight ) {
			fPlayerReachTime = 0.0f;
			rPlayerPos = Vector3.zero;	
			rCatchPos = Vector3.zero;	
			return DEFENDER_CATCH_TYPE.eMCT_NONE;
		}
		
		v3PlayerPos.y = 0.2f;
		v3BallImpactPos.y = 0.2f;

		Vector3 vFDir = v3BallImpactPos - v3PlayerPos;
		
		RaycastHit hitInfo;
		Ray checkRay = new Ray(v3PlayerPos, vFDir);
		int layerMask = PhysicsUtil.MakeLayer( GAMEOBJECT_LAYER.eGOL_VIS_COLLISION );
		if ( Physics.Raycast(checkRay, out hitInfo, Vector3.Distance(Vector3.zero, vFDir), layerMask) ) {
			fPlayerReachTime = 0.0f;
			rPlayerPos = Vector3.zero;	
			rCatchPos = Vector3.zero;	
			return DEFENDER_CATCH_TYPE.eMCT_NONE;
		}
		
		if ( fPlayerReachTime < fBallReachTime ) {
			rPlayerPos = ball.GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
			rCatchPos = rPlayerPos;
			// A plain fly catch is always set at a fixed height of 2 m above the landing point.
			rCatchPos.y = 2.0f;
			return DEFENDER_CATCH_TYPE.eMCT_POSSIBLE;
		}

		float fDiffTime 		= fPlayerReachTime - fBallReachTime;
		float fBallPlayerDist 	= Vector3.Distance(v3BallImpactPos, v3PlayerPos);
					
		if ( fDiffTime > 0.0f && fBallPlayerDist > GetHeight() ) {
			float fBallImpactDist 		= Vector3.Distance(Vector3.zero, v3BallImpactPos);
			float fPlayerImpactDist  	= Vector3.Distance(Vector3.zero, v3PlayerPos);
			
			// A dive is only tried when the landing point is no more than 3 m farther from home
			// than the player. Balls well behind him are not dived for.
			if ( fBallImpactDist <= fPlayerImpactDist + 3.0f ) { 
				Vector3 v3Rd = Vector3.Normalize(v3BallImpactPos - v3PlayerPos);
				float fDRTime = CalcReachTime( v3BallImpactPos - (v3Rd * aiConstReader.GetData(AI_CONSTATNTS.eAIC_DIVING_CATCH_RANGE_VALUE)), true) + 0.2f;
				float fJTime = CalcReachTime( v3BallImpactPos - (v3Rd * aiConstReader.GetData(AI_CONSTATNTS.eAIC_DIVING_CATCH_JUDGE_VALUE)), true) + 0.2f;
				
				float fStat = m_AIPlayerData.CommonDefence(false) * GetPositionStat() / 100;
				bool bIsSuccess = false;
				if ( IsInFielder() )  {
					bIsSuccess = aiError.isSuccess(fStat, AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE0_MIN, AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE1_MIN, AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE2_MIN, 
						 							AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE3_MIN, AI_ERROR_DATA.INF_DV_CATCH_TRY_RANGE_CASE4_MIN, AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE0_YES, AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE1_YES,
													AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE2_YES, AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE3_YES, AI_ERROR_DATA.INF_DV_CATCH_TRY_CASE4_YES);
				}
				else {
					bIsSuccess = aiError.isSuccess(fStat, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_RANGE_CASE0_MIN, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_RANGE_CASE1_MIN, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_RANGE_CASE2_MIN, 
						 							AI_ERROR_DATA.OUTF_DV_CATCH_TRY_RANGE_CASE3_MIN, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_RANGE_CASE4_MIN, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_CASE0_YES, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_CASE1_YES,
													AI_ERROR_DATA.OUTF_DV_CATCH_TRY_CASE2_YES, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_CASE3_YES, AI_ERROR_DATA.OUTF_DV_CATCH_TRY_CASE4_YES);
				}
				if( bIsSuccess) {
					if ( fDRTime < fBallReachTime ) {
						if (v3BallImpactPos.y < m_JumpCatchHeight) {
							bool bCatchSuccess = aiError.isSuccess(m_AIPlayerData.CommonDefence(false), AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE0_MIN, AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE1_MIN, AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE2_MIN, 
						 							AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE3_MIN, AI_ERROR_DATA.DV_CATCH_SUCCESS_RANGE_CASE4_MIN, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE0_YES, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE1_YES,
														AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE2_YES, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE3_YES, AI_ERROR_DATA.DV_CATCH_SUCCESS_CASE4_YES  );
							if ( bCatchSuccess ) {
								rPlayerPos = v3BallImpactPos;
								rCatchPos = v3BallImpactPos;
								fPlayerReachTime = fDiffTime;
								return DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH;
							}
							else {
								rPlayerPos = v3BallImpactPos;
								rCatchPos = v3BallImpactPos;
								fPlayerReachTime = fDiffTime;
								return DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL;
							}
						}
					} 
					else if ( fJTime < fBallReachTime ) {
						if ( v3BallImpactPos.y < m_JumpCatchHeight ) { 
							rPlayerPos = v3BallImpactPos;
							rCatchPos = v3BallImpactPos;
							fPlayerReachTime = fDiffTime;
							return DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL;
						}
					}
				}
			}
		}
		rPlayerPos = Vector3.zero;	
		rCatchPos = Vector3.zero;	
		return DEFENDER_CATCH_TYPE.eMCT_NONE;
	}

/// <summary>
/// Finds the first point on the ball's ground path that this player reaches before the ball. It
/// checks the bounce phase first, then samples each rolling segment in turn. Pos, fBallReachTime
/// and fPlayerReachTime describe that point; m_bFencePlay is set when it lies at a segment's
/// collision point.
/// </summary>
public bool CheckGroundCatchPossible2(out Vector3 Pos, out float fPlayerReachTime, out float fBallReachTime) {
		BallPhysics3 ball = GlobalData.GetBallPhysic();
		fPlayerReachTime	= 0.0f;
		fBallReachTime		= 0.0f;
		
		//파울 라인체크
		if (this.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)
		{
			Vector3 v3Euler = ball.GetRotation().eulerAngles;
			if (v3Euler.y < 28.0f)
			{
				Pos = Vector3.zero;	
				return false;
			}
		}
		
		Vector3 v3PosReCal = Vector3.zero;
		if ( !PhysicsUtil.GetNearestPosition( ball, GetPosition(), out v3PosReCal, out fBallReachTime) ) {
			Pos = Vector3.zero;	
			fPlayerReachTime = 0.0f;
			return false;
		}
		
		BallBounceItem2 XBallBounceItem2 =null;  
			XBallBounceItem2 = ball.GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_3_IMPACT);
		
		float fEnerdyZeroT = XBallBounceItem2.GetEndTime();
		if (!float.IsNaN(fBallReachTime))
		{
			// A bounce-phase meet point is only used if it comes before the end of the third
			// bounce.
			if (fEnerdyZeroT >= fBallReachTime)
			{
				Vector3 v3PosReCal1 = ball.GetPosition( fBallReachTime );
				if ( v3PosReCal1.y > m_JumpCatchHeight ) {
					Pos = Vector3.zero;	
					fPlayerReachTime = 0.0f;
					return false;
				}

				fPlayerReachTime = CalcReachTime(v3PosReCal, true);
				
				if ( fBallReachTime > fPlayerReachTime )
				{			
					if ( Vector3.Distance(v3PosReCal1, GetPosition()) > 1.0f && GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER )
					{
						// The extra second for a pitcher more than 1 m away is added after the
						// choice is made, so it changes the reported time, not the result.
						fPlayerReachTime = fPlayerReachTime + 1.0f;
					}
				
					Pos = v3PosReCal1;
					return true;
				}
			}
		}
		else
		{
			Debug.LogError("Ground Ball Bounce Reach Time is NaN");
		}

		BallRollItem2 item = null;
		float fCheckTime = 0.0f;
		float fTime = 0.0f;
		float fStartTime = 0.0f;
		float fImpactTime = 0.0f;
		Vector3 vTemp = Vector3.zero;
		
		// Stops at the first unused rolling segment.
		for ( BALL_PHYSICS_STATUS i = BALL_PHYSICS_STATUS.eBPS_1_ROLLING; i <= BALL_PHYSICS_STATUS.eBPS_4_ROLLING; ++i ) {
			item = ball.GetBallRollItem( i );
			if ( item.GetUseItem() == false ) {
				break;
			}
			// 관심이 가는 범위를 계산하여 처리한다
			fStartTime = item.GetStartTime();
			fImpactTime = fStartTime;
			fCheckTime = item.GetEndTime() - fStartTime;

			// 체크타임의 범위에 따라서 처리 수준을 다르게 한다
			if ( fCheckTime > 0.1f ) {
				fCheckTime *= 0.05f;
			}
			else {
				fCheckTime *= 0.1f;
			}
			if ( fCheckTime > 0.01f ) {
				int chkCnt = 0;
				while ( fStartTime <= item.GetEndTime() ) {
					if ( chkCnt > 20 )
						break;
					vTemp = item.CalcPosition( fStartTime - fImpactTime );
					
					fTime = fStartTime;
					fPlayerReachTime = CalcReachTime(vTemp, true);
					if ( fPlayerReachTime < fTime ) {			
						if ( Vector3.Distance(vTemp, GetPosition()) > 1.0f && GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER ) {
							fPlayerReachTime = fPlayerReachTime + 1.0f;
						}
						
						fBallReachTime = fTime;
						Pos = vTemp;
						return true;
					}
					fStartTime += fCheckTime;
					++chkCnt;
				}
			}
			
			// Segment end: if the segment ended by hitting something, this becomes a fence play.
			vTemp = item.GetImpactPos();
			
			fTime = item.GetEndTime();
			fPlayerReachTime = CalcReachTime(vTemp, true);
			if ( fPlayerReachTime < fTime ) {			
				if ( Vector3.Distance(vTemp, GetPosition()) > 1.0f && GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER ) {
						fPlayerReachTime = fPlayerReachTime + 1.0f;
				}
				
				fBallReachTime = fTime;
				Pos = vTemp;
				if ( item.GetCollision() == true ) {
					m_bFencePlay = true;	
				}
				return true;
			}
		}
		
		// 진행중인 볼의 위치를 체크하고 체크된 위치에 가능까지 체크한다.
		Pos = Vector3.zero;
		return false;
	}


	// 공의 상태에 따라서 모션을 취하는 경우 중간에 끼어 들어가는 애니메이션 취해준다
	public bool InitTraceAIWithMotion( 
		DEFENDER_CATCH_TYPE MiddleCatchType, 
		DEFENDER_CATCH_TYPE FlyCatchType, 
		DEFENDER_CATCH_TYPE MiddleGroundCatchType, 
		bool bIsGroundCatch
	) {
		
		GameObject SMBall = GlobalData.GetSMHitBall();
		BallPhysics3 phy = SMBall.GetComponent<BallPhysics3>();

		Vector3 v3CatchPos = m_CatchPos;
		float fTempVal = 0;
		if ( CheckGiveupTrace( phy, out v3CatchPos, out fTempVal) ) {
			m_CatchPos = v3CatchPos;
			BuildInfieldAI(v3CatchPos, AI_STATUS2.eAS2_POSITION_TRACE);
			return false;
		}    
		
		// m_CatchPos is expected to have been set by the caller's catch check before this runs.
		v3CatchPos = m_CatchPos;	//컬백에서 구한 포지션을 쓴다..중복할필요업다
		
		// 취할 액션이 ACT1 이 들어갔을 경우 프로세서는 변화된다
		if ( GetAIRole() != AIPLAYER_ROLE.eAPR_CATCHER && GetAIRole() != AIPLAYER_ROLE.eAPR_PITCHER ) {
			if ( MiddleCatchType != DEFENDER_CATCH_TYPE.eMCT_NONE ) {
				if ( MiddleCatchType == DEFENDER_CATCH_TYPE.eMCT_POSSIBLE ) {
					BuildInfieldAI( v3CatchPos, AI_STATUS2.eAS2_MIDDLE_TRACE);
					return true;
				}
				else if ( MiddleCatchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH ) {
					BuildInfieldAI( v3CatchPos, AI_STATUS2.eAS2_DIVING_TRACE);
					return true;
				}
				else if ( MiddleCatchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL ) {
					BuildInfieldAI( v3CatchPos, AI_STATUS2.eAS2_DIVING_FAIL_TRACE);
					return true;
				}
				else if ( MiddleCatchType == DEFENDER_CATCH_TYPE.eMCT_JUMPCATCH ) {
					BuildInfieldAI( v3CatchPos, AI_STATUS2.eAS2_JUMP_TRACE);
					return true;
				}
				else if ( MiddleCatchType == DEFENDER_CATCH_TYPE.eMCT_JUMPCATCH_FAIL ) {
					BuildInfieldAI( v3CatchPos, AI_STATUS2.eAS2_JUMP_FAIL_TRACE);
					return true;					
				}
			}
		}
		
		if ( FlyCatchType != DEFENDER_CATCH_TYPE.eMCT_NONE ) {
			if ( FlyCatchType == DEFENDER_CATCH_TYPE.eMCT_POSSIBLE ) {
				ImpactCatchingAI(phy);
			 	return true;
			}
			if ( FlyCatchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH ) {
				BuildInfieldAI( v3CatchPos, AI_STATUS2.eAS2_DIVING_TRACE);
				return true;
			}
			if ( FlyCatchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL ) {
				BuildInfieldAI( v3CatchPos, AI_STATUS2.eAS2_DIVING_FAIL_TRACE);
				return true;
			}		
		}
	
		if ( IsInFielder() && GetAIRole() != AIPLAYER_ROLE.eAPR_PITCHER && MiddleGroundCatchType != DEFENDER_CATCH_TYPE.eMCT_NONE ) {
			if ( MiddleGroundCatchType == DEFENDER_CATCH_TYPE.eMCT_POSSIBLE ) {
				BuildInfieldAI( v3CatchPos, AI_STATUS2.eAS2_GROUND_MIDDLE);
				return true;
			}
			if ( MiddleGroundCatchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH ) {
				BuildInfieldAI( v3CatchPos, AI_STATUS2.eAS2_GROUND_MIDDLE_DIVING);
				return true;
			}
			if ( MiddleGroundCatchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL ) {
				BuildInfieldAI( v3CatchPos, AI_STATUS2.eAS2_GROUND_MIDDLE_DIVING_FAIL);
				return true;
			}		
		}		

		// After a fence play the fielder follows the ball's resting position instead of the
		// computed meet point.
		if ( bIsGroundCatch ) {
			if ( m_bFencePlay ) {
				v3CatchPos = phy.GetPosition( phy.GetLiveTime() );
				BuildInfieldAI(v3CatchPos, AI_STATUS2.eAS2_FOLLOW_TRACE);
			}
			else {
				BuildInfieldAI(v3CatchPos, AI_STATUS2.eAS2_GROUND_TRACE);
			}
			return true;
		}
		
		v3CatchPos = phy.GetPosition( phy.GetLiveTime() );
		m_CatchPos = v3CatchPos;
		BuildInfieldAI( v3CatchPos, AI_STATUS2.eAS2_FOLLOW_TRACE);
		return true;
	}
	
	public void InitTagAI( AIPlayer aiRunner ) {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.InitTagCast(aiRunner);
	}
	
	public AIPlayer GetThrowToTarget(){
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		return defPlayer.GetTargetPlayer();
	}
	
	public void SetAITargetPlayer( AIPlayer aiPlayer ) {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.SetTargetPlayer( aiPlayer );		
	}
	
	public bool SearchThrowPlayer() {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		return defPlayer.SearchThrowPlayer();
	}
	
	//MOTION 완료 처리함수	
	private void OnMotionCompleteDefender(PLAYER_MOTION_TYPE motion) {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		if ( motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1 ||
			 motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1 ||
			 motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1 ||
			 motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2 ||
			 motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3 ||
			 motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1 ||
			 motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3 ) {
			defPlayer.PCMotionThrow(motion);
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1_RETURN ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2_RETURN ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3_RETURN ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1_RETURN ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN) {
			// Base-covering roles go back to their base after the throw-return motion.
			AIBASE_PLAYER_ROLE role = GetBaseRole();
			if ( role == AIBASE_PLAYER_ROLE.eABPR_PITCHER || role == AIBASE_PLAYER_ROLE.eABPR_2STBASE ||
				 role == AIBASE_PLAYER_ROLE.eABPR_3STBASE || role == AIBASE_PLAYER_ROLE.eABPR_HOME ) {
				ReturnBase();
			}
			else {
				//원래 이 FBMAN은 Return 포지션으로만 와야함
				AIPLAYER_ROLE role1 = GetAIRole();
				if (role1 == AIPLAYER_ROLE.eAPR_FBMAN)
				{
					Vector3 v3TargetPos = Vector3.zero;
					// The first baseman asks to take over first base coverage again and moves
					// there if the manager allows it.
					if (RequestCheckAndChangeBaseMan(AIBASE_PLAYER_ROLE.eABPR_1STBASE, out v3TargetPos)) {
								defPlayer.InitMove(v3TargetPos);							
					}
				}
			}
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1_RETURN) {
			QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_READY_WAIT);
			MotionUtil.RepositionFootStep(this, PLAYER_MOTION_TYPE.ePMT_NONE);
			ReturnBase();
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN) {
			MotionUtil.RepositionFootStep(this, PLAYER_MOTION_TYPE.ePMT_NONE);
			LookAt(Vector3.zero, false);
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL1_AC) {
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL1_DE);
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL2_AC) {
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL2_DE);
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL3_AC) {
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL3_DE);
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_READY) {
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_READY_WAIT);
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_READY_WAIT ) {
			ReturnBase();
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN2_AC ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN3_AC ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN8_AC ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC ) {
			defPlayer.PCMotionCatchAC(motion);
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN8_DE ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_DE ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_DE ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE ) {
			defPlayer.PCMotionCatchDE(motion);
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_CA ) {
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_AC );
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_CA ) {
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_AC );
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_CA ) {
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_AC );
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_AC ) {
			// The action status NEXT means the line drive was missed, so the fail clip plays. In a
			// mid-ground trace the catch finishes normally.
			if ( defPlayer.GetActionStatus() == AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT ) {
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_FAIL);	
			}
			else if(defPlayer.GetAIStatus2() == AI_STATUS2.eAS2_GROUND_MIDDLE ) 
			{
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE );
			}
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_AC ) {
			if ( defPlayer.GetActionStatus() == AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT ) {
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_FAIL);	
			}
			else if(defPlayer.GetAIStatus2() == AI_STATUS2.eAS2_GROUND_MIDDLE ) {
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE );
			}
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_AC ) {
			if ( defPlayer.GetActionStatus() == AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT ) {
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_FAIL);	
			}
			else if(defPlayer.GetAIStatus2() == AI_STATUS2.eAS2_GROUND_MIDDLE ) {
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE );
			}
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE) {
			if(defPlayer.GetAIStatus2() == AI_STATUS2.eAS2_GROUND_MIDDLE ) {
				defPlayer.InitThrowCalc();
			}
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_FAIL ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_FAIL ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_FAIL) {
			if ( defPlayer.GetActionStatus() == AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT ) {
				defPlayer.InitMove( defPlayer.GetTargetPos() );		// Diving
			}
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_CA ) {
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_AC );
			if ( defPlayer.GetActionStatus() == AI_ACTION_STATUS.eAAS_TAG_CAST ) {
				defPlayer.SetActionStatus( AI_ACTION_STATUS.eAAS_TAG );
			}
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_CA ) {
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_AC );
			if ( defPlayer.GetActionStatus() == AI_ACTION_STATUS.eAAS_TAG_CAST ) {
				defPlayer.SetActionStatus( AI_ACTION_STATUS.eAAS_TAG );
			}
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP ) {
			// If the stop was part of reaching the target, the player snaps to the exact target
			// and the arrival logic runs. Otherwise he simply waits.
			if ( defPlayer.GetActionStatus() == AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION ) {
				SetPosition( defPlayer.GetTargetPos() );
				defPlayer.SetActionStatus( AI_ACTION_STATUS.eAAS_POSITION_REACH );
				defPlayer.ProcessPositionReach();
			}
			else {
				MotionUtil.RepositionFootStep(this, PLAYER_MOTION_TYPE.ePMT_NONE);
				PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
				defPlayer.SetActionStatus( AI_ACTION_STATUS.eAAS_WAIT );
			}
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1 ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2 ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3 ) {
			if ( defPlayer.GetActionStatus() == AI_ACTION_STATUS.eAAS_PITCHER_WAIT ) {
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT );
				defPlayer.SetActionStatus( AI_ACTION_STATUS.eAAS_MOVE_WAIT );
			}
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B) {
			// The pick-off throw is released when the hold motion ends; the matching return clip
			// follows.
			defPlayer.OnThrowByRunnerHold();
			if ( motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B ) {
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B_RETURN );
			}
			else if ( motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B ) {
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B_RETURN );
			}
			else if ( motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B ) {
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B_RETURN );
			}
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B_RETURN ) {
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT );
			LookAt( m_AIManager.m_HDLSceneManager.m_AIPlayerManager.m_Base1st.transform.position, false);
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B_RETURN ) {
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT );
			LookAt( m_AIManager.m_HDLSceneManager.m_AIPlayerManager.m_Base2st.transform.position, false);
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B_RETURN ) {
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT );
			LookAt( m_AIManager.m_HDLSceneManager.m_AIPlayerManager.m_Base3st.transform.position, false);
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_CA ) {
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC );
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA ) {
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_AC );
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_CA ) {
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_AC );
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_CA) {
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_AC );
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_AC ) {
			if ( defPlayer.GetAIStatus2() == AI_STATUS2.eAS2_JUMP_TRACE ) {
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_DE );
			}
			else if ( defPlayer.GetAIStatus2() == AI_STATUS2.eAS2_JUMP_FAIL_TRACE ) {
				PlayErrorIcon();
				GetAIManager().AddError();
				
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_FAIL );
			}
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_AC ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_AC ) {
			if ( defPlayer.GetActionStatus() == AI_ACTION_STATUS.eAAS_HUSTLE_PLAY_NEXT ) {
				defPlayer.InitMove( defPlayer.GetTargetPos() );		// Diving
			}
			else {
				// The clip variant comes from the ball direction parameter: centre uses 3, left 2,
				// right 1.
				BALL_GM_TYPE eGmType = (BALL_GM_TYPE)defPlayer.GetEnumParameter();
				if ( defPlayer.GetAIStatus2() == AI_STATUS2.eAS2_DIVING_TRACE || defPlayer.GetAIStatus2() == AI_STATUS2.eAS2_GROUND_MIDDLE_DIVING ) {
					if ( m_bCatchError == true) {
		    			PlayErrorIcon();
			     		GetAIManager().AddError();
		 		
						switch ( eGmType ) {
						case BALL_GM_TYPE.eBGT_CENTER:	PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_FAIL );	break;
						case BALL_GM_TYPE.eBGT_LEFT:	PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_FAIL );	break;
						case BALL_GM_TYPE.eBGT_RIGHT:	PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_FAIL );	break;
						}
					}
					else {
						switch ( eGmType ) {
						case BALL_GM_TYPE.eBGT_CENTER:	PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_DE );	break;
						case BALL_GM_TYPE.eBGT_LEFT:	PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_DE );	break;
						case BALL_GM_TYPE.eBGT_RIGHT:	PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_DE );	break;
						}
					}
				}
				else if ( defPlayer.GetAIStatus2() == AI_STATUS2.eAS2_DIVING_FAIL_TRACE ||
						  defPlayer.GetAIStatus2() == AI_STATUS2.eAS2_GROUND_MIDDLE_DIVING_FAIL ) {
		    		PlayErrorIcon();
			     	GetAIManager().AddError();
		 		
					switch ( eGmType ) {
					case BALL_GM_TYPE.eBGT_CENTER:	PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_FAIL );	break;
					case BALL_GM_TYPE.eBGT_LEFT:	PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_FAIL );	break;
					case BALL_GM_TYPE.eBGT_RIGHT:	PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_FAIL );	break;
					}
				}
			}
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_DE ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_DE ) {
			defPlayer.InitDefenseReady();
			defPlayer.SearchThrowPlayer();	//이후처리
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_FAIL ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_FAIL ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_FAIL ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_FAIL ) {
			
			// Outfielders, and any player who made a catching error, chase the live ball after a
			// failed catch.
			if (GetAIRole() == AIPLAYER_ROLE.eAPR_LFMAN || GetAIRole() == AIPLAYER_ROLE.eAPR_CFMAN || GetAIRole() == AIPLAYER_ROLE.eAPR_RFMAN || m_bCatchError) {
				MotionUtil.RepositionFootStep(this, PLAYER_MOTION_TYPE.ePMT_NONE);
				BallPhysics3 phy = GlobalData.GetBallPhysic();
				Vector3 v3Live = phy.GetPosition(phy.GetLiveTime());

		  		BuildInfieldAI(v3Live, AI_STATUS2.eAS2_FOLLOW_TRACE, 0f);
			}
			else if ( GetAIManager().GetCatchingPlayer() == this ) {
				Debug.LogError("볼캐칭 플레이어다");
			}
			else {
				SetInFielderBallTrace(true);
				PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
				defPlayer.SetActionStatus( AI_ACTION_STATUS.eAAS_WAIT );
			}
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_DE ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_DE ||
				   			motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_DE ||
							motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_DE ) {
			defPlayer.InitDefenseReady();
			defPlayer.SearchThrowPlayer();
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_RUN ) {
			// The team's dugout side picks which dugout base to walk to. The walk and run clips
			// alternate until the AI stops them.
			Vector3 v3TargetPos = Vector3.zero;
			if ( GetTeamManager().GetDugOutType() == TEAM_TYPE.eTT_HOME ) {
				v3TargetPos = m_AIManager.m_1stDugBase.transform.position;
			}
			else {
				v3TargetPos = m_AIManager.m_3stDugBase.transform.position;
			}
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_WALK );
			InitSlowRunAI( v3TargetPos, 3.0f, AI_RUN_TYPE.eART_WALK );
		}
		else if ( motion == PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_WALK ) {
			Vector3 v3TargetPos = Vector3.zero;
			if ( GetTeamManager().GetDugOutType() == TEAM_TYPE.eTT_HOME ) {
				v3TargetPos = m_AIManager.m_1stDugBase.transform.position;
			}
			else {
				v3TargetPos = m_AIManager.m_3stDugBase.transform.position;
			}
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_RUN );
			InitSlowRunAI( v3TargetPos, 4.0f, AI_RUN_TYPE.eART_SLOW_RUN );
		}
	}
	
	/// <summary>
	/// The AI handles the motion first; the role-specific follow-ups run afterwards. A player
	/// marked OUTER by OutProcess therefore gets the OUTER branch.
	/// </summary>
	public void OnMotionComplete(PLAYER_MOTION_TYPE motion) {
		if ( m_GameAI != null ) {
			if ( m_GameAI.GetAIType() == (int)GAME_AI_TYPE.eGAT_DEFENDER ) {
				OnMotionCompleteDefender( motion );
			}
			else {
				m_GameAI.OnMotionCompelete( motion );
			}
		}
		switch (m_PlayerRole ) {
		case AIPLAYER_ROLE.eAPR_OUTER:
			{
				switch ( motion ) {
				case PLAYER_MOTION_TYPE.ePMT_B_SWING:			
				case PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING:	
				case PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING:		
				case PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING:
					ActivePersonalEquip(false);
					// Foul balls skip the shadow switch after the swing.
					if ( m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS ) {
						ApplyPJShadow();
					}
					LookAt( m_AIManager.m_Base1st.transform.position, false );
					PlayAnimation( PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT );
					break;
				}
			}
			break;
		case AIPLAYER_ROLE.eAPR_HITTER:
			{
				switch ( motion ) {
				case PLAYER_MOTION_TYPE.ePMT_B_SWING:			
				case PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING:		
				case PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING:
					ActivePersonalEquip(false);
					if ( m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS ) {
						ApplyPJShadow();
					}
					// After a fair swing the batter becomes the runner to first, with force-out
					// state set before the run starts.
					m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
					m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(this);
					InitAttackerRunAI(m_AIManager.m_Base1st.transform.position, PLAYER_MOTION_TYPE.ePMT_NONE);
					break;
				case PLAYER_MOTION_TYPE.ePMT_B_FOUL_SWING:
					break;
				case PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING:
					if ( m_AIManager != null ) {
						ActivePersonalEquip(false);
						if ( m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS ) {
							ApplyPJShadow();
						}
						m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
						m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(this);
						InitAttackerRunAI(m_AIManager.m_Base1st.transform.position, PLAYER_MOTION_TYPE.ePMT_NONE);
					}
					break;
				}
			}
			break;
		case AIPLAYER_ROLE.eAPR_1ST_RUNNER:	
		case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
		case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
			{
				switch ( motion ) {
				case PLAYER_MOTION_TYPE.ePMT_R_LEAD:
				case PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD:
				case PLAYER_MOTION_TYPE.ePMT_R_LEAD_BACK:
					LeadEnd();
					break;
				case PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING:
					PlayAnimation( PLAYER_MOTION_TYPE.ePMT_R_WAIT );
					break;
				}
			}
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_HOME:
			{
				switch ( motion ) {
				case PLAYER_MOTION_TYPE.ePMT_J_READY:
					PlayAnimation(PLAYER_MOTION_TYPE.ePMT_J_WAIT);
					break;
				}
			}
			break;

		}
	}
	
	//리시브한 플레이어 설정
	public void SetReceivePlayer(AIPlayer throwPlayer) {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.SetReceivePlayer(throwPlayer);
	}

	public void ReportJudge(AI_REPORT aiReport) {
		m_AIManager.ReportJudgePlayer( aiReport, this );
	}

	public void CatchHitBall() {
		switch ( m_PlayerRole ) {
		case AIPLAYER_ROLE.eAPR_FBMAN:
			m_AIManager.FBMANHitBallCatch(this);
			break;
		case AIPLAYER_ROLE.eAPR_SBMAN:
			m_AIManager.SBMANHitBallCatch();
			break;
		case AIPLAYER_ROLE.eAPR_SSMAN:
			m_AIManager.SSMANHitBallCatch();
			break;
		case AIPLAYER_ROLE.eAPR_TBMAN:
			m_AIManager.TBMANHitBallCatch();
			break;
		case AIPLAYER_ROLE.eAPR_LFMAN:
			m_AIManager.LFMANHitBallCatch();
			break;
		case AIPLAYER_ROLE.eAPR_CFMAN:
			m_AIManager.CFMANHitBallCatch();			
			break;
		case AIPLAYER_ROLE.eAPR_RFMAN:
			m_AIManager.RFMANHitBallCatch();
			break;
		}
	}
	
	public void ReturnBase() {
		if ( m_AIBasePlayerRole != AIBASE_PLAYER_ROLE.eABPR_NONE ) {
			Vector3 v3Pos = m_AIManager.GetBaseRolePos(m_AIBasePlayerRole);
			AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
			defPlayer.InitMove( v3Pos );
		}
	}
	
	public bool RequestCheckAndChangeBaseMan(AIPlayer oBaseMan, AIPlayer newBaseMan, out Vector3 targetPos) {
		return m_AIManager.CheckAndChangeBaseMan( oBaseMan, newBaseMan, out targetPos );
	}
	
	public bool RequestCheckAndChangeBaseMan(AIBASE_PLAYER_ROLE baseRole, out Vector3 targetPos) {
		AIPlayer aiPlayer = m_AIManager.GetBasePlayer(baseRole);
		if ( aiPlayer != this ) {
			return m_AIManager.CheckAndChangeBaseMan( aiPlayer, this, out targetPos );
		}
		targetPos = Vector3.zero;
		return false;
	}
		
	public float CalcDefenderTargetDist() {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		return defPlayer.CalcTargetDist();
	}
	
	/// <summary>
	/// Once the hit ball is farther from home than this infielder, he has been passed. The catching
	/// outfielder's formation is then told once, and the flag is cleared.
	/// </summary>
	private void UpdateCheckOverHitBall() {
		if ( m_bInFielderBallTrace == false ) return;
		
		if ( GlobalData.GetSMHitBall() == null ) return;
		
		Vector3 v3SMBall = GlobalData.GetSMHitBall().transform.position;
		v3SMBall.y = 0;
		Vector3 v3Player = GetGameObject().transform.position;
		v3Player.y = 0;
		float fBallImpactDist 		= Vector3.Distance(Vector3.zero, v3SMBall);
		float fPlayerImpactDist 	= Vector3.Distance(Vector3.zero, v3Player);
		if ( fBallImpactDist > fPlayerImpactDist ) {
			// 공을 넘겨버렸다
			switch ( m_AIManager.GetCatchingPlayer().GetAIRole() ) {
			case AIPLAYER_ROLE.eAPR_LFMAN:	m_AIManager.LFMANFormationInFielderOver( m_PlayerRole, m_AIManager.GetCatchingPlayer());	break;
			case AIPLAYER_ROLE.eAPR_CFMAN:	m_AIManager.CFMANFormationInFielderOver( m_PlayerRole, m_AIManager.GetCatchingPlayer());	break;
			case AIPLAYER_ROLE.eAPR_RFMAN:	m_AIManager.RFMANFormationInFielderOver( m_PlayerRole, m_AIManager.GetCatchingPlayer());	break;
			}
			SetInFielderBallTrace(false);
		}
	}
	
	public bool IsBackBaseRunning() {
		switch ( m_CurrRunningState ) {
		case AI_BASE_RUNNING.eABR_BACK_TO_1B:
		case AI_BASE_RUNNING.eABR_BACK_TO_2B:
		case AI_BASE_RUNNING.eABR_BACK_TO_3B:
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same check as IsBackBaseRunning, but on the recorded bounce-return state.
	/// </summary>
	public bool IsBoundReutn() {
		switch ( m_BoundenReturn ) {
		case AI_BASE_RUNNING.eABR_BACK_TO_1B:
		case AI_BASE_RUNNING.eABR_BACK_TO_2B:
		case AI_BASE_RUNNING.eABR_BACK_TO_3B:
			return true;
		}
		return false;
	}
	
	public bool IsHoldReturn() {
		// Returns false for players without an AI, and for defenders, where the cast gives null.
		if ( m_GameAI == null ) return false;
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		if ( atkPlayer == null ) return false;
		if ( atkPlayer.GetActionStatus() == AI_ACTION_STATUS.eAAS_A_LEAD_RETURN_RUN || 
			 atkPlayer.GetActionStatus() == AI_ACTION_STATUS.eAAS_A_SLIDING_2 ) {
			return true;
		}
		return false;
	}

	public void UpdateWithMotion() {
		if ( m_GameAI == null ) return;
		UpdateCheckOverHitBall();
		m_GameAI.UpdateWithMotion();
	}
	
	public void HomeInProcess(Vector3 v3DugPos) {
		InitAHomeInAI(v3DugPos);
	}
	
	/// <summary>
	/// During a runner-hold play the player stays where he is. He is still marked OUTER, which does
	/// not recompute his stats.
	/// </summary>
	public void OutProcess() {
		if ( m_AIManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS ) {
			Vector3 v3TargetPos = Vector3.zero;
			if ( m_AIManager.m_AttackTeam.GetDugOutType() == TEAM_TYPE.eTT_HOME ) {
				v3TargetPos = m_AIManager.m_1stDugBase.transform.position;
			}
			else {
				v3TargetPos = m_AIManager.m_3stDugBase.transform.position;
			}
			
			if ( GetAIType() == GAME_AI_TYPE.eGAT_ATTACKER ) {
				InitAOutRunAI( v3TargetPos, 2.0f, AI_RUN_TYPE.eART_SLOW_RUN );
			}
		}
		SetAIRole(AIPLAYER_ROLE.eAPR_OUTER);
	}

	/// <summary>
	/// Depth-first search of a transform tree by exact name. It returns the first match, or null.
	/// </summary>
	private Transform FindChildByName ( string ThisName, Transform ThisGObj)
	{
		if( ThisGObj.name == ThisName) {
			return ThisGObj;
		}
		foreach( Transform child in ThisGObj ) {
			Transform find = FindChildByName(ThisName, child);
			if ( find != null ) {
				return find;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Rebinds a skinned mesh to the bones of this model by name. A missing bone name leaves a null
	/// entry in the bone array.
	/// </summary>
	private GameObject ProcessBonedObject(Transform baseTransform, SkinnedMeshRenderer ThisRenderer) {
		GameObject go = new GameObject( ThisRenderer.sharedMesh.name);
		go.transform.parent = baseTransform;
		go.layer = 8;
		SkinnedMeshRenderer r = go.AddComponent( typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
		Transform [] newBones = new Transform[ ThisRenderer.bones.Length];
		
		for ( int i = 0; i < ThisRenderer.bones.Length; ++i) {
			newBones[i] = FindChildByName( ThisRenderer.bones[i].name, baseTransform);
		}
		
		r.bones = newBones;
		r.sharedMesh = ThisRenderer.sharedMesh;
		r.materials = ThisRenderer.materials;
		return go;
	}
	
	/// <summary>
	/// Same as ProcessBonedObject, but looks bones up under boneTransform and parents the new
	/// object under baseTransform.
	/// </summary>
	private GameObject ProcessBonedLODObject(Transform boneTransform, Transform baseTransform, SkinnedMeshRenderer ThisRenderer) {
		GameObject go = new GameObject( ThisRenderer.sharedMesh.name);
		go.transform.parent = baseTransform;
		go.layer = 8;
 		SkinnedMeshRenderer r = go.AddComponent( typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
		Transform [] newBones = new Transform[ ThisRenderer.bones.Length];
		
		for ( int i = 0; i < ThisRenderer.bones.Length; ++i) {
			newBones[i] = FindChildByName( ThisRenderer.bones[i].name, boneTransform);
		}
		
		r.bones = newBones;
		r.sharedMesh = ThisRenderer.sharedMesh;
		r.materials = ThisRenderer.materials;
		return go;
	}
	
	/// <summary>
	/// Copies each LOD level as a rebound skinned mesh, keeping the LOD order.
	/// </summary>
	private GameObject ProcessLODObject( Transform baseTransform, LevelOfDetail LOD) {
		GameObject go = new GameObject(LOD.name);
		go.transform.parent = baseTransform;
		go.layer = 8;
	    LevelOfDetail levelOfDetail = go.AddComponent( typeof(LevelOfDetail)) as LevelOfDetail;
		SkinnedMeshRenderer buffer = null;
		levelOfDetail.LOD_OBJECT = new GameObject[LOD.LOD_OBJECT.Length];
		for ( int i =0; i < LOD.LOD_OBJECT.Length; ++i) {
			buffer = LOD.LOD_OBJECT[i].GetComponent<SkinnedMeshRenderer>();
			levelOfDetail.LOD_OBJECT[i] = ProcessBonedLODObject( baseTransform, go.transform, buffer);
		}
		return go;
	}

	/// <summary>
	/// Loads the item prefab, rebinds its LOD meshes onto this model, stores them in m_Parts, then
	/// destroys the loaded source. A missing asset logs and leaves the slot unchanged.
	/// </summary>
	private void AttachEquip(ITEM_EQUIP iEquip, BPlayerPartsItem bPartsItem) {
		GameObject go = null;
		go = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Item_" +  System.IO.Path.GetFileName(bPartsItem.m_MeshName), bPartsItem.m_MeshName, false, true);
		if ( go == null ) {
			Debug.LogError(" AttachEquip, MeshName : " + bPartsItem.m_MeshName + ", Not Found~~~~~~~~" );				
			return;
		}
       	
		LevelOfDetail [] LODs = go.GetComponentsInChildren<LevelOfDetail>();		
		PartsObject buffer = new PartsObject();
		
	  	buffer.Initilaize(LODs.Length);
		int i = 0;
		
		GameObject lodObject = null;

		foreach( LevelOfDetail LOD in LODs) {
			lodObject = ProcessLODObject(m_BaseObject.transform, LOD);
			buffer.SetObject( i, lodObject);
			++i;
		}

		m_Parts[(int)iEquip] = buffer;
		GameObject.Destroy( go );
		go = null;
	}
	
	// 팀별 아이템 로딩 중복된 함수는 단순화 해야함
	protected void AttachItem( ITEM_EQUIP iEquip, uint itemUID) {
		BPlayerPartsItemTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTSITEM_TBL) as BPlayerPartsItemTBL;
		BPlayerPartsItem bItem = null;

		if (!tbl.FindFromTBL(itemUID, out bItem)) {
			Debug.LogError(" BPlayerPartsItemTBL, NO UID : " + itemUID);
			return;
		}

		AttachEquip( iEquip, bItem );
	}	

	/// <summary>
	/// Team counterpart of AttachEquip; the result is stored in m_Teamparts.
	/// </summary>
	private void Attach2TeamEquip(TEAM_UNIFORM_MATCH teamEquip, BPlayerPartsItem bPartsItem) {
		GameObject go = null;
		
		go = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Item_" +  System.IO.Path.GetFileName(bPartsItem.m_MeshName), bPartsItem.m_MeshName, false, true);		
		if ( go == null ) {
			Debug.LogError(" AttachEquip, MeshName : " + bPartsItem.m_MeshName + ", Not Found~~~~~~~~" );				
			return;
		}
    	
 		LevelOfDetail [] LODs = go.GetComponentsInChildren<LevelOfDetail>();		
		PartsObject buffer = new PartsObject();
		
	  	buffer.Initilaize(LODs.Length);
		
		int i = 0;	
		GameObject lodObject = null;
		foreach( LevelOfDetail LOD in LODs) {
			lodObject = ProcessLODObject(m_BaseObject.transform, LOD);
			buffer.SetObject( i, lodObject);
			++i;
		}
		
		m_Teamparts[(int)teamEquip] = buffer;
		GameObject.Destroy( go );
	}
	
	private void AttachItem2TeamParts( TEAM_UNIFORM_MATCH teamEquip, uint itemUID) {
		BPlayerPartsItemTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTSITEM_TBL) as BPlayerPartsItemTBL;
		BPlayerPartsItem bItem = null;

		if (!tbl.FindFromTBL(itemUID, out bItem)) {
			Debug.LogError(" BPlayerPartsItemTBL, NO UID : " + itemUID);
			return;
		}

		Attach2TeamEquip( teamEquip, bItem );
	}
	
	/// <summary>
	/// Sets the back name and the stroke and fill digit textures on the uniform body, trying the
	/// fat body variant if needed. Returns false only when neither body is found. A texture that
	/// fails to load leaves its material as it was.
	/// </summary>
	private bool ApplyStrokeBackNo(string backNameTexture, string FirstFileName, string SecondFileName, string sFirstFileName, string sSecondFileName, BPlayerTeamColor colorName, BPlayerTeamColor colorStroke, BPlayerTeamColor colorNumber) {
		GameObject go = m_BipedLinker.FindBiped("Uniform_Body");
		if ( go == null) {
			go = m_BipedLinker.FindBiped("Uniform_Body_Fat");
			if ( go == null) {
				return false;
			}
		}
		
		SkinnedMeshRenderer sRenderer = go.GetComponent<SkinnedMeshRenderer>();
		
		Texture texture = null;	
		
		for ( int i = 0; i < sRenderer.materials.Length; ++i) {
			if ( sRenderer.materials[i].name.Contains("BNS_R") ) {
				texture = AssetBundleManager.LoadAssetBundleTexture("AssetBundle_BTexture_" + System.IO.Path.GetFileName(SecondFileName), SecondFileName, false);
				if ( texture == null) {
					continue;
				}
				sRenderer.materials[i].SetColor("_Color", new Color(colorStroke.m_RValue, colorStroke.m_GValue, colorStroke.m_BValue, 1.0f));
				sRenderer.materials[i].SetTexture("_MainTex", texture);
			}	
			else if ( sRenderer.materials[i].name.Contains("BNS_L") ) {
				texture = AssetBundleManager.LoadAssetBundleTexture("AssetBundle_BTexture_" + System.IO.Path.GetFileName(FirstFileName), FirstFileName, false);
				if ( texture == null) {
					continue;
				}
				sRenderer.materials[i].SetColor("_Color", new Color(colorStroke.m_RValue, colorStroke.m_GValue, colorStroke.m_BValue, 1.0f));
				sRenderer.materials[i].SetTexture("_MainTex", texture);
			}	
			else if ( sRenderer.materials[i].name.Contains("B_Name") ) {
				texture = AssetBundleManager.LoadAssetBundleTexture("AssetBundle_BTexture_" + System.IO.Path.GetFileName(backNameTexture), backNameTexture, false);
				if ( texture == null) {
					continue;
				}
				sRenderer.materials[i].SetColor("_Color", new Color(colorName.m_RValue, colorName.m_GValue, colorName.m_BValue, 1.0f));
				sRenderer.materials[i].SetTexture("_MainTex", texture);
			}
			else if ( sRenderer.materials[i].name.Contains("BNM_R") ) {
				texture = AssetBundleManager.LoadAssetBundleTexture("AssetBundle_BTexture_" + System.IO.Path.GetFileName(sSecondFileName), sSecondFileName, false);
				if ( texture == null) {
					continue;
				}
				sRenderer.materials[i].SetTexture("_MainTex", texture);
				sRenderer.materials[i].SetColor("_Color", new Color(colorNumber.m_RValue, colorNumber.m_GValue, colorNumber.m_BValue, 1.0f));
			}
			else if ( sRenderer.materials[i].name.Contains("BNM_L") ) {
				texture = AssetBundleManager.LoadAssetBundleTexture("AssetBundle_BTexture_" + System.IO.Path.GetFileName(sFirstFileName), sFirstFileName, false);
				if ( texture == null) {
					continue;
				}
				sRenderer.materials[i].SetTexture("_MainTex", texture);
				sRenderer.materials[i].SetColor("_Color", new Color(colorNumber.m_RValue, colorNumber.m_GValue, colorNumber.m_BValue, 1.0f));
			}
		}
		return true;
	}
	
	/// <summary>
	/// Sets digit textures and the number colour on the named object's materials.
	/// </summary>
	private void ApplyBackNo(string ObjectName, string FirstFileName, string SecondFileName, BPlayerTeamColor colorNumber) {
		GameObject go = m_BipedLinker.FindBiped(ObjectName);
		if ( go == null) {
			return;
		}
		
		SkinnedMeshRenderer sRenderer = go.GetComponent<SkinnedMeshRenderer>();
		
		Texture texture = null;	
		
		for ( int i = 0; i < sRenderer.materials.Length; ++i) {
			if ( sRenderer.materials[i].name.Contains("BNM_R") ) {
				texture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_BTexture_" + System.IO.Path.GetFileName(SecondFileName), SecondFileName, false) as Texture;
			}
			else if ( sRenderer.materials[i].name.Contains("BNM_L") ) {
				texture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_BTexture_" + System.IO.Path.GetFileName(FirstFileName), FirstFileName, false) as Texture;
			}
			sRenderer.materials[i].SetTexture("_MainTex", texture);
			sRenderer.materials[i].SetColor("_Color", new Color(colorNumber.m_RValue, colorNumber.m_GValue, colorNumber.m_BValue, 1.0f));
		}
	}

	//최종 BACK NUMBER PARTS 
	public void BuildBackNo(BPlayerTeamUniform teamUniform, string backNameTexture) {
		BPlayerTeamColorTBL teamColorTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_COLOR_TBL) as BPlayerTeamColorTBL;
		BPlayerTeamColor colorName = null;
		BPlayerTeamColor colorStroke = null;
		BPlayerTeamColor colorNumber = null;
		
		// Colour lookups that fail leave the colour null.
		if (!teamColorTBL.FindFromTBL(teamUniform.m_ColorID[0], out colorName)) {
		}
		
		if (!teamColorTBL.FindFromTBL(teamUniform.m_ColorID[1], out colorStroke)) {
		}
		
		if (!teamColorTBL.FindFromTBL(teamUniform.m_ColorID[2], out colorNumber)) {
		}
				
		string SFirstFileName = null;
		string SSecondFileName = null;
		string sFirstFileName = null;
		string sSecondFileName = null;
		
       	int backNo = m_AIPlayerData.GetPlayerCardBaseInfo().GetBackNo();
		if ( backNo > 9 ) {
			int tensDigit = backNo / 10;
			int onesDigit = backNo % 10;
			SFirstFileName = "BTexture/BNS2200" + tensDigit;
			SSecondFileName = "BTexture/BNS2200" + onesDigit;
			sFirstFileName = "BTexture/BNM2200" + tensDigit;
			sSecondFileName = "BTexture/BNM2200" + onesDigit;
		}
		else {
			SFirstFileName = "BTexture/BNS1100" + backNo;
			SSecondFileName = "BTexture/BNS1200" + backNo;
			sFirstFileName = "BTexture/BNM1100" + backNo;
			sSecondFileName = "BTexture/BNM1200" + backNo;
		}
		

		if ( !ApplyStrokeBackNo( backNameTexture, SFirstFileName, SSecondFileName, sFirstFileName, sSecondFileName, colorName, colorStroke, colorNumber) ) {
			Debug.LogError("AIPlayer ApplyStrokeBackNo not Find Object in Biped! : " + m_pCardBaseInfo.GetName());
		}
	}
	
	//AI 선수 얼굴 Body ETC
	protected void BuildTeamEquip(BPlayerParts bParts, BPlayerTeamUniform teamUniform, PLAYER_EQUIP_TYPE equipType) {
		BTeamTBL teamTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam pTeam = null;
		BPlayerTeamUniform cTeamUniform = null;
		if ( GetTeamManager() == null ) {
			if (!teamTBL.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID, out pTeam)) {
				Debug.LogError("BTeamTBL ID not Exist!! ID : "+ GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
				return;
			}
			
			BplayerTeamUniformTBL plTeamTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
			if (!plTeamTBL.FindFromTBL(pTeam.m_HomeUniform, out cTeamUniform)) {
				Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : "+ pTeam.m_HomeUniform);
			}
		}
		else {
			if ( !teamTBL.FindFromTBL(GetTeamManager().GetTeamID(), out pTeam) ) {
				Debug.LogError("BTeamTBL ID not Exist!! ID : "+GetTeamManager().GetTeamID());
				return;
			}
			
			BplayerTeamUniformTBL plTeamTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
			if ( GetTeamManager().GetSimulationTeamData().m_teamType == TEAM_TYPE.eTT_HOME ) {
				if (!plTeamTBL.FindFromTBL(pTeam.m_HomeUniform, out cTeamUniform)) {
					Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : "+ pTeam.m_HomeUniform);
				}
			}
			else if( GetTeamManager().GetSimulationTeamData().m_teamType == TEAM_TYPE.eTT_VISITOR ) {
				if (!plTeamTBL.FindFromTBL(pTeam.m_AwayUniform, out cTeamUniform)) {
					Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : "+ pTeam.m_AwayUniform);
				}
			}
		}
		
		for ( TEAM_UNIFORM_MATCH i = 0; i < TEAM_UNIFORM_MATCH.eTUM_MAX; ++i) {
			switch ( i ) {
			case TEAM_UNIFORM_MATCH.eTUM_START:
				// The START slot is only filled for style 0; other styles get nothing here.
				if ( bParts.m_bShirtsStyle == 0 ) { // 반팔버전
					if (teamUniform.m_Mesh[1] == 0) {
	 					AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[1]);
					}
					else {
						AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[1]);
					}
				}
			break;
			case TEAM_UNIFORM_MATCH.eTUM_CAP: 
				if ( equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER ) {
					// Switch hitters choose between cap meshes 4 and 5 by the pitcher's hand.
					// Other batters choose by their own hitting side.
					if ( m_pCardBaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTBH || m_pCardBaseInfo.GetHand() == BPLAYER_HAND.eBPH_RTBH ) {
						BPLAYER_HAND eHand = m_AIManager.GetPitcher().GetCardBaseInfo().GetHand();
						if ( eHand == BPLAYER_HAND.eBPH_LTLH || eHand == BPLAYER_HAND.eBPH_LTRH ) {
							if ( teamUniform.m_Mesh[4] == 0) {
								AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[4]);
							}
							else {
								AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[4]);
							}
						}
						else {
							if ( teamUniform.m_Mesh[5] == 0) {
								AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[5]);
							}
							else {
								AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[5]);
							}
						}
					}
					else {
						if ( GameRule.IsLeftHit(m_pCardBaseInfo.GetHand()) ) {
							if ( teamUniform.m_Mesh[5] == 0) {
								AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[5]);
							}
							else {
								AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[5]);
							}
						}
						else {
							if ( teamUniform.m_Mesh[4] == 0) {
								AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[4]);
							}
							else {
								AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[4]);
							}
						}
					}
				}
				else if ( equipType != PLAYER_EQUIP_TYPE.ePET_CATCHER ){
					if ( bParts.m_bCapStyle == 0 ) { // 검정이다
						if ( teamUniform.m_Mesh[2] == 0) {
							AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[2]);
						}
						else {
							AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[2]);
						}
					}
					else { // 화이트 바이저다
						if ( teamUniform.m_Mesh[3] == 0) {
							AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[3]);
						}
						else {
							AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[3]);
						}
					}
				}
			break;
			case TEAM_UNIFORM_MATCH.eTUM_PANTS: 
				{
					// The last digit of the body type is its width. A width of 3 uses the
					// alternative pants and body meshes.
					uint width = bParts.m_BodyType % 10;
					if ( bParts.m_bPantsStyle == 0 ) {
						if ( width == 3 ) {
							if ( teamUniform.m_Mesh[10] == 0) {
								AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[10]);
							}
							else {
								AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[10]);
							}
						}
						else {
							if ( teamUniform.m_Mesh[8] == 0) {
								AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[8]);
							}
							else {
								AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[8]);
							}
						}
					}
					else { 
						if ( width == 3 ) {
							if ( teamUniform.m_Mesh[11] == 0) {
								AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[11]);
							}
							else {
								AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[11]);
							}
						}
						else {
							if ( teamUniform.m_Mesh[9] == 0) {
								AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[9]);
							}
							else {
								AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[9]);
							}
						}
					}
				}
			break;
			case TEAM_UNIFORM_MATCH.eTUM_BODY:
				{
					uint width = bParts.m_BodyType % 10;
					if ( width == 3 ) {
						AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[7]);
					}
					else  {
						AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[6]);						
					}
				}
			break;
			case TEAM_UNIFORM_MATCH.eTUM_SPIKE: 
				if ( equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER) {
					// The team spike only goes on when the player's own shoe slot is negative.
					if ( bParts.m_AtkEquip[6] < 0 ) {
						if ( teamUniform.m_Mesh[12] == 0) {
							AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[12]);
						}
						else {
							AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[12]);
						}
					}
				}
				else { 
					if ( bParts.m_defEquip[6] < 0 ) {
						if ( teamUniform.m_Mesh[12] == 0) {
							AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[12]);
						}
						else {
							AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[12]);
						}
					}
				}
			break;
			case TEAM_UNIFORM_MATCH.eTUM_C_BODY: 
				if ( equipType == PLAYER_EQUIP_TYPE.ePET_CATCHER ) {
					if ( teamUniform.m_Mesh[13] == 0) {
						AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[13]);
					}
					else {
						AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[13]);
					}
				}
			break;
			case TEAM_UNIFORM_MATCH.eTUM_C_FOOT: 
				if ( equipType == PLAYER_EQUIP_TYPE.ePET_CATCHER ) {
					if ( teamUniform.m_Mesh[14] == 0) {
						AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[14]);
					}
					else {
						AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[14]);
					}
				}
			break;
			case TEAM_UNIFORM_MATCH.eTUM_C_HELMET: 
				if ( equipType == PLAYER_EQUIP_TYPE.ePET_CATCHER ) {
					if ( teamUniform.m_Mesh[15] == 0) {
						AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[15]);
					}
					else {
						AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[15]);
					}
				}
			break;
			case TEAM_UNIFORM_MATCH.eTUM_C_GLOBE: 
				if ( equipType == PLAYER_EQUIP_TYPE.ePET_CATCHER ) {
					if ( teamUniform.m_Mesh[16] == 0) {
						AttachItem2TeamParts( i, (uint)cTeamUniform.m_Mesh[16]);
					}
					else {
						AttachItem2TeamParts( i, (uint)teamUniform.m_Mesh[16]);
					}
				}
			break;
			}
		}
	}

	private void CheckAttachAttckItem(ITEM_EQUIP iEquip, int equip) {
		if ( GameRule.CheckAttackerItem(iEquip) && equip > 0) {
			AttachItem( iEquip, (uint)equip);			
		}
	}

	//AI노드처리
	public void BuildEquip(BPlayerTeamUniform teamUniform, PLAYER_EQUIP_TYPE equipType) {
		bool isEnableTeamCheck = true;
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Battle)
		{
			isEnableTeamCheck = this.m_TeamManager == null?false : Utility.CheckBattleModeMyTeam(this.m_TeamManager.GetTeamID());
		}
		 		
		PromotionCharacterData cdata = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter((GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion), this.m_AIPlayerData.GetPlayerCardInfo().GetCardID(), isEnableTeamCheck);
		bool bIsImageCharacter = cdata != null ? true : false;
		
		 		BPlayerPartsTBL partsTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
        BPlayerParts bParts = null;
			if ( bIsImageCharacter ) {
				bParts = cdata.GetPlayerPartsTBLFromCharacterData();
			}
      		else if (!partsTBL.FindFromTBL(this.m_pCardBaseInfo.GetPartsID(), out bParts)) {
       		Debug.LogError(" BPlayerPartsTBL, NO UID : " + this.m_pCardBaseInfo.GetPartsID());
       		return;
		}
		
		BuildTeamEquip(bParts, teamUniform, equipType);
		
		if ( bIsImageCharacter ) {
			cdata.BuildCharacter( this.GetGameObject(), equipType);
			
        	m_BipedLinker.Initialize(null);
			
			BPlayer cbdata = cdata.GetPlayerTBLFromCharacterData();
			cdata.m_CreateCharacter.BuildBackNumber( cbdata.m_BackNo, teamUniform, bParts.m_PartsNameTexture, m_BipedLinker);
		}
		else {			
			int[] equip = ( equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER ) ? bParts.m_AtkEquip : bParts.m_defEquip;
			switch ( equipType ) {
			case PLAYER_EQUIP_TYPE.ePET_ATTACKER:
				{
					AIPlayer pitcher = m_AIManager.GetPitcher();
					
					// Switch hitters equip the guard, arm and bat for the side facing the
					// pitcher's throwing hand.
					if ( GameRule.IsSwitchHit(m_pCardBaseInfo.GetHand()) ) {
       					CheckAttachAttckItem(ITEM_EQUIP.eIE_FACE, equip[2]);
       					CheckAttachAttckItem(ITEM_EQUIP.eIE_GLOVE_L, equip[4]);
       					CheckAttachAttckItem(ITEM_EQUIP.eIE_GLOVE_R, equip[5]);
       					CheckAttachAttckItem(ITEM_EQUIP.eIE_GOGGLE, equip[12]);
       					CheckAttachAttckItem(ITEM_EQUIP.eIE_ARMBAND_L, equip[13]);
       					CheckAttachAttckItem(ITEM_EQUIP.eIE_ARMBAND_R, equip[14]);
       					CheckAttachAttckItem(ITEM_EQUIP.eIE_UNDER_SHIRTS, equip[3]);
						
						if ( equip[6] > 0 ) {
    						CheckAttachAttckItem(ITEM_EQUIP.eIE_SHOSE, equip[6]);
						}
						
						if ( GameRule.IsLeftThrow(pitcher.GetCardBaseInfo().GetHand()) ) {
       						CheckAttachAttckItem(ITEM_EQUIP.eIE_GUARD_FOOT_L, equip[7]);
       						CheckAttachAttckItem(ITEM_EQUIP.eIE_ARM_L, equip[10]);
       						CheckAttachAttckItem(ITEM_EQUIP.eIE_BAT_L, equip[15]);
						}
						else {
       						CheckAttachAttckItem(ITEM_EQUIP.eIE_GUARD_FOOT_R, equip[8]);
       						CheckAttachAttckItem(ITEM_EQUIP.eIE_ARM_R, equip[11]);
       						CheckAttachAttckItem(ITEM_EQUIP.eIE_BAT_R, equip[16]);
						}
					}
					else {
						for ( ITEM_EQUIP i = ITEM_EQUIP.eIE_BODY; i < ITEM_EQUIP.eIE_MAX; ++i ) {
							if ( GameRule.CheckAttackerItem(i) && equip[(int)i] > 0 ) {
               					AttachItem( i, (uint)equip[(int)i]);
							}
						}
					}
				}
			break;
			
			case PLAYER_EQUIP_TYPE.ePET_CATCHER:			
				for ( ITEM_EQUIP i = ITEM_EQUIP.eIE_BODY; i < ITEM_EQUIP.eIE_MAX; ++i ) {
					if ( GameRule.CheckCatcherItem(i) && equip[(int)i] > 0 ) {	
						AttachItem( i, (uint)equip[(int)i]);
					}
				}
				// 포수글로브.. 예외 처리 하드코딩 (테이블 값 맞추기만함, 모델링 실수)--;
				switch (m_AIPlayerData.GetPlayerCardBaseInfo().GetHumanKind())
				{
					case 30200001:
						AttachItem( ITEM_EQUIP.eIE_GLOVE_R, 30500001);
						break;
					case 30200002:
						AttachItem( ITEM_EQUIP.eIE_GLOVE_R, 30500002);
						break;
					case 30200003:
						AttachItem( ITEM_EQUIP.eIE_GLOVE_R, 30500003);
						break;	
				}
				break;
			case PLAYER_EQUIP_TYPE.ePET_DEFENDER:
				for ( ITEM_EQUIP i = ITEM_EQUIP.eIE_BODY; i < ITEM_EQUIP.eIE_MAX; ++i ) {
					if ( GameRule.CheckDefenderItem(i) && equip[(int)i] > 0 ) {			
						AttachItem( i, (uint)equip[(int)i]);
					}
				}
				break;
			}
			
        	// The linker is re-initialised after parts are attached, so it sees the new renderers.
        	m_BipedLinker.Initialize(null);
			
			//자신의 팀에 따라 유니폼을 선택해준다
			BuildBackNo( teamUniform, bParts.m_PartsNameTexture );
		}
	}
	
	//파트를 지운다
	public void ClearAllEquip() {
		for ( int i = 0; i < 17; ++i) {
			if ( m_Parts[i] != null ) {
				m_Parts[i].Destroy();
				m_Parts[i] = null;
			}
		}
	}
	
	public void ClearTeamEquip() {
		for ( int i = 0; i < 9; ++i) {
			if ( m_Teamparts[i] != null ) {
				m_Teamparts[i].Destroy();
				m_Teamparts[i] = null;
			}
		}
	}

	//파트를 갯고챙긴다
	public void DettachEquip( ITEM_EQUIP iEquip ) {
		if ( m_Parts[(int)iEquip] != null ) {
			m_Parts[(int)iEquip].Destroy();
			m_Parts[(int)iEquip] = null;
		}
	}
	
	public void DettachTeamEquip( ITEM_EQUIP iEquip ) {
		if ( m_Teamparts[(int)iEquip] != null ) {
			m_Teamparts[(int)iEquip].Destroy();
			m_Teamparts[(int)iEquip] = null;
		}
	}
	
	//파트보이기
	public void ActiveEquip( ITEM_EQUIP iEquip, bool bActive ) {
		// Promotion characters keep parts in their created character, so visibility is toggled
		// there instead of in m_Parts.
		bool isEnableTeamCheck = true;
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Battle)
		{
			isEnableTeamCheck = this.m_TeamManager == null?false : Utility.CheckBattleModeMyTeam(this.m_TeamManager.GetTeamID());
		}
		
		PromotionCharacterData cdata = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter((GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion), this.m_AIPlayerData.GetPlayerCardInfo().GetCardID(), isEnableTeamCheck);
		bool bIsImageCharacter = cdata != null ? true : false;
		
		if ( bIsImageCharacter == false ) {
			if (m_Parts[(int)iEquip] != null ) {
				m_Parts[(int)iEquip].SetActive(bActive);
			}
		}
		else {
			cdata.m_CreateCharacter.SetVisibleParts(iEquip, bActive);
		}
	}
	
	public void ActivePersonalEquip(bool bActive) {
		ActiveEquip( ITEM_EQUIP.eIE_GUARD_FOOT_L, bActive);
		ActiveEquip( ITEM_EQUIP.eIE_GUARD_FOOT_R, bActive);
		ActiveEquip( ITEM_EQUIP.eIE_ARM_L, bActive);
		ActiveEquip( ITEM_EQUIP.eIE_ARM_R, bActive);
		ActiveEquip( ITEM_EQUIP.eIE_BAT_L, bActive);
		ActiveEquip( ITEM_EQUIP.eIE_BAT_R, bActive);
	}

	public void ApplyRTPJShadow() {
		ApplyPJShadow();
	}

	/// <summary>
	/// When shadows are on, the pitcher gets projection shadows and everyone else normal ones.
	/// </summary>
	public void ApplyPJShadow() {
		SHADOW_OPTION shadowOption = GlobalData.GetLevelManager().m_ShadowOption;
		if ( shadowOption != SHADOW_OPTION.eSHO_NONE ) {
	       	if ( m_BaseObject != null) {
				if ( m_PlayerRole == AIPLAYER_ROLE.eAPR_PITCHER ) {
	       			m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_PROJECTION);
				}
				else {
	       			m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_NORMAL);
				}
	       	}
		}
		else {
	       	if ( m_BaseObject != null) {
	       		m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_NONE);
			}
		}
	}
	
	public void DisableShadow() {
	   	if ( m_BaseObject != null) {
	   		m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_NONE);
		}
	}
	
	/// <summary>
	/// Looks up the actual clip for this player in the motion table. Culling is switched per motion
	/// before the clip starts, and the clip is sampled at once, so the first frame shows without
	/// waiting a frame.
	/// </summary>
	public void PlayAnimation(PLAYER_MOTION_TYPE playerMotionType) {
		this.m_Player_Motion_Type = playerMotionType;

	    MotionUtil.CheckMotionAndReposition( this, playerMotionType);
	    if ( MotionUtil.CheckOffScreenMotion( playerMotionType ) ) {
			m_BipedLinker.EnableCulling();
		}
		else {
			m_BipedLinker.DisableCulling();
		}
		
		// 플레이 스타일링 별 파일명 지정
		uint idx = (uint)playerMotionType;
		PLAYER_MOTION2 pm2 = (PLAYER_MOTION2)m_PlayerMotionTypeList[idx];

		if ( GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER ) {
			if ( m_AIManager != null ) {
				AIPlayer pitcher = m_AIManager.GetPitcher();
				// Foreign left-handed pitchers use the PF clip variants of the pitching motions.
				if ( pitcher != null && 1 == pitcher.GetCardBaseInfo().GetPlayerTBLData().m_Player_Foreigner) {
					if ( pitcher.GetCardBaseInfo().GetPitcherHand() == BPLAYER_PITCHER_HAND.eBPPH_LP ||
					     pitcher.GetCardBaseInfo().GetPitcherHand() == BPLAYER_PITCHER_HAND.eBPPH_LP_OVER) {
						switch ( pm2 ) {
						case PLAYER_MOTION2.P_return:		pm2 = PLAYER_MOTION2.PF_return;		break;
						case PLAYER_MOTION2.P_throw_1:		pm2 = PLAYER_MOTION2.PF_throw_1;	break;
						case PLAYER_MOTION2.P_throw_2:		pm2 = PLAYER_MOTION2.PF_throw_2;	break;
						case PLAYER_MOTION2.P_throw_end:	pm2 = PLAYER_MOTION2.PF_throw_end;	break;
						case PLAYER_MOTION2.P_wait_1:		pm2 = PLAYER_MOTION2.PF_wait_1;		break;
						case PLAYER_MOTION2.P_wait_2:		pm2 = PLAYER_MOTION2.PF_wait_2;		break;
						case PLAYER_MOTION2.P_L_return:		pm2 = PLAYER_MOTION2.PF_L_return;	break;
						case PLAYER_MOTION2.P_L_throw_1:	pm2 = PLAYER_MOTION2.PF_L_throw_1;	break;
						case PLAYER_MOTION2.P_L_throw_2:	pm2 = PLAYER_MOTION2.PF_L_throw_2;	break;
						case PLAYER_MOTION2.P_L_throw_end:	pm2 = PLAYER_MOTION2.PF_L_throw_end;	break;
						case PLAYER_MOTION2.P_L_wait_1:		pm2 = PLAYER_MOTION2.PF_L_wait_1;	break;
						case PLAYER_MOTION2.P_L_wait_2:		pm2 = PLAYER_MOTION2.PF_L_wait_2;	break;
						}
					}
				}
			}
			else {
				Debug.LogError ("Pitcher is Null");
			}
		}
		
		MotionUtil.PlayAnimation( m_BaseObject, playerMotionType, pm2 );
		GetGameObject().animation.Sample();
	}
	
	/// <summary>
	/// Returns 0 and logs when the clip is missing.
	/// </summary>
	public float GetMotionTime( PLAYER_MOTION_TYPE motionType ) {
	    uint idx = (uint)motionType;
		PLAYER_MOTION2 pm2 = (PLAYER_MOTION2)m_PlayerMotionTypeList[idx];
	    AnimationClip clip = m_BaseObject.animation.GetClip(pm2.ToString());
	    if ( clip == null ) {
			Debug.LogError(" 에니메이션 클립을 찾을수 없습니다. 클립명 : " + pm2 );
	        return 0.0f;
		}
		return clip.length;
	}
	
	public void GetMotionRemainTime( out float fcurrTime, out float fLength) {
		fcurrTime 	= this.m_BaseObject.animation[m_MotionEvent.GetLastMotion().ToString()].time;
		fLength 	= this.m_BaseObject.animation[m_MotionEvent.GetLastMotion().ToString()].length;
	}
	
	public void StopAnimation() {
		m_BaseObject.animation.Stop();
	}
	
	public void CheckBaseManReachAction() {
		if ( GetAIType() == GAME_AI_TYPE.eGAT_DEFENDER ) {
			AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
			defPlayer.CheckBaseManReachAction();
		}
	}
	
	public void ForceUpdateAnimation() {
		m_BaseObject.animation.Sample();
	}
	
	public void RecalcBound() {
		m_BipedLinker.RecalcBoundBox();
	}
	
	public void QueueAnimation(PLAYER_MOTION_TYPE playerMotionType) {
	    if ( MotionUtil.CheckOffScreenMotion( playerMotionType ) ) {
     		m_BipedLinker.EnableCulling();
		}
		else {
     		m_BipedLinker.DisableCulling();
		}
		
		PLAYER_MOTION2 pm2 = (PLAYER_MOTION2)m_PlayerMotionTypeList[(uint)playerMotionType];
		MotionUtil.QueueAnimation(m_BaseObject, playerMotionType, pm2 );
	}

	public void CrossFadeAnimation( PLAYER_MOTION_TYPE playerMotionType ) {
	    if ( MotionUtil.CheckOffScreenMotion( playerMotionType ) ) {
			m_BipedLinker.EnableCulling();
		}
		else {
			m_BipedLinker.DisableCulling();
		}
		PLAYER_MOTION2 pm2 = (PLAYER_MOTION2)m_PlayerMotionTypeList[(uint)playerMotionType];
		m_MotionEvent.CrossFadeAnimation(playerMotionType, pm2);
	}
	
	/// <summary>
	/// Drops the position onto the floor with a downward ray starting from 100 m up and 200 m long.
	/// If nothing is hit, Pos is used unchanged.
	/// </summary>
	public void SetPosition(Vector3 Pos) {
		RaycastHit hit;
		Vector3 v3From = new Vector3(Pos.x, 100.0f, Pos.z);
		Vector3 v3Ret = Pos;
		int layerMask = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_FLOOR, GAMEOBJECT_LAYER.eGOL_VIS_COLLISION_GROUND);
		if ( Physics.Raycast( v3From, new Vector3(0.0f, -1.0f, 0.0f), out hit, 200.0f, layerMask) == true ) {
			v3Ret = hit.point;
		}
		if ( m_BaseObject != null ) {
			m_BaseObject.transform.position = v3Ret;
		}			
	}

	public Vector3 GetPosition() {
		return m_BaseObject.transform.position;
	}

	public void LookAt(AIPlayer aiPlayer, bool bUseSmoothRotate) {
		Vector3 targetPos = aiPlayer.GetGameObject().transform.position;
		LookAt( targetPos, bUseSmoothRotate );
	}

	public bool IsLookAtAnim() {
		return m_SmoothRotator.GetActive();
	}
	
	public void LookAt(Vector3 v3Pos, bool bUseSmoothRotate) {
		if ( m_BaseObject == null ) return;
		
		float fDistance = Vector3.Distance(v3Pos, m_BaseObject.transform.position);
		
		if ( bUseSmoothRotate == true ) {
			v3Pos.y = GetGameObject().transform.position.y;
			
			m_SmoothRotator.SetSpeed( 0.1f );
			// Roles ordered before HITTER are fielders, who turn by their throwing side; the rest
			// turn by their hitting side.
			if ( GetAIRole() < AIPLAYER_ROLE.eAPR_HITTER ) {
				m_SmoothRotator.LookAt( v3Pos, !IsLeftDepender() );
			}
			else {
				m_SmoothRotator.LookAt( v3Pos, IsLeftHitter() );
			}
		}
		else if ( fDistance > 0.1f ) {
			m_SmoothRotator.SetActive(false);
			v3Pos.y = GetGameObject().transform.position.y;
			m_BaseObject.transform.LookAt(v3Pos);	
		}
	}
	
	public void LookAt( Vector3 vRotEuler ) {
		m_BaseObject.transform.rotation = Quaternion.Euler( vRotEuler );
	}

	/// <summary>
	/// The stamina threshold is interpolated by spirit from the 40 value to the 100 value.
	/// Mathf.Lerp clamps the ratio to 0–1; for example, spirit 95 gives the midpoint.
	/// </summary>
	public bool IsEnableWinningShot() {
		float ratio = (m_AIPlayerData.CommonSpirits(false) - 40.0f) / 110.0f;
		float maxFever = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_WINNINGSHOT_100);
		float mixFever = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_WINNINGSHOT_40);
		
		float feverSpririt = Mathf.Lerp( mixFever, maxFever, ratio );		
		float stamina = 0.0f;
		
		if ( GlobalData.m_PlayData.mode == E_GAME_MODE.Season ) {		
			stamina = m_AIPlayerData.GetPlayerCardInfo().GetCurrentLeagueStamina();
		}
		else {
			stamina = m_AIPlayerData.GetPlayerCardInfo().GetCurrentStamina();
		}
		
		return stamina > feverSpririt;
	}
	
	public void CalcPitcherStrength(PITCHER_ADJ_STRENGTH adjStrength, bool bAddThrowCount = true ) {
		m_AIPlayerData.CalcPitcherStrength( adjStrength, 1 );
		if ( bAddThrowCount ) {
			m_AIPlayerData.GetPlayerCardInfo().AddCurrentThrowCount();
		}
	}
	
	// 공을 던질수 있는지 확인하기
	public bool CalcPossible2Throw(AIPlayer aiPlayer) {
		Vector3 v3Catch = GetGameObject().transform.position;
		Vector3 v3Throw = aiPlayer.GetGameObject().transform.position;
		v3Throw.y = v3Catch.y = 1.5f;
		float fDistance = Vector3.Distance(v3Catch, aiPlayer.GetGameObject().transform.position);
		
		BallBounce bounce				= new BallBounce();
		float fImpactPower 				= GetStepThrowPower();
		float fReqLHAngle 				= PhysicsUtil.CalcThrowAngle( v3Catch, v3Throw, fImpactPower, 0.149f);
		Vector3 v = v3Throw - v3Catch;
		v.Normalize();
		// The direction is only set when it is valid, so a target at the same point keeps the
		// default rotation.
		if ( !float.IsNaN(v.x) && !float.IsNaN(v.y) && !float.IsNaN(v.z) && v != Vector3.zero && v.magnitude > 0.9f ) {
			bounce.SetRotation(Quaternion.LookRotation( v ));
		}
		bounce.SetLHDegree(fReqLHAngle);	
		bounce.SetMass(0.149f);
		bounce.SetStartPos(v3Catch);
		bounce.AddForce(fImpactPower, true);
		float fBallDistance = Vector3.Distance(v3Catch, bounce.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_2_IMPACT));
		bounce = null;
		if ( fBallDistance < fDistance ) {
			return false;
		}
		return true;
	}
	
	public void OnPrepareRecieve(BallPhysics3 ball) {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.OnPrepareRecieve(ball);
	}
	
	public void RepositionHomeJudge() {
		m_AIManager.RepositionHomeJudge();
	}
	
	public void ActiveHomeInCamera() {
		m_AIManager.ActiveHomeInCamera(this);
	}
	
	public void CheckActiveBroadCastCamera() {
		m_AIManager.CheckActiveBroadCastCamera(this);
	}
	
	public void InitStopAI() {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.InitStop();
	}
	
	public void InitWaitAI() {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.InitWait();
	}
	
	public void InitByHomeRunAI() {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.InitByHomeRunAI();
	}
	
	public void InitCastFlyLeadAI( Vector3 v3TargetPos, Vector3 v3StartPos) {
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		atkPlayer.InitCastFlyLead( v3TargetPos, v3StartPos );
	}
	
	public RUNNER_CASE_TYPE GetRunnerCaseType() {
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		return atkPlayer.GetRunCaseType();
	}
	
	public void InitFlyLeadAI( Vector3 v3TargetPos ) {
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		atkPlayer.InitFlyLeadAI(v3TargetPos, GetPosition());
	}
	
	public void InitLeadAddAI() {
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		atkPlayer.InitLeadAdd();
	}
	
	public void InitLeadBackAI() {
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		atkPlayer.InitLeadBack();
	}
	
	public AI_ACTION_STATUS GetAttackerActionStatus() {
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		return atkPlayer.GetActionStatus();	
	}

	public AI_ACTION_STATUS GetDefenderActionStatus() {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		return defPlayer.GetActionStatus();	
	}

	public void InitLeadReturnDelayAI() {
		m_CurrRunningState = AI_BASE_RUNNING.eABR_NONE;
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		atkPlayer.InitLeadReturnDelayAI();
	}

	public void InitLead() {
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		atkPlayer.InitLead();
	}
	
	public void InitLeadReturnAI() {
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		atkPlayer.InitLeadReturnAI();
	}
	
	public void LeadEnd() {
		AIAttacker atkPlayer = (AIAttacker)(m_GameAI as AIAttacker);
		atkPlayer.LeadEnd();
	}
	
	public void InitStartReady(){
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.InitDefenseReady();
	}
	public void InitStartDefenseWait(){
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.InitDefenseWait();
	}
	
	public void InitTraceThrowErrorBall(Vector3 DestPos, BallPhysics3 throwBall) {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.InitTraceThrowErrorBall(DestPos, throwBall);
	}
	
	/// <summary>
	/// Lead offset along local x is the default lead plus this runner's lead step times the
	/// manager's current lead level.
	/// </summary>
	public void MoveToLeadLength() {
		m_ObjectRootDummy.transform.localPosition = new Vector3( GlobalData.g_RunnerLeadDefault+ GetLeadDistance() * m_AIManager.GetBaseRunnerManager().GetLeadLevel(), 0.0f, 0.0f);
	}
	
	public void SetBallCatchTime( float fTime, AI_BALL_STATUS eStatus ) {
		AIDefender defPlayer = (AIDefender)(m_GameAI as AIDefender);
		defPlayer.SetBallCatchTime(fTime, eStatus);
	}
	
	public void OnDrawGizmos() {
		if ( m_GameAI == null ) return;
		
		if ( m_BipedLinker != null && GetAIRole() <= AIPLAYER_ROLE.eAPR_SSMAN ) {
			Vector3 v3Pos = m_ObjectRootDummy.transform.position;
			Gizmos.color = Color.red;
			Gizmos.DrawSphere(v3Pos, 0.2f);

			v3Pos = GetGameObject().transform.position; v3Pos.y = 0.1f;
			Gizmos.color = Color.blue;
			Gizmos.DrawSphere(v3Pos, 0.2f);
			
			v3Pos = m_FootStep.transform.position; v3Pos.y = 0.2f;
			Gizmos.color = Color.yellow;
			Gizmos.DrawSphere(v3Pos, 0.2f);
			
			v3Pos = GetGameObject().transform.position + GetGameObject().transform.forward*1.0f;
			Gizmos.color = Color.green;
			Gizmos.DrawSphere(v3Pos, 0.2f);
		}
	}
	
	public float GetLeadDistance() {
		return m_LeadDistance;
	}
	
	public float GetLeadReturnSpeed() {
		return m_LeadReturnSpeed;
	}

	//주루 미스인디케이션
	public void PlayErrorIcon() {
		GameObject ErrorIcon = GameObject.Instantiate(Resources.Load("UI/HDL/ErrorIcon")) as GameObject;
		if ( null != ErrorIcon ) {
			ErrorIcon.transform.localScale = new Vector3(0.003f, 0.003f, 1.0f);
			ErrorIcon.transform.transform.parent = m_FootStep.transform;
			ErrorIcon.transform.localPosition = new Vector3(0, 0, 2f);
			// The manager removes the icon 1.5 s after it appears.
			GetAIManager().m_HDLSceneManager.InsertErrorIcon( ErrorIcon, Time.time + 1.5f );
		}
	}
	
	public uint [] GetMotionList() {
		return m_PlayerMotionTypeList;
	}
}
