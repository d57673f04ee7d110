/*
 * Defines serializable hall-of-fame record types and the tables that hold them. A base record
 * holds a player card ID and a team, and the batter, pitcher and monthly player records extend it.
 * A season set holds four batters, four pitchers and ten base entries, and the top-level table
 * holds seven such seasons. Constructors create every slot up front. Each Init then resets those
 * same objects in place through the virtual Init chain rather than replacing them.
 */
using System;

[Serializable]
public class PlayerBaseInfo
{
	public uint m_PlayerCardID;
	public KBO_TEAM m_teamUID;

	public virtual void Init()
	{
		m_PlayerCardID = 0;
		m_teamUID = KBO_TEAM.eKT_NONE;
	}
}

[Serializable]
public class HallOfFameBatterRecord : PlayerBaseInfo
{
	public int m_bat;
	public float m_avg;
	public float m_obp;
	public int m_hr;
	public int m_rbi;
	public int m_sb;

	public override void Init()
	{
		base.Init();
		this.m_bat = 0;
		this.m_avg = 0.0f;
		this.m_obp = 0.0f;
		this.m_hr = 0;
		this.m_rbi = 0;
		this.m_sb = 0;
	}
}

[Serializable]
public class HallOfFamePitcherRecord : PlayerBaseInfo
{
	public int m_out;
	public int m_win;
	public int m_lose;
	public float m_era;
	public int m_save;
	public int m_so;

	/// <summary>
	/// Clears m_out as well, so a reused record starts with no outs after Init.
	/// </summary>
	public override void Init()
	{
		base.Init();
		this.m_out = 0;
		this.m_win = 0;
		this.m_lose = 0;
		this.m_era = 0.0f;
		this.m_save = 0;
		this.m_so = 0;
	}
}

[Serializable]
public class MonthlyPlayer : PlayerBaseInfo
{
	public byte m_month;
	public int m_gp;

	public override void Init()
	{
		base.Init();
		m_month = 0;
		m_gp = 0;
	}
}

[Serializable]
public class SeasonPlayer
{
	public HallOfFameBatterRecord[] m_batter;
  	public HallOfFamePitcherRecord[] m_pitcher;
	public PlayerBaseInfo[] m_bp;

	/// <summary>
	/// Every slot is filled here because Init only resets existing objects and would throw on a
	/// null slot.
	/// </summary>
	public SeasonPlayer()
	{
		m_batter = new HallOfFameBatterRecord[4];

		for (int i = 0; i < 4; ++i)	{
			m_batter[i] = new HallOfFameBatterRecord();
		}

		m_pitcher = new HallOfFamePitcherRecord[4];
		for (int i = 0; i < 4; ++i) {
			m_pitcher[i] = new HallOfFamePitcherRecord();
		}

		m_bp = new PlayerBaseInfo[10];
		for (int i = 0; i < 10; ++i) {
			m_bp[i] = new PlayerBaseInfo();
		}
	}

    public void Init() {
		for (int i = 0; i < 4; ++i)	{
			m_batter[i].Init();
		}

		for (int i = 0; i < 4; ++i)
		{
			m_pitcher[i].Init();
		}

		for (int i = 0; i < 10; ++i) {
			// As built by the constructor, m_bp holds plain PlayerBaseInfo objects, so this clears
			// only the card ID and the team.
			m_bp[i].Init();
		}
	}
}

[Serializable]
public class HallOfFameData
{
	public SeasonPlayer[] m_seasonPlayer;

	public HallOfFameData() {
		m_seasonPlayer = new SeasonPlayer[7];
		for (int i = 0; i < 7; ++i) {
			m_seasonPlayer[i] = new SeasonPlayer();
		}
	}

	public void Init() {
		for (int i = 0; i < 7; ++i) {
			m_seasonPlayer[i].Init();
		}
	}

	/// <summary>
	/// The season must be 0 to 6, since m_seasonPlayer has seven entries.
	/// </summary>
	public void Init(int season) {
		m_seasonPlayer[season].Init();
	}
}
