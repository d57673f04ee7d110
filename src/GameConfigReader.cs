//=====================================================================
//
// Desc : game config table reader
//
//=====================================================================

using UnityEngine;


/// <summary>
/// Keeps the game config values as one flat float array, indexed by the GAME_CONFIG value.
/// </summary>
public class GameConfigReader
{
    private float[] m_ConfigData;

    public bool Initialize()
    {
        return LoadData();
    }

    public float GetData( GAME_CONFIG configValue )
    {
        return m_ConfigData[(int)configValue];
    }

    public bool LoadData()
    {
        TextAsset configFile = TBLManager.GetTextAsset("TBL/GameConfig");
        if (configFile == null)
            return false;

        string[] configArray = configFile.text.Split(',');
        m_ConfigData = new float[configArray.Length];
        for (int i = 0; i < configArray.Length; i++)
            m_ConfigData[i] = float.Parse(configArray[i], System.Globalization.CultureInfo.InvariantCulture);

        return true;
    }
}
