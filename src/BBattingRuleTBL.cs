/*
 * Reads a batting rule table into a single BBattingRule record and returns that record to callers.
 * Every line of the file writes over the same object, so the values that remain are those of the
 * last line.
 */
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class BBattingRule
{
    public int nIndex;
    public float fMissionRate;
    public int nInFieldDist;
    public float fBadPitchRate;
    public float fNormalPitchRate;
    public float fGoodPitchRate;
    public float fPerfectPitchRate;
    public float fIncLongHitRate;
    public float fDecLongHitRate1;
    public float fDecLongHitRate2;
    public float fIncSpeed1;
    public float fIncSpeed2;
    public float nIncRateThorwCount;
    public float fIncPerfectPitchRate;
    public float fPerfectPitchRatMax;
};

public class BBattingRuleTBL : ClassObject
{
    /// <summary>
    /// There is one shared instance for the life of the table. FindFromTBL returns this reference,
    /// so a caller that changes a field changes it for every other caller.
    /// </summary>
    BBattingRule m_Data;

    public BBattingRuleTBL()
    {
        m_Data = new BBattingRule();
    }
    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_BATTINGRULE_TBL;
    }
    bool LoadData(string tblName)
    {
        TextAsset _strTx = TBLManager.GetTextAsset(tblName);
        if (null == _strTx) return false;
        MemoryStream _stm = new MemoryStream(_strTx.bytes);
        StreamReader _srStreamReader = new StreamReader(_stm, Encoding.UTF8);
        string _buffer = null;
        while (!_srStreamReader.EndOfStream)
        {
            _buffer = _srStreamReader.ReadLine(); // read one line and split by ","
            string[] _sLine = _buffer.Split(new char[] { ',' });

            // The field counter restarts at 0 on each line, because every line fills the same
            // record from its first column.
            int i = 0;
            m_Data.nIndex = int.Parse(_sLine[i++]);
            // Floats are parsed with the invariant culture so that a decimal point reads the same
            // under any device locale. The int columns are parsed with the current culture.
            m_Data.fMissionRate = float.Parse(_sLine[i++], CultureInfo.InvariantCulture);
            m_Data.nInFieldDist = int.Parse(_sLine[i++]);
            m_Data.fBadPitchRate = float.Parse(_sLine[i++], CultureInfo.InvariantCulture);
            m_Data.fNormalPitchRate = float.Parse(_sLine[i++], CultureInfo.InvariantCulture);
            m_Data.fGoodPitchRate = float.Parse(_sLine[i++], CultureInfo.InvariantCulture);
            m_Data.fPerfectPitchRate = float.Parse(_sLine[i++], CultureInfo.InvariantCulture);
            m_Data.fIncLongHitRate = float.Parse(_sLine[i++], CultureInfo.InvariantCulture);
            m_Data.fDecLongHitRate1 = float.Parse(_sLine[i++], CultureInfo.InvariantCulture);
            m_Data.fDecLongHitRate2 = float.Parse(_sLine[i++], CultureInfo.InvariantCulture);
            m_Data.fIncSpeed1 = float.Parse(_sLine[i++], CultureInfo.InvariantCulture);
            m_Data.fIncSpeed2 = float.Parse(_sLine[i++], CultureInfo.InvariantCulture);
            // nIncRateThorwCount is a float field but is parsed with int.Parse, so its column must
            // hold a whole number such as 3; text like 2.5 throws FormatException.
            m_Data.nIncRateThorwCount = int.Parse(_sLine[i++]);
            m_Data.fIncPerfectPitchRate = float.Parse(_sLine[i++], CultureInfo.InvariantCulture);
            m_Data.fPerfectPitchRatMax = float.Parse(_sLine[i++], CultureInfo.InvariantCulture);
        }
        Debug.LogWarning("-BBattingRuleTBL Data Loaded!!");
        _srStreamReader.Close();
        _stm.Close();
        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    public BBattingRule FindFromTBL()
    {
        return m_Data;
    }
}
