//=====================================================================
//
// Desc : game rule table reader
//
//=====================================================================

using System.Globalization;
using UnityEngine;


/// <summary>
/// Loads a flat list of numeric game rules from a comma-separated text asset and serves them by
/// rule enum value.
/// </summary>
public class GameRuleReader
{
    //float형으로 통일
    private float[] m_RuleData;

    //=====================================================================
    // Desc : Construct/Destruct
    //=====================================================================
    public GameRuleReader(){}

    ~GameRuleReader()
    {
        m_RuleData = null;
    }

    //=====================================================================
    // Desc : Initialize
    //=====================================================================
    public bool Initialize()
    {
        // Reports whether the rule file was found and parsed.
        return LoadData();
    }

    //=====================================================================
    // Desc : Get/Set
    //=====================================================================
    public float GetData( GAME_RULEDATA ruleValue )
    {
        // The enum value is the position in the file and must be below the number of parsed
        // entries.
        return m_RuleData[(int)ruleValue];
    }

    //=====================================================================
    // Desc : Member Function
    //=====================================================================
    public bool LoadData()
    {
        // A missing asset logs a message and returns false, leaving m_RuleData as it was.
        TextAsset ruleFile = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", "TBL/GameRule") as TextAsset;
        
        if (ruleFile == null)
        {
            Debug.Log("GameRule Data Load Failed!!");
                    
            return false;
        }
                
        // Splits on the comma character; an empty field, such as one after a trailing comma, makes
        // the parse below throw.
        string[] ruleArray = ruleFile.text.Split(","[0]);
		m_RuleData = new float[ruleArray.Length];
        
        // Invariant culture keeps "0.5" meaning one half on devices whose locale uses a comma as
        // the decimal mark.
        for (int i=0;i<ruleArray.Length;i++)
       		m_RuleData[i]	= float.Parse( ruleArray[i], CultureInfo.InvariantCulture );
        
        return true;
    }
}
