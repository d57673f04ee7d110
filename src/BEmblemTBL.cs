using System.Collections.Generic;
using System;
using System.IO;

using UnityEngine;



public class BEmblemTBL : ClassObject {

    private Dictionary<UInt32, EmblemData> m_dicEmblemDataList;

    public BEmblemTBL() {

        m_dicEmblemDataList = new Dictionary<UInt32, EmblemData>();
    }

    ~BEmblemTBL() {

        m_dicEmblemDataList = null;

    }

    public override int GetClassType() {

        return (int)CLASS_TYPE.CLASS_TYPE_EMBLEM_DATA;

    }

    public bool Initialize(string tblName) {

        return LoadEmblemData( tblName ); 

    }

    public int GetTotalEmblemTypeCount() {

        return m_dicEmblemDataList.Count;

    }

    public bool FindFromTBL(UInt32 uiEmblemUID, out EmblemData pData) {

        return m_dicEmblemDataList.TryGetValue(uiEmblemUID, out pData);

    }

    public string GetEmblemIcon(UInt32 uiEmblemUID)
    {
        EmblemData _tblData;

        if( m_dicEmblemDataList.TryGetValue(uiEmblemUID, out _tblData))
        {    
            return _tblData.m_strEmblemMissionIcon;
        }

        return string.Empty;
    }

    public EmblemData GetEmblemData(UInt32 uiEmblemUID)
    {
        EmblemData _tblData;

        if (m_dicEmblemDataList.TryGetValue(uiEmblemUID, out _tblData))
        {
            return m_dicEmblemDataList[uiEmblemUID];
        }

        return null;
    }

    bool LoadEmblemData(string tblName) {

        TextAsset text = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (text == null) {

            Debug.LogError("ERROR : BEmblemTBL() Not exists assetBundle file : " + tblName);

            return false;

        }

        MemoryStream stream = new MemoryStream( text.bytes );

        StreamReader reader = new StreamReader( stream, System.Text.Encoding.UTF8);

        string lineText = null;

        while(reader.EndOfStream == false) {

            lineText = reader.ReadLine();

            string[] line = lineText.Split(new char[] { ','});

            EmblemData Data = new EmblemData();

            int columnCount = 0;


            Data.m_uiEmblemUID              = UInt32.Parse(line[columnCount++]);
            Data.m_strEmblemMissionName     = line[ columnCount++ ];
            Data.m_strEmblemMissionIcon     = line[ columnCount++ ];

            for( int i = 0; i < 6; ++i )
            {
                Data.m_nReward_ItemId[i]    = int.Parse( line[ columnCount++ ] );
                Data.m_nReward_ItemCount[i] = int.Parse( line[ columnCount++ ] );
            }

            for (int i = 0; i < 6; ++i)
            {
                Data.m_nStatusID[i] = int.Parse(line[columnCount++]);
            }

            m_dicEmblemDataList.Add(Data.m_uiEmblemUID, Data);

        }

#if UNITY_DEBUG

        Debug.LogWarning("-LoadEmblemData " + tblName + " Loaded!!");

#endif

        reader.Close();

        stream.Close();

        return true;

    }
}
