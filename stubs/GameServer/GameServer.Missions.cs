// Part of the game server stand-in: the daily and weekly missions (MissionSuccessManager.cs) and the mailbox's mails.
// The account is handed the day's and the week's missions from BDailyMissionTBL: the first three rows of type 2
// (daily) and of type 3 (weekly). It counts what the game reports of each condition of a mission held; once every
// condition reaches the row's value the mission is complete, and each reward of the row (item, count) goes to the
// mailbox as a mail of its kind, once. A mail pays its item when it is taken (GameServer.Cards.cs).
using System.Collections.Generic;

public static partial class GameServer
{
	static readonly Dictionary<uint, int[]> s_DayMissions = new Dictionary<uint, int[]>();	// mission UID held -> count per condition
	static readonly HashSet<uint> s_MissionsPaid = new HashSet<uint>();
	static readonly List<int[]> s_RewardMails = new List<int[]>();	// UID, mail type, item, count
	static int s_MailUID = 1;	// the welcome mail's; reward mails go on from it

	static void ResetMissions()
	{
		s_DayMissions.Clear(); s_MissionsPaid.Clear(); s_RewardMails.Clear(); s_MailUID = 1;
	}

	static bool AnswerMissions(PROTOCAL_TYPE type, PacketReader r, PacketWriter w)
	{
		switch (type)
		{
		case PROTOCAL_TYPE.R_GAMEACCOUNT_CREATE:	// a new account holds no missions yet; GameServer.cs answers
			ResetMissions();
			return false;
		case PROTOCAL_TYPE.R_MISSION_DAILY:	// ok, the missions; MissionSuccessManager.cs:579, :618
			Send(w, PROTOCAL_TYPE.A_MISSION_DAILY, HandMissions(E_MISSION_TYPE.DAILY));
			return true;
		case PROTOCAL_TYPE.R_MISSION_WEEKLY:
			Send(w, PROTOCAL_TYPE.A_MISSION_WEEKLY, HandMissions(E_MISSION_TYPE.WEEKLY));
			return true;
		case PROTOCAL_TYPE.R_MISSION_SUCCESS_DAILY:	// mission, condition, count; ok, complete, the same three; MissionSuccessManager.cs:527
		{
			uint uid = r.ReadUInt32();
			byte slot = r.ReadByte(), n = r.ReadByte();
			string[] row = TblRow("BDailyMissionTBL", uid);
			if (!s_DayMissions.TryGetValue(uid, out int[] got) || slot >= got.Length) { Send(w, PROTOCAL_TYPE.A_MISSION_SUCCESS_DAILY, (byte)1); return true; }
			got[slot] += n;
			bool done = true;
			for (int i = 0; i < 5; i++) done &= TblCol(row, 4 + 2 * i) <= 0 || got[i] >= TblCol(row, 5 + 2 * i);
			Send(w, PROTOCAL_TYPE.A_MISSION_SUCCESS_DAILY, (byte)0, (byte)(done ? 1 : 0), uid, slot, n);
			if (done && s_MissionsPaid.Add(uid))
			{
				int mails = s_RewardMails.Count;
				for (int i = 0; i < 5; i++)
					if (TblCol(row, 14 + 2 * i) > 0)
						s_RewardMails.Add(new[] { ++s_MailUID, (int)(TblCol(row, 2) == (int)E_MISSION_TYPE.WEEKLY ? E_MAIL_TYPE.eMT_MISSION_WEEKLY : E_MAIL_TYPE.eMT_MISSION_DAILY),
							TblCol(row, 14 + 2 * i), TblCol(row, 15 + 2 * i) });
				Send(w, PROTOCAL_TYPE.E_NEW_MAIL, (byte)(s_RewardMails.Count - mails));
			}
			return true;
		}
		}
		return false;
	}

	// The missions of that type held (handed now if none is): ok, count, UIDs.
	static object[] HandMissions(E_MISSION_TYPE t)
	{
		List<object> f = new List<object> { (byte)0, (byte)0 };
		foreach (string[] row in TblRows("BDailyMissionTBL"))
		{
			if (TblCol(row, 2) != (int)t || f.Count == 5) continue;
			uint uid = uint.Parse(row[0]);
			if (!s_DayMissions.ContainsKey(uid)) s_DayMissions[uid] = new int[5];
			f.Add(uid);
		}
		f[1] = (byte)(f.Count - 2);
		return f.ToArray();
	}

	// The mails kept: UID, mail type, item, count.
	static List<int[]> Mails()
	{
		List<int[]> m = new List<int[]>();
		if (s_bMail) m.Add(new[] { 1, (int)E_MAIL_TYPE.eMT_REG_REWARD, 1, 1000 });
		m.AddRange(s_RewardMails);
		return m;
	}

	// The mails a take (UID, type, item, count each) or a delete (UID, item, count each) names go: the mails kept that it names.
	static List<int[]> TakeMails(PacketReader r, bool take)
	{
		List<int[]> gone = new List<int[]>();
		for (int i = r.ReadByte(); i > 0; i--)
		{
			int uid = r.ReadInt32();
			if (take) r.ReadByte();
			r.ReadInt32(); r.ReadInt32();
			int[] m = Mails().Find(x => x[0] == uid);
			if (m == null) continue;
			if (uid == 1) s_bMail = false;
			s_RewardMails.Remove(m);
			gone.Add(m);
		}
		return gone;
	}
}
