/*
 * Loads point-award rows for batters and pitchers into separate lists and finds the row for a
 * given role, season and record type. It also gives the Korean label for each record type.
 * LoadData routes each row by its position column, and FindFromTBL searches only the list for the
 * requested position, so Initialize must run before any lookup.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPromotionReceivePoint
{
    public int nPosition;                       // 1:타자, 2:투수
    public int nSeason;
    public PLAYERCARD_RECORD eType;
    public int nPoint;
}

public class BPromotionReceivePointTBL : ClassObject
{
    /// <summary>
    /// Rows with position 1 go here and rows with position 2 go into listPitcher, each kept in file
    /// order.
    /// </summary>
    List<BPromotionReceivePoint> listBatter;
    List<BPromotionReceivePoint> listPitcher;

    public BPromotionReceivePointTBL()
    {
        listBatter = new List<BPromotionReceivePoint>();
        listPitcher = new List<BPromotionReceivePoint>();
    }

    ~BPromotionReceivePointTBL()
    {
        listBatter.Clear();
        listPitcher.Clear();

        listBatter = null;
        listPitcher = null;
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PROMOTION_RECIEVEPOINT_TBL;
    }

    public bool Initialize(string tblName)
    {
        return (LoadData(tblName));
    }

    bool LoadData(string tblName)
    {
        TextAsset asset = TBLManager.GetTextAsset(tblName);

        if (asset == null)
        {
            return (false);
        }

        MemoryStream stream = new MemoryStream(asset.bytes);
        StreamReader sr = new StreamReader(stream, Encoding.UTF8);
        string szData = null;

        // Each line needs four integer columns: position, season, record type and point.
        while (sr.EndOfStream == false)
        {
            szData = sr.ReadLine();
            string[] szSplit = szData.Split(',');
            int nLoop = 0;

            BPromotionReceivePoint pData = new BPromotionReceivePoint();
            pData.nPosition = System.Int32.Parse(szSplit[nLoop++]);
            pData.nSeason = System.Int32.Parse(szSplit[nLoop++]);
            // The third column is cast straight to PLAYERCARD_RECORD, so it must hold that enum's
            // integer values.
            pData.eType = (PLAYERCARD_RECORD)System.Int32.Parse(szSplit[nLoop++]);
            pData.nPoint = System.Int32.Parse(szSplit[nLoop++]);

            // A row whose position is neither 1 nor 2 is logged as an error and dropped, so it can
            // never be found.
            if (pData.nPosition == 1) listBatter.Add(pData);
            else if (pData.nPosition == 2) listPitcher.Add(pData);
            else Debug.LogError("BPromotionReceivePoint position type error!");
        }
        Debug.LogWarning(string.Format("-BPromotionReceivePointTBL Data Batter({0}), Pitcher({1}) Loaded!", listBatter.Count, listPitcher.Count));

        sr.Close();
        stream.Close();

        return (true);
    }

    public bool FindFromTBL(int nPosition, int nSeason, PLAYERCARD_RECORD eType, out BPromotionReceivePoint stData)
    {
        // Only the list for the given position is scanned. For example, position 2 with season 1
        // and WIN searches listPitcher alone. The first row in file order that matches both season
        // and record type is returned. Any other position, or no match, sets stData to null and
        // returns false.
        if (nPosition == 1)
        {
            foreach (BPromotionReceivePoint pData in listBatter)
            {
                if (pData.nSeason == nSeason && pData.eType == eType)
                {
                    stData = pData;
                    return true;
                }
            }
        }
        else if (nPosition == 2)
        {
            foreach (BPromotionReceivePoint pData in listPitcher)
            {
                if (pData.nSeason == nSeason && pData.eType == eType)
                {
                    stData = pData;
                    return true;
                }
            }
        }

        stData = null;
		return false;
    }

    public static string GetType2String(PLAYERCARD_RECORD eType)
    {
        // The method is static, so it needs no loaded table. BALLS and P_BALLS share the same
        // label, and any record type without a case returns string.Empty.
        switch (eType)
        {
            case PLAYERCARD_RECORD.GAMES: return "경기수";
            case PLAYERCARD_RECORD.BATS: return "타수";
            case PLAYERCARD_RECORD.HIT1: return "1루타";
            case PLAYERCARD_RECORD.HIT2: return "2루타";
            case PLAYERCARD_RECORD.HIT3: return "3루타";
            case PLAYERCARD_RECORD.HOMERUN: return "홈런";
            case PLAYERCARD_RECORD.BALLS: return "사사구";
            case PLAYERCARD_RECORD.STRIKEOUTS: return "삼진";
            case PLAYERCARD_RECORD.RBI: return "타점";
            case PLAYERCARD_RECORD.RUNS: return "득점";
            case PLAYERCARD_RECORD.STEAL_TRY: return "도루시도";
            case PLAYERCARD_RECORD.STEAL_SUCCESS: return "도루성공";
            case PLAYERCARD_RECORD.SACRIFICE_HIT: return "희생번트";
            case PLAYERCARD_RECORD.SACRIFICE_FLY: return "희생플라이";
            case PLAYERCARD_RECORD.WINNING_HIT: return "결승타";
            case PLAYERCARD_RECORD.DOUBLE_PLAY: return "병살";
            case PLAYERCARD_RECORD.RUNNING_OUT: return "주루사";
            case PLAYERCARD_RECORD.PITCHCOUNT: return "투구수";
            case PLAYERCARD_RECORD.OUTS: return "아웃";
            case PLAYERCARD_RECORD.QS: return "퀄리티스타트";
            case PLAYERCARD_RECORD.WIN: return "승";
            case PLAYERCARD_RECORD.LOSE: return "패";
            case PLAYERCARD_RECORD.SAVE: return "세이브";
            case PLAYERCARD_RECORD.HOLD: return "홀드";
            case PLAYERCARD_RECORD.BLOWN: return "블론세이브";
            case PLAYERCARD_RECORD.CG: return "완투승";
            case PLAYERCARD_RECORD.SHO: return "완봉승";
            case PLAYERCARD_RECORD.P_HITS: return "피안타";
            case PLAYERCARD_RECORD.P_HOMERUN: return "피홈런";
            case PLAYERCARD_RECORD.P_BALLS: return "사사구";
            case PLAYERCARD_RECORD.P_STRIKEOUTS: return "탈삼진";
            case PLAYERCARD_RECORD.P_RUNS: return "자책점";
            case PLAYERCARD_RECORD.B_CYCLINGHIT: return "사이클링히트";
            case PLAYERCARD_RECORD.B_3030CLUB: return "30-30클럽";
            default: return string.Empty;
        }
    }
}
