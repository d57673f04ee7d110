/*
 * Sweeps a horizontal ray of length fDist around vStartPos, one degree per frame, testing only the
 * physics layer picked by bit 13. After each full turn it raises the height by fCheckPosYIncrease.
 * It also runs in edit mode and starts when bStartCheck is set. It stops once the height passes
 * fEndDPosY or at the first ray that hits nothing, which it draws and logs.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DCheckEmptyStadium : MonoBehaviour 
{
    public Vector3 vStartPos;
    public float fDist;
    public float fEndDPosY;
    public float fCheckPosYIncrease;
    
    public bool bInit;
    public bool bStartCheck;

    Vector3 vDstStartPos;
    
    float fPosY;
    float fRad;

    void Awake()
    {
        bInit = true;
    }

    void Update()
    {
        // Runs once after Awake, or whenever bInit is set again. It resets the height and forces
        // the step to 0.001 whatever the inspector holds.
        if(bInit)
        {
            bStartCheck = false;
            bInit = false;
            fPosY = 0f;
            fCheckPosYIncrease = 0.001f;
        }

        if(bStartCheck)
        {
            // fRad holds degrees: past 360 it wraps to 1 and the height steps up. At fRad 90 the
            // direction is (1, 0, 0) times fDist.
            fRad += 1f;
            if(fRad > 360f)
            {
                fRad = 1f;
                fPosY += fCheckPosYIncrease;
                Debug.Log("Check Pos Y : " + fPosY);
            }

            Vector3 vTmp = new Vector3(Mathf.Sin((Mathf.PI * fRad) / 180f), 0, Mathf.Cos((Mathf.PI * fRad) / 180f)) * fDist;

            vDstStartPos = vStartPos;
            vDstStartPos.y += fPosY;
            if(fEndDPosY < vDstStartPos.y)
            {
                bStartCheck = false;
                Debug.Log("Check End");
                return;
            }
            
            RaycastHit rayHit;
            int stencilMask = 1 << 13;
            if(Physics.Raycast(vDstStartPos, vTmp, out rayHit, fDist, stencilMask))
            {
                Debug.DrawLine(vDstStartPos, rayHit.point, Color.red);
            }
            else
            {
                // A miss stops the sweep and draws a black line at the gap that stays for 1000
                // seconds.
                bStartCheck = false;
                Debug.DrawLine(vDstStartPos, vDstStartPos + vTmp, Color.black, 1000f);
                Debug.LogError("Failed Ray Collision: " + (vDstStartPos + vTmp));
            }
        }
    }
}
