/*
 * Holds the tutorial entry points that other components can call, but every method body here is
 * empty. Activating, pausing or deactivating a tutorial therefore changes nothing.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    #region tutorial sequence
    private enum TutorialSeq
    {
        None,
        ActiveStart,
        Active,
        DeactiveStart
    }
    #endregion

    public TutorialManager()
    {
    }

    void Awake()
    {
    }

    public void Initialize()
    {
    }

    public void ActiveSavedTutorial()
    {
    }

	public void ReInit()
    {
    }

	public void ClearSavedTutorial()
    {
    }

    public void ActiveTutorial(int idx, bool bSaved = false)
    {
    }

    public void ForceDeactiveTutorial()
    {
    }

    public void DeactiveTutorial()
    {
    }

    public void PauseTutorial()
    {
    }

    public void UnPauseTutorial()
    {
    }

    void FixedUpdate()
    {
    }

    public bool IsOnTutorial()
    {
        // Always false, so callers that check for a running tutorial always behave as if none is
        // active.
        return false;
    }
}
