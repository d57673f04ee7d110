/*
 * Loads a flat comma-separated list of floats from an asset bundle and groups every ten values
 * under a score gap, starting at -7 and counting up. It then draws a weighted random value for a
 * given gap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HitCompareManagerTBL : ClassObject
{
    Dictionary<int, float[]> hash;

    public HitCompareManagerTBL()
    {
        hash = new Dictionary<int, float[]>();
    }
    ~HitCompareManagerTBL()
    {
        hash.Clear();
        hash = null;
    }
    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_HIT_COMPARE_MANAGER_TBL;
    }
    public bool Initialize()
    {
        return LoadData();
    }

    bool LoadData()
    {
        TextAsset _strTx = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", "TBL/HitCompareManager") as TextAsset;
        if (_strTx == null) return false;
        int nGap = -7;
        // The whole text is split only on commas, not on lines. Values 0 to 9 go to gap -7, values
        // 10 to 19 go to gap -6, and so on, so 150 values fill -7 to 7. A last group shorter than
        // ten is dropped.
        string[] stxLine = _strTx.text.Split(new char[] { ',' });
        float[] arr = new float[10];
        for (int i = 0; i < stxLine.Length; i++)
        {
            if ( i == 0 )
                arr[ i ] = float.Parse( stxLine[ i ], System.Globalization.CultureInfo.InvariantCulture );
            else
                arr[i % 10] = float.Parse(stxLine[i], System.Globalization.CultureInfo.InvariantCulture);

            if (i > 0 && i % 10 == 9 )
            {
                float[] narr = new float[10];
                for (int n = 0; n < 10; n++)
                    narr[n] = arr[n];

                if (!hash.ContainsKey(nGap))
                    hash.Add(nGap, narr);

                nGap++;
                Array.Clear(arr, 0, arr.Length);
            }
        }
        return true;
    }
    public float GetGradeCompareValue(int nGap)
    {
        // Gaps outside -7 to 7 are clamped to the nearer end.
        if (nGap < -7)
            nGap = -7;

        if (nGap > 7)
            nGap = 7;

        float[] fValue;
        if( hash.TryGetValue( nGap, out fValue ) )
        {
            // Slots 5 to 9 are percent weights for the values in slots 0 to 4. For example, with
            // weights 50, 30, 20, 0, 0 and a roll of 65, the roll passes the first band [0, 50],
            // falls in [50, 80], and returns slot 1. A roll past all bands returns slot 0, and a
            // gap with no group returns 1.
            float rd = UnityEngine.Random.Range(0f, 100f);
            float fPer = 0;
            for (int i = 5; i < 10; i++)
            {
                if (fPer <= rd && rd <= fPer + fValue[i] )
                    return fValue[i-5];

                fPer += fValue[i];
            }
            return fValue[0];
        }

        Debug.Log("GetGradeCompareValue Data is not found!");
        return 1f;
    }
}
