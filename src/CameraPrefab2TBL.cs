/*
 * Collects the cameras placed under a scene object named "Camera_Prefab" and writes one
 * comma-separated line per camera to a text file. Each line holds the camera's transform, lens
 * values and the settings of any position, rotation and FOV tweens on it. LoadChild fills listCam
 * and listType as parallel lists, and ProcessExport then reads both by the same index, so
 * LoadChild (or matching edits in the Inspector) must come first. bProcess works as a latch: Start
 * and LoadChild clear it and a finished export sets it, so a second export is skipped until the
 * cameras are reloaded.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ExecuteInEditMode lets Start run in the editor, so the export can be driven without entering
/// play mode.
/// </summary>
[ExecuteInEditMode]
public class CameraPrefab2TBL : MonoBehaviour {

    /// <summary>
    /// Latch read by ProcessExport; while it is true, calls return without writing.
    /// </summary>
    public bool             bProcess;
    /// <summary>
    /// Camera components of the children in name order; an entry is null when a child has no
    /// Camera, and that entry is still exported with default values.
    /// </summary>
    public List<Camera>     listCam = new List<Camera>();
    /// <summary>
    /// Tween type for each camera, matched to listCam by index; ProcessExport reads listType[i] for
    /// every listCam entry, so this list must be at least as long as listCam.
    /// </summary>
    public List<E_CAMERA_TWEEN_TYPE> listType = new List<E_CAMERA_TWEEN_TYPE>();

	void   Start() {
		Application.runInBackground = true; //	항상 백그라운드 실행.
        bProcess = false;
	}

	public void LoadChild()
    {
        // Reloading re-arms the exporter, so a fresh export is allowed after each load.
        bProcess = false;

        GameObject goCameraPrefab = GameObject.Find("Camera_Prefab");
        if (null == goCameraPrefab)
        {
            Debug.LogError("Camera_Prefab is Not Found!");
            return;
        }

        listType.Clear();
        // Both lists are cleared together so their indices stay matched one-to-one.
        listCam.Clear();

        int nCount = goCameraPrefab.transform.childCount;

        if (nCount > 0)
        {
            for (int i = 0; i < nCount; i++)
            {
                Transform cTrans = goCameraPrefab.transform.GetChild(i);
                // GetComponent yields null for a child without a Camera; the slot is kept so the
                // export row count equals the child count.
                listCam.Add(cTrans.GetComponent<Camera>());
                // Every camera starts with eCTT_None; because all types are equal at this point,
                // sorting only listCam below leaves the pairs consistent.
                listType.Add(E_CAMERA_TWEEN_TYPE.eCTT_None);
            }
        }

        // Sorting goes by name text, not by number: "10_A" comes before "2_B" because '1' sorts
        // before '2'.
        listCam.Sort(SortByName);
    }

    public void ProcessExport( string szFilaName )
    {
        // Skip work once an export has completed, until LoadChild or Start clears the latch.
        if (bProcess) return;

        if (szFilaName == null || string.Empty == szFilaName)
        {
            szFilaName = "BCameraTBL"; 
        }

        // The file goes to the root of drive D: with a .txt extension, and an existing file of
        // that name is overwritten.
        StreamWriter fs = new StreamWriter("D:/" + szFilaName + ".txt");

        //포맷을 지정합니다.
        for (int i = 0; i < listCam.Count; i++)
        {
            Vector3 vPos = ((null == listCam[i]) ? Vector3.zero : listCam[i].transform.localPosition);
            Vector3 vRot = ((null == listCam[i]) ? Vector3.zero : listCam[i].transform.localRotation.eulerAngles);

            TweenPosition cTP = ((null == listCam[i]) ? null : listCam[i].gameObject.GetComponent<TweenPosition>());
            TweenRotation cTR = ((null == listCam[i]) ? null : listCam[i].gameObject.GetComponent<TweenRotation>());
            TweenFOV cTV = ((null == listCam[i]) ? null : listCam[i].gameObject.GetComponent<TweenFOV>());

            string szFormat = string.Empty;

            // Builds "{0},{1},...,{57}": 58 placeholders, one for each argument passed to
            // string.Format below, so adding or removing a field means changing both 58 and 57.
            for ( int j = 0; j < 58; j++ )
            {
                if (j < 57)
                {
                    szFormat = szFormat + "{" + j.ToString() + "},";
                }
                else
                {
                    szFormat = szFormat + "{" + j.ToString() + "}";
                }
            }

            string[] szValue;
            string szName = string.Empty;
            // 999 marks a row whose camera slot is null.
            int nNumber = 999;

            if (null != listCam[i])
            {
                // The name is split on '_': the first part must parse as an integer ID and the
                // rest is joined without separators, e.g. "12_Batter_Close" gives 12 and
                // "BatterClose".
                szValue = listCam[i].name.Split('_');

                nNumber = int.Parse(szValue[0]);

                for (int j = 1; j < szValue.Length; j++)
                {
                    szName += szValue[j];
                }
            }

            // InvariantCulture keeps '.' as the decimal mark so commas stay the only separators.
            // Order: ID, name, position, Euler rotation (0 to 360), FOV, near and far clip, type,
            // the three tween targets, then 13 values per tween: duration, delay, method as int,
            // the first two curve keys, and the ping-pong flag and count. The first two curve keys
            // are read directly, so each tween's curve needs at least two keys.
            string szText = string.Format( System.Globalization.CultureInfo.InvariantCulture, szFormat,
                nNumber,
                (null != listCam[i]) ? szName : "NONE",
                vPos.x,
                vPos.y,
                vPos.z,
                vRot.x,
                vRot.y,
                vRot.z,
                (null != listCam[i]) ? listCam[i].fieldOfView : 0.0f,
                (null != listCam[i]) ? listCam[i].nearClipPlane : 0.0f,
                (null != listCam[i]) ? listCam[i].farClipPlane : 0.0f,  
                (int)listType[i],
                (null != cTP) ? cTP.to.x : 0.0f,
                (null != cTP) ? cTP.to.y : 0.0f,
                (null != cTP) ? cTP.to.z : 0.0f,
                (null != cTR) ? cTR.to.x : 0.0f,
                (null != cTR) ? cTR.to.y : 0.0f,
                (null != cTR) ? cTR.to.z : 0.0f,
                (null != cTV) ? cTV.to : 0.0f,
                (null != cTP) ? cTP.duration : 0.0f,
                (null != cTP) ? cTP.delay : 0.0f,
                (int)((null != cTP) ? cTP.method : UITweener.Method.Linear),

                (null != cTP) ? cTP.animationCurve[0].time : 0.0f,
                (null != cTP) ? cTP.animationCurve[0].value : 0.0f,
                (null != cTP) ? cTP.animationCurve[0].inTangent : 0.0f,
                (null != cTP) ? cTP.animationCurve[0].outTangent : 0.0f,

                (null != cTP) ? cTP.animationCurve[1].time : 0.0f,
                (null != cTP) ? cTP.animationCurve[1].value : 0.0f,
                (null != cTP) ? cTP.animationCurve[1].inTangent : 0.0f,
                (null != cTP) ? cTP.animationCurve[1].outTangent : 0.0f,

                (null != cTP) ? ((cTP.bPingpongCountLimit == true) ? 1 : 0) : 0,
                (null != cTP) ? (cTP.nPingpongCount) : 0,

                (null != cTR) ? cTR.duration : 0.0f,
                (null != cTR) ? cTR.delay : 0.0f,
                (int)((null != cTR) ? cTR.method : UITweener.Method.Linear),

                (null != cTR) ? cTR.animationCurve[0].time : 0.0f,
                (null != cTR) ? cTR.animationCurve[0].value : 0.0f,
                (null != cTR) ? cTR.animationCurve[0].inTangent : 0.0f,
                (null != cTR) ? cTR.animationCurve[0].outTangent : 0.0f,

                (null != cTR) ? cTR.animationCurve[1].time : 0.0f,
                (null != cTR) ? cTR.animationCurve[1].value : 0.0f,
                (null != cTR) ? cTR.animationCurve[1].inTangent : 0.0f,
                (null != cTR) ? cTR.animationCurve[1].outTangent : 0.0f,

                (null != cTR) ? ((cTR.bPingpongCountLimit == true) ? 1 : 0) : 0,
                (null != cTR) ? (cTR.nPingpongCount) : 0,

                (null != cTV) ? cTV.duration : 0.0f,
                (null != cTV) ? cTV.delay : 0.0f,
                (int)((null != cTV) ? cTV.method : UITweener.Method.Linear),

                (null != cTV) ? cTV.animationCurve[0].time : 0.0f,
                (null != cTV) ? cTV.animationCurve[0].value : 0.0f,
                (null != cTV) ? cTV.animationCurve[0].inTangent : 0.0f,
                (null != cTV) ? cTV.animationCurve[0].outTangent : 0.0f,

                (null != cTV) ? cTV.animationCurve[1].time : 0.0f,
                (null != cTV) ? cTV.animationCurve[1].value : 0.0f,
                (null != cTV) ? cTV.animationCurve[1].inTangent : 0.0f,
                (null != cTV) ? cTV.animationCurve[1].outTangent : 0.0f,

                (null != cTV) ? ((cTV.bPingpongCountLimit == true) ? 1 : 0) : 0,
                (null != cTV) ? (cTV.nPingpongCount) : 0
                );

            fs.WriteLine(szText);

            // Flushing after every row keeps the rows already written on disk if a later row
            // throws.
            fs.Flush();
        }

        fs.Close();

        // Marks the export done, so repeated calls write nothing until a reload.
        bProcess = true;
    }

    /// <summary>
    /// Comparison for List.Sort using string.Compare on the camera names.
    /// </summary>
    static public int SortByName( Camera a, Camera b )
    {
        return string.Compare(a.name, b.name);
    }


}
