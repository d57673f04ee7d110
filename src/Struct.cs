using UnityEngine;

public enum PLAYER_EQUIP_TYPE
{
	ePET_ATTACKER,  //ペットの攻撃状態
	ePET_DEFENDER,  //ペットの守備状態
	ePET_CATCHER    //キャッチャー
}

public enum PLAYER_CONTROLER {
	ePC_NONE,       //誰,何も操作しない
	ePC_INPUT1,     //1p
	ePC_AI,         //ai
	ePC_NETWORK,    //ネットワーク
}

public enum PLAYER_CHANGE_STATE {
	ePCS_NONE,      //選手交代をしていない
	ePCS_PITCHER,   //投手交代
	ePCS_DEFENCE,   //野手交代
	ePCS_RUNNER,    //代走交代
}

public enum PLAYERCARD_RECORD {
	GONG_POINT,      //個性ポイント
	GAMES,           //試合数
	BATS,            //打席数
	HIT1,            //ヒット
	HIT2,            //二塁打
	HIT3,            //三塁打
	HOMERUN,         //ホームラン数
	BALLS,           //四死球
	STRIKEOUTS,      //三振数
	RBI,             //打点数
	RUNS,            //得点数
	STEAL_TRY,       //盗塁トライ数
	STEAL_SUCCESS,   //盗塁成功数
	SACRIFICE_HIT,   //犠打数
	SACRIFICE_FLY,   //犠飛数
	WINNING_HIT,     //決勝打数
	DOUBLE_PLAY,     //併殺打数
	RUNNING_OUT,     //走塁死数

	/// <summary>
	/// The pitching records follow the batting ones, so inserting a batting record shifts every
	/// pitching value after it.
	/// </summary>
	PITCHCOUNT,      //投げた球数
	OUTS,            //取ったアウト数
	QS,              //QS数
	WIN,             //勝利数
	LOSE,            //敗北数
	SAVE,            //救援数
	HOLD,            //ホールド数
	BLOWN,           //セーブ失敗数
	CG,              //完投
	SHO,             //完封数
	P_HITS,          //被安打数
	P_HOMERUN,       //被本塁打数
	P_BALLS,         //与四死球数
	P_STRIKEOUTS,    //奪三振数
	P_RUNS,          //失点数

	//----新記録----
	B_CYCLINGHIT,    //サイクルヒット
	B_3030CLUB,      //30-30クラブ

	/// <summary>
	/// MAX equals the count of the records above it, so it can size a per-card record array; new
	/// records must be added before MAX or that count goes wrong.
	/// </summary>
	MAX,

	// 以下、HOLD用の数値
	HOLD_CONDITION_OUT=200,//チャンス死数
};

// スロットタイプ
public enum PLAYERCARD_SLOT_TYPE {
	/// <summary>
	/// The slot values are explicit and skip zero, so a default-initialized field matches no slot
	/// kind.
	/// </summary>
	ePCT_NONE = -1,	// 今は使っていないスロット
	ePCT_EQUIP_BATTER = 1,	// セット中のペットカード野手
	ePCT_EQUIP_PITCHER = 2,	// セット中のペットカード先発投手
	ePCT_INVEN_BATTER = 3,	// インベントリ中のペットカード野手
	ePCT_INVEN_PITCHER = 4,	// インベントリ中のペットカード先発投手
	// promotion slots 1..3 hold batters, 4..6 pitchers (PromotionSelectCharacterSceneUI.InitializeSlot)
	eCR_TYPE_BATTER_PROMOTION_01 = 1,
	eCR_TYPE_BATTER_PROMOTION_02 = 2,
	eCR_TYPE_BATTER_PROMOTION_03 = 3,
};
