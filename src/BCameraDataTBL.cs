/*
 * Builds one camera setup per camera type from a comma-separated table obtained through
 * TBLManager. Each setup holds a base position, rotation and lens values, a tween target, and one
 * block of tween settings for each tween kind. Floats are parsed with the invariant culture, so
 * "0.5" reads the same under any device locale. FindFromTBL returns the setup for a type once
 * Initialize has loaded the table.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

public class BCameraDataTBL : ClassObject
{
    /// <summary>
    /// Holds one setup per camera type; a repeated type in the file makes Add throw.
    /// </summary>
    Dictionary<eCameraType, BCameraData> m_CameraDataTBL;

    public BCameraDataTBL()
    {
        m_CameraDataTBL = new Dictionary<eCameraType, BCameraData>();
    }

    ~BCameraDataTBL()
    {

    }
    //-------------------------------------------------------------------------------------------------
    public override System.Int32 GetClassType()
    {
        return (System.Int32)TBL_NAME.eTN_CAMERA_TBL;
    }

    bool LoadData(string tblName)
    {
        TextAsset ta = TBLManager.GetTextAsset(tblName);
        if (null == ta)
        {
            return false;
        }

        MemoryStream ms = new MemoryStream(ta.bytes);
        StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);
        // One vec3 is reused for every vector. Vector3 is a struct, so each assignment to a field
        // copies the current values and later edits to vec3 leave it unchanged.
        Vector3 vec3 = Vector3.zero;
        Color color = Color.white;
        string stfLine = null;

        while (!sr.EndOfStream)
        {
            stfLine = sr.ReadLine();
            string[] strList = stfLine.Split(","[0]);
            
            BCameraData info = new BCameraData();

            int i = 0;
            // Column 0 is the type and column 1 is skipped. Columns 2-4 are the position, 5-7 the
            // rotation, and 8-10 the FOV, near and far values.
            info.m_eCameraType      = (eCameraType)System.UInt32.Parse(strList[i++]); i++;
            vec3.x = float.Parse(strList[i++], CultureInfo.InvariantCulture); vec3.y = float.Parse(strList[i++], CultureInfo.InvariantCulture); vec3.z = float.Parse(strList[i++], CultureInfo.InvariantCulture);
            info.m_v3Position       = vec3;
            vec3.x = float.Parse(strList[i++], CultureInfo.InvariantCulture); vec3.y = float.Parse(strList[i++], CultureInfo.InvariantCulture); vec3.z = float.Parse(strList[i++], CultureInfo.InvariantCulture);
            info.m_v3Rotation       = vec3;
            info.m_fFOV             = float.Parse(strList[i++], CultureInfo.InvariantCulture);
            info.m_fNear            = float.Parse(strList[i++], CultureInfo.InvariantCulture);
            info.m_fFar             = float.Parse(strList[i++], CultureInfo.InvariantCulture);

            // Column 11 is the use type, 12-14 the tween position, 15-17 the tween rotation, and
            // 18 the tween FOV. The tween blocks start at column 19.
            info.m_eUseType = (E_CAMERA_TWEEN_TYPE)(int.Parse(strList[i++]));
            vec3.x = float.Parse(strList[i++], CultureInfo.InvariantCulture); vec3.y = float.Parse(strList[i++], CultureInfo.InvariantCulture); vec3.z = float.Parse(strList[i++], CultureInfo.InvariantCulture);
            info.m_vTWPos = vec3;
            vec3.x = float.Parse(strList[i++], CultureInfo.InvariantCulture); vec3.y = float.Parse(strList[i++], CultureInfo.InvariantCulture); vec3.z = float.Parse(strList[i++], CultureInfo.InvariantCulture);
            info.m_vTWRot = vec3;
            info.m_fTWFov = float.Parse(strList[i++], CultureInfo.InvariantCulture);

            // Each pass reads 13 columns: duration, delay, curve method, the start keyframe's
            // time, value, inTangent and outTangent, the same four for the end keyframe, a
            // ping-pong flag and a ping-pong count. So the first block spans columns 19-31 and
            // each later block starts 13 columns on.
            for (int n = 0; n < (int)(eCameraTween.eCT_MAX); ++n)
            {
                BCamera_Common_Tween_Data tWData = new BCamera_Common_Tween_Data();
                Vector4 kfBase;
                kfBase = new Vector4();

                tWData.m_fTWDuration = float.Parse(strList[i++], CultureInfo.InvariantCulture);
                tWData.m_fTWStartDelay = float.Parse(strList[i++], CultureInfo.InvariantCulture);
                tWData.m_eAnimationCurveMethodType = (UITweener.Method)(int.Parse(strList[i++]));

                kfBase.x = float.Parse(strList[i++], CultureInfo.InvariantCulture);
                kfBase.y = float.Parse(strList[i++], CultureInfo.InvariantCulture);
                kfBase.z = float.Parse(strList[i++], CultureInfo.InvariantCulture);
                kfBase.w = float.Parse(strList[i++], CultureInfo.InvariantCulture);
                tWData.m_kfStart = new Keyframe(kfBase.x, kfBase.y, kfBase.z, kfBase.w);
                kfBase.x = float.Parse(strList[i++], CultureInfo.InvariantCulture);
                kfBase.y = float.Parse(strList[i++], CultureInfo.InvariantCulture);
                kfBase.z = float.Parse(strList[i++], CultureInfo.InvariantCulture);
                kfBase.w = float.Parse(strList[i++], CultureInfo.InvariantCulture);
                tWData.m_kfEnd = new Keyframe(kfBase.x, kfBase.y, kfBase.z, kfBase.w);
                // Any nonzero integer counts as true.
                tWData.m_bUseLimitPingPong = (int.Parse(strList[i++]) == 0 ? false : true);
                tWData.m_nLimitPingPongCount = int.Parse(strList[i++]);
                // The loop index is cast to the enum. An index with no case here still consumes
                // its 13 columns, so later columns stay aligned, but its settings are discarded.
                switch ((eCameraTween)n)
                {
                    case eCameraTween.eCT_POS:
                        info.m_stTWPosData = tWData;
                        break;
                    case eCameraTween.eCT_ROT:
                        info.m_stTWRotData = tWData;
                        break;
                    case eCameraTween.eCT_FOV:
                        info.m_stTWFOVData = tWData;
                        break;
                }
            }

            m_CameraDataTBL.Add(info.m_eCameraType, info);
        }

        Debug.LogWarning("-BCameraDataTBL m_CameraDataTBL Data "+ m_CameraDataTBL.Count + " Loaded!!");
        sr.Close();
        ms.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(eCameraType cameraType, out BCameraData pData)
    {
        // On a miss, pData is null and false is returned.
        if ( m_CameraDataTBL.TryGetValue(cameraType, out pData ))
        {
            return true;
        }

        return false;
    }
}
