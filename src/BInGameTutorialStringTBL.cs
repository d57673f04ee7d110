/*
 * Loads tutorial text rows from a UTF-8 table asset into a dictionary keyed by UID and answers
 * lookups from it. Initialize must run before FindFromTBL finds anything, and a missing asset
 * makes it return false with the dictionary left empty.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BInGameTutorialString
{
    public uint                     nUID; 

    public string                   szText;

    public E_TOTURIAL_TEXT_ALIGN    eAlign;

}

public class BInGameTutorialStringTBL : ClassObject
{
    private Dictionary<uint, BInGameTutorialString>    hash;

    public BInGameTutorialStringTBL()
    {
        hash    = new Dictionary<uint, BInGameTutorialString>();
    }

    ~BInGameTutorialStringTBL()
    {
        hash.Clear();
        hash    = null;
    }

    public override int GetClassType()
    { 
        return 102; 
    }

    private bool LoadData(string tblName)
    {
        TextAsset loadAsset = TBLManager.GetTextAsset(tblName);
        if (null == loadAsset)
        {
            return false;
        }

        MemoryStream stream = new MemoryStream(loadAsset.bytes);
        StreamReader reader = new StreamReader(stream, Encoding.UTF8);
        
        string str = null;
        while(!reader.EndOfStream)
        {
            str = reader.ReadLine();
            // Each line needs a UID, the text and an integer alignment, split on commas, so text
            // holding a comma shifts the fields, and fields past the third are ignored. Example:
            // 12,Swing now,1 gives UID 12, text Swing now, alignment 1.
            string[] temp = str.Split(","[0]);
            int count = 0;
            BInGameTutorialString  stTutorialTalk = new BInGameTutorialString();
            stTutorialTalk.nUID                 = uint.Parse(temp[count++]);
            stTutorialTalk.szText               = temp[count++];
            stTutorialTalk.eAlign				= (E_TOTURIAL_TEXT_ALIGN)int.Parse(temp[count++]); 
            // A repeated UID makes Dictionary.Add throw, ending the load.
            hash.Add(stTutorialTalk.nUID, stTutorialTalk);
        }

        Debug.LogWarning("-BTutorialStringTBL Data Loaded!!");
        reader.Close();
        stream.Close();

        return true;
    }

    public bool Initialize(string tblName)   {       return LoadData(tblName);      }

    public bool FindFromTBL(uint nUID, out BInGameTutorialString stData)
    {
        return hash.TryGetValue(nUID, out stData);
    }
}
