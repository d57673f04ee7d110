// A stand-in for the game's server, not the server itself: it lets the game's code run. It listens
// on 127.0.0.1, reads the framing of the game's own PacketWriter (GameNetworkManager.ReadPacket)
// and answers each request with the answer code its handler waits for, result 0 (ok). Answers
// whose fields it knows carry them; every other answer is a zeroed body, read as result ok, zero
// numbers, zero counts and empty strings. It keeps one account: the team, cards and currency the
// client made or was given (or its setting GAMESERVER_ACCOUNT made). Store purchases answer unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static partial class GameServer
{
	const int ZeroBody = 512;
	static TcpListener s_Listener;
	static readonly List<TcpClient> s_Clients = new List<TcpClient>();
	static readonly object s_Lock = new object();
	static uint s_ConIndex;

	// The one account.
	static bool s_bAccount;
	static byte s_Team;				// KBO_TEAM, 0 = no team yet
	static string s_TeamName = "";
	static int s_Gold = 10000, s_Cash = 100, s_Tutorial;
	static byte s_PitcherInven = 30, s_BatterInven = 30;	// the card inventory's slots, raised by an inventory extension
	static readonly List<int> s_Cards = new List<int>();	// card IDs given, unique ID = index + 1
	static readonly Dictionary<int, byte[]> s_Slots = new Dictionary<int, byte[]>();	// unique ID -> equip type, slot, position of the lineup's cards
	static int[] s_KeyUIDs = { 1, 2 };	// the key batter's and pitcher's unique IDs

	public static int Main(string[] args)
	{
		int port = Start(args.Length > 0 ? int.Parse(args[0]) : GameNetworkManager.s_nMainServerPort);
		Console.WriteLine("[GameServer] listening on 127.0.0.1:" + port);
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}

	// Starts listening (port 0: any free port) and returns the bound port.
	public static int Start(int port)
	{
		s_Listener = new TcpListener(IPAddress.Loopback, port);
		s_Listener.Start();
		TcpListener listener = s_Listener;
		new Thread(() => Accept(listener)) { IsBackground = true }.Start();
		MakeAccount(Environment.GetEnvironmentVariable("GAMESERVER_ACCOUNT"));
		return ((IPEndPoint)s_Listener.LocalEndpoint).Port;
	}

	// A setting for a typed session that needs an account at a point play doesn't reach here (README: the team-management
	// tutorial comes at tutorial status 4, after the tutorial match's end): GAMESERVER_ACCOUNT=<club>,<team name>,<tutorial status>, the
	// club as team creation sends it (KBO_TEAM), starts the stand-in with that account and its team as team creation makes
	// it, the club's first starter and first starting pitcher its key players; the logo scene's login logs it in.
	static void MakeAccount(string setting)
	{
		if (string.IsNullOrEmpty(setting)) return;
		string[] a = setting.Split(',');
		lock (s_Lock)
		{
			s_bAccount = true;
			s_Team = byte.Parse(a[0]);
			s_TeamName = a[1];
			s_Tutorial = int.Parse(a[2]);
			string[] t = TblRow("BTeamTBL", s_Team + 1);
			GiveKeyPlayers(TblCol(t, 13), TblCol(t, 31));
		}
	}

	public static void Stop()
	{
		if (s_Listener != null) s_Listener.Stop();
		lock (s_Lock)
		{
			foreach (TcpClient c in s_Clients) c.Close();
			s_Clients.Clear();
			s_bAccount = false; s_Team = 0; s_TeamName = ""; s_Gold = 10000; s_Cash = 100; s_Tutorial = 0; s_PitcherInven = s_BatterInven = 30; s_Cards.Clear(); s_Slots.Clear(); s_KeyUIDs = new[] { 1, 2 };
			s_Mileage = s_InvenUID = 0; s_Inven.Clear(); s_InvenCount.Clear(); s_Equip.Clear(); s_ExtraEnchant.Clear(); s_Emblems.Clear(); s_bMail = true; ResetCards();
			ResetLeague();
			ResetModes();
			ResetMissions();
			ResetCondition();
		}
	}

	static void Accept(TcpListener listener)
	{
		try
		{
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				lock (s_Lock) s_Clients.Add(client);
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}
		catch (Exception) { }
	}

	static void Serve(TcpClient client)
	{
		PacketWriter w = new PacketWriter();
		w.SetNetworkManager(new GameNetworkManager(client));
		PacketReader r = new PacketReader();
		try
		{
			lock (s_Lock) Send(w, PROTOCAL_TYPE.NETCONNECT_RESULT, ++s_ConIndex, true);
			while (true)
			{
				byte[] body;
				PROTOCAL_TYPE type = GameNetworkManager.ReadPacket(client.GetStream(), out body);
				r.DeSerializeStart(body);
				Console.WriteLine("[GameServer] <- " + type);
				lock (s_Lock)
				{
					if (!s_Clients.Contains(client)) break;	// closed by Stop: no answer into the next start's state
					Answer(type, body.Length, r, w, ((IPEndPoint)client.Client.LocalEndPoint).Port);
				}
			}
		}
		catch (Exception) { }
		client.Close();
	}

	static void Send(PacketWriter w, PROTOCAL_TYPE type, params object[] fields)
	{
		Console.WriteLine("[GameServer] -> " + type);
		w.SerializeStart(type);
		foreach (object f in fields)
		{
			switch (f)
			{
			case byte v: w.Serialize(v); break;
			case bool v: w.Serialize(v); break;
			case short v: w.Serialize(v); break;
			case ushort v: w.Serialize(v); break;
			case int v: w.Serialize(v); break;
			case uint v: w.Serialize(v); break;
			case float v: w.Serialize(v); break;
			case double v: w.Serialize(v); break;
			case string v: w.Serialize(v); break;
			case byte[] v: foreach (byte b in v) w.Serialize(b); break;
			}
		}
		w.SerializeEnd();
	}

	static void Answer(PROTOCAL_TYPE type, int length, PacketReader r, PacketWriter w, int port)
	{
		byte result = 0;
		// The answers of each part of the game: GameServer.Shop.cs, .Cards.cs, .League.cs, .Modes.cs, .Missions.cs.
		if (AnswerShop(type, r, w) || AnswerCards(type, r, w) || AnswerLeague(type, r, w) || AnswerModes(type, r, w) || AnswerMissions(type, r, w))
			return;
		switch (type)
		{
		case PROTOCAL_TYPE.HEART_BEAT:	// nothing answers a heartbeat or a notice
		case PROTOCAL_TYPE.N_GAME_SCENE:
		case PROTOCAL_TYPE.N_TEAMDECK_UPDATE:
		case PROTOCAL_TYPE.N_DIRECT_PURCHASE_HIDE:
		case PROTOCAL_TYPE.N_LEAGUE_ONGAME_HOLD_PITCHER:
		case PROTOCAL_TYPE.N_LEAGUE_ONGAME_NEXT_BATTER:
		case PROTOCAL_TYPE.N_LEAGUE_ONGAME_PLAYER_RECORD:
		case PROTOCAL_TYPE.N_LEAGUE_ONGAME_RESULT_PITCHER:
		case PROTOCAL_TYPE.N_LEAGUE_ONGAME_RUNNER:
		case PROTOCAL_TYPE.N_LEAGUE_ONGAME_SCORE_2:
			return;
		case PROTOCAL_TYPE.N_TUTORIAL_UPDATE:
		{
			int was = s_Tutorial;
			s_Tutorial = r.ReadByte();
			// The team-management tutorial's end (7) mails its batter's and pitcher's reward (BGameCommonTBL's items, as its
			// popups name them), once: only when the status moves to 7.
			if (s_Tutorial == 7 && was != 7)
			{
				foreach (GAMECOMMON_DATA d in new[] { GAMECOMMON_DATA.eGCOM_TEAMMANAGEMENT_TUTORIAL_REWARD_BATTER_UID, GAMECOMMON_DATA.eGCOM_TEAMMANAGEMENT_TUTORIAL_REWARD_PITCHER_UID })
					s_RewardMails.Add(new[] { ++s_MailUID, (int)E_MAIL_TYPE.eMT_TUTORIAL_REWARD, TblCol(TblRow("BGameCommonTBL", null), (int)d), 1 });
				Send(w, PROTOCAL_TYPE.E_NEW_MAIL, (byte)2);
			}
			return;
		}
		case PROTOCAL_TYPE.N_POPUP_SHOP:
		case PROTOCAL_TYPE.N_CPI_REWARD:
			return;
		case PROTOCAL_TYPE.N_BATTLE_TICKET_REFILL:
			// BattleModeMainSceneManager.EVENT_BATTLE_TICKET_REFILL (:708): result, seconds to the next refill, a new entry (1) or
			// onto the one held, item, inventory UID, count added. The free ticket (BItemTBL 11) comes once a day; before the
			// next day's, result 1 and none added (the lobby counts the tickets held).
			if (DateTime.Now < s_TicketRefill)
				Send(w, PROTOCAL_TYPE.E_BATTLE_TICKET_REFILL, (byte)1, (int)(s_TicketRefill - DateTime.Now).TotalSeconds, (byte)0, 0, 0, (byte)0);
			else
			{
				s_TicketRefill = DateTime.Today.AddDays(1);
				int inven = GiveItem(11, 1, out bool onto);
				Send(w, PROTOCAL_TYPE.E_BATTLE_TICKET_REFILL, (byte)0, (int)(s_TicketRefill - DateTime.Now).TotalSeconds, (byte)(onto ? 0 : 1), 11, inven, (byte)1);
			}
			return;
		case PROTOCAL_TYPE.R_USER_CONNECT:	// on to the game server: this one
			Send(w, PROTOCAL_TYPE.A_USER_CONNECT, (byte)0, BitConverter.ToUInt32(IPAddress.Loopback.GetAddressBytes(), 0), (ushort)port, (ushort)1);
			return;
		case PROTOCAL_TYPE.R_GAMEACCOUNT_RECONNECT:
			Send(w, PROTOCAL_TYPE.A_GAMEACCOUNT_RECONNECT, (byte)0);
			return;
		case PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN:
			if (!s_bAccount) Send(w, PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN, (byte)2);
			else Send(w, PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN, (byte)(s_Team == 0 ? 1 : 0), 1, s_Gold, s_Cash, 0, (ushort)(s_bMail ? 1 : 0),
				s_PitcherInven, s_BatterInven, (byte)30, (byte)30, (byte)30, s_TeamName, (byte)DateTime.Now.Month, (byte)1, (byte)0, DateTime.Now.ToOADate(), 0, (byte)s_Tutorial);
			return;
		case PROTOCAL_TYPE.R_GAMEACCOUNT_CREATE:
			r.ReadInt32();
			for (int i = 0; i < 4; i++) r.ReadString();
			r.ReadByte();
			s_Team = r.ReadByte();
			s_TeamName = r.ReadString();
			s_bAccount = true;
			GiveKeyPlayers(r.ReadInt32(), r.ReadInt32());
			Send(w, PROTOCAL_TYPE.A_GAMEACCOUNT_CREATE, (byte)0, 1, s_Team, s_TeamName, s_Gold, s_Cash, s_PitcherInven, s_BatterInven, (byte)30, (byte)30, (byte)30,
				(byte)DateTime.Now.Month, DateTime.Now.ToOADate(), s_KeyUIDs[0], s_KeyUIDs[1]);
			PlayInfo(w);
			return;
		case PROTOCAL_TYPE.R_TEAMNAME_CHECK:
			Send(w, PROTOCAL_TYPE.A_TEAMNAME_CHECK, (byte)0);
			return;
		case PROTOCAL_TYPE.R_TEAM_CREATE:
			s_Team = r.ReadByte();
			GiveKeyPlayers(r.ReadInt32(), r.ReadInt32());
			Send(w, PROTOCAL_TYPE.A_TEAM_CREATE, (byte)0, s_TeamName, s_Team, s_KeyUIDs[0], s_KeyUIDs[1]);
			return;
		case PROTOCAL_TYPE.R_GAME_BASEINFO:
			if (s_Team == 0) Send(w, PROTOCAL_TYPE.A_GAME_BASEINFO, (byte)0);
			else Send(w, PROTOCAL_TYPE.A_GAME_BASEINFO, s_Team, s_TeamName, 0, 0, (byte)0, s_KeyUIDs[0], s_KeyUIDs[1]);
			PlayInfo(w);
			if (length == 0) Send(w, PROTOCAL_TYPE.N_LEAGUE_PLAYER_RECORD, (ushort)0);	// the login's request, not team creation's
			return;
		case PROTOCAL_TYPE.R_INAPP_PURCHASE_START:	// a star package: a purchase ticket, handed on to the store, which answers unpaid
			Send(w, PROTOCAL_TYPE.A_INAPP_PURCHASE_START, (byte)0, (int)r.ReadUInt32(), Guid.NewGuid().ToByteArray());
			return;
		case PROTOCAL_TYPE.R_DIRECT_PURCHASE_START:	// store purchases: unpaid
		case PROTOCAL_TYPE.R_DIRECT_PURCHASE_END:
			result = 1;
			break;
		case PROTOCAL_TYPE.R_POPUP_SHOP_BUY:
			Send(w, PROTOCAL_TYPE.A_POPUP_SHOP_BUY, (byte)2, new byte[ZeroBody]);
			return;
		}
		// Every other request R_X: its answer A_X, zeroed.
		PROTOCAL_TYPE answer;
		string name = type.ToString();
		if (name.StartsWith("R_") && Enum.TryParse("A_" + name.Substring(2), out answer))
			Send(w, answer, result, new byte[ZeroBody]);
		else
			Console.WriteLine("[GameServer] no answer for " + name);
	}

	// The shipped tables (Resources/TBL), read as the client reads them: prices, items and cards.
	static string TblPath(string name) { return Path.Combine(UnityEngine.EngineHost.ResourcesRoot, "TBL", name + ".txt"); }

	// The rows of a shipped table, each split into its columns (none where the table is missing).
	static IEnumerable<string[]> TblRows(string table)
	{
		if (File.Exists(TblPath(table)))
			foreach (string line in File.ReadLines(TblPath(table)))
				yield return line.Split(',');
	}

	// The row of a shipped table whose first column is uid (null: the first row), or null.
	static string[] TblRow(string table, object uid)
	{
		foreach (string[] t in TblRows(table))
			if (uid == null || t[0] == uid.ToString()) return t;
		return null;
	}

	static int TblCol(string[] row, int i) { return row == null ? 0 : (int)double.Parse(row[i], System.Globalization.CultureInfo.InvariantCulture); }

	// A new team is the club's roster as team creation shows it (the BTeamTBL row of its team, KBO_TEAM + 1: nine starters by position, catcher 0 .. right
	// field 7 and the designated hitter 8, six sub batters, five starting and six relief pitchers), equipped in those
	// slots, in normal condition with full stamina; the two key players picked at creation are among them.
	static void GiveKeyPlayers(int keyBatter, int keyPitcher)
	{
		s_Cards.Clear(); s_Slots.Clear();
		string[] t = TblRow("BTeamTBL", s_Team + 1);
		for (int i = 0; t != null && i < 26; i++)
		{
			int col = i < 9 ? 13 + 2 * i : i < 14 ? 31 + 2 * (i - 9) : 27 + i;	// starters (card, position), pitchers (card, position), subs
			int card = TblCol(t, col), pos = i < 9 ? TblCol(t, col + 1) : 0;
			if (card <= 0) continue;
			s_Cards.Add(card);
			s_Slots[s_Cards.Count] = i < 9 ? new byte[] { 0, (byte)(pos == (int)BPLAYER_DEF_POSITION.eBPDP_DH ? 8 : pos), (byte)pos }
				: i < 14 ? new byte[] { 1, (byte)(i - 9), (byte)BPLAYER_DEF_POSITION.eBPDP_PITCHER }
				: i < 20 ? new byte[] { 0, (byte)(i - 5), (byte)BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER }
				: new byte[] { 1, (byte)(i - 15), (byte)BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER };
		}
		foreach (int key in new[] { keyBatter, keyPitcher })
			if (!s_Cards.Contains(key)) s_Cards.Add(key);
		s_KeyUIDs = new[] { s_Cards.IndexOf(keyBatter) + 1, s_Cards.IndexOf(keyPitcher) + 1 };
	}

	// Cards (a released or used-up one is gone) with their condition and stamina, the skills in their slots, then no items or missions.
	static void PlayInfo(PacketWriter w)
	{
		List<object> f = new List<object> { (byte)s_Cards.Count(c => c != 0) }, skills = new List<object>();
		for (int i = 0; i < s_Cards.Count; i++)	// equipped batter 0 or pitcher 1, slot, position; else inventory batter 2 or pitcher 3 (wire slot types)
		{
			if (s_Cards[i] == 0) continue;
			byte[] e = EnchantOf(i + 1), st = StatsOf(i + 1);
			int[] k = SkillsOf(i + 1);
			s_Exp.TryGetValue(i + 1, out float exp);
			f.AddRange(s_Slots.TryGetValue(i + 1, out byte[] q)
				? new object[] { q[0], i + 1, s_Cards[i], q[1], q[2], (byte)ConditionOf(i + 1), e[1], e[0], (byte)0, exp, (byte)StaminaOf(i + 1), (byte)k.Length }
				: new object[] { (byte)(IsPitcherCard(s_Cards[i]) ? 3 : 2), i + 1, s_Cards[i], (byte)1, (byte)1, (byte)ConditionOf(i + 1), e[1], e[0], (byte)0, exp, (byte)StaminaOf(i + 1), (byte)k.Length });
			f.Add((byte)st.Count(v => v != 0));	// stat points: (stat, points) pairs
			for (int j = 0; j < st.Length; j++) if (st[j] != 0) { f.Add((byte)j); f.Add(st[j]); }
			for (int j = 0; j < k.Length; j++) if (k[j] != 0) skills.AddRange(new object[] { i + 1, (byte)(j + 1), k[j] });
		}
		f.Add((ushort)(skills.Count / 3));
		f.AddRange(skills);
		f.AddRange(new object[] { (byte)0, (byte)0, (byte)0 });
		Send(w, PROTOCAL_TYPE.N_GAME_PLAYINFO, f.ToArray());
	}
}
