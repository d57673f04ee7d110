using UnityEngine;

/// <summary>
/// 인게임에서 사용할 튜토리얼 도우미 문구 매니저
/// </summary>
public class HelpTextManager
{
    //--------------------------------------------------
    // Public
    //--------------------------------------------------
    
    /// <summary>
    /// 문구만 사라지는 시간(선수교체, 작전, 풀어주기)
    /// </summary>
    public const float cfDisplayTime = 3.0f;

    //--------------------------------------------------
    // Private
    //--------------------------------------------------
    
    // 튜토리얼 문구 타입의 시작 값
    private const int HELP_TEXT_TYPE_BASE = 230000;

    private float fDisplayTime = 0.0f;

    // 각 튜토리얼 문구에 대한 표시여부(타입당 한 번만)
    private bool[] bHelpDisplay = null; 
    // 튜토리얼 문구를 타입당 처음 표시하면 true, 두 번째부터 false (한 번만 해제 하기 위함)
    private bool[] bHelpDisplayFirst = null;
    // 강제로 아웃 당해서 문구가 다시 표시될시에는 다시 표시해준다.
    private int[] arrHelpNumber = null;


    //--------------------------------------------------
    // UI
    //--------------------------------------------------
    public GameObject[] UIHelpText = null;
	
    // 타 오브젝트 참조
    public s_LevelManager LEVEL_MANAGER;

    public void Initialize(s_LevelManager kMgr)
    {
        LEVEL_MANAGER = kMgr;
        
        // Holds 12 types, so HELP_TEXT_TYPE values must lie in 230000..230011 or indexing throws.
        int nArraySize = 12;
        
        // Every type starts displayable.
        bHelpDisplay = new bool[nArraySize];
        for (int i = 0; i < nArraySize; i++)
            bHelpDisplay[i] = true;

        bHelpDisplayFirst = new bool[nArraySize];
        for (int i = 0; i< nArraySize; i++)
            bHelpDisplayFirst[i] = true;

        arrHelpNumber = new int[nArraySize];
        for (int i = 0; i < nArraySize; i++)
            arrHelpNumber[i] = 0;

        UIHelpText = new GameObject[2];
        UIHelpText[0] = GameObject.Find("UIHelpText");
        UIHelpText[1] = GameObject.Find("HelpText_Sub");

        // Both labels start hidden; DisplayText turns them on one per qualifying type.
        UIHelpText[0].SetActive(false);
        UIHelpText[1].SetActive(false);

        // Moves the main label one unit toward the camera on z.
        UIHelpText[0].transform.Translate(0, 0, -1);
    }

    // 조건에 맞지 않을 경우, 튜토리얼 문구 강제로 비활성화 (Ex : 강제로 투수가 아웃시 특정 문구가 다시 활성화 됨)
    public void DisableDisplayText(HELP_TEXT_TYPE eType, int nNumber)
    {
        // Only clears a type already shown once whose stored number differs from nNumber; a type
        // never shown, or re-shown for the same number, stays displayable.
        if (!bHelpDisplayFirst[(int)eType - HELP_TEXT_TYPE_BASE] &&
            nNumber != arrHelpNumber[(int)eType - HELP_TEXT_TYPE_BASE])
            bHelpDisplay[(int)eType - HELP_TEXT_TYPE_BASE] = false;
    }

    /// <summary>
    /// 문구 표시
    /// </summary>
    /// <param name="eType">문구 타입</param>
    public void DisplayText(HELP_TEXT_TYPE[] eType, int nNumber)
    {
        ClearDisplay();

        // 튜토리얼 발생
        int nCounter = 0;
        for (int i = 0; i < eType.Length; i++)
        {
            // Only the first two qualifying types can be shown; a third would index past
            // UIHelpText and throw.
            if (bHelpDisplay[(int)eType[i] - HELP_TEXT_TYPE_BASE])
            {
                // Every shown type restarts the same 3 second timer, so the last one sets the hide
                // time.
                fDisplayTime = Time.time + cfDisplayTime;

                UIHelpText[nCounter].SetActive(true);
                // Marks the type as shown, which lets DisableDisplayText turn it off later.
                bHelpDisplayFirst[(int)eType[i] - HELP_TEXT_TYPE_BASE] = false;
                arrHelpNumber[(int)eType[i] - HELP_TEXT_TYPE_BASE] = nNumber;
                nCounter++;
            }
        }
    }
    // UIHelpText 비활성화
    public void ClearDisplay()
    {
        // Throws if Initialize has not run, since UIHelpText starts null.
        foreach(GameObject obj in UIHelpText)
        {
            if (obj.activeSelf)
                obj.SetActive(false);
        }
    }

    // 문자텍스트 표시 시간 후 사라지는 행동을 코드로 작성
    public void Update()
    {
        // Only the first label is checked, so the sub label hides only when the first one was
        // active too.
        if (UIHelpText[0].activeSelf)
        {
            float fTime = Time.time;

            if (fDisplayTime <= fTime)
            {
                UIHelpText[0].SetActive(false);
                UIHelpText[1].SetActive(false);
                // Timer is pinned to now so later checks keep passing until the next DisplayText.
                fDisplayTime = fTime;
            }
        }
    }
}
