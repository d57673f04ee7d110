/*
 * Runs one SceneState3 at a time and applies state changes only inside Update. PushState queues
 * states. Each Update first drains the queue in order, calling OnExit on the old state and OnEnter
 * on the new one for every entry, then calls Update on the final current state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneStateManager
{
    ///////////////////////////////////////////////////////////////////////////////////////////////
    //맴버 변수들
    private SceneState3 m_CurrState;
    /// <summary>
    /// Example: with current C, PushState(A) and PushState(B) before Update run C.OnExit,
    /// A.OnEnter, A.OnExit, B.OnEnter, then B.Update, so A never gets an Update.
    /// </summary>
    private Queue<SceneState3> m_StateMsgQueue;
    //맴버 변수들
    //////////////////////////////////////////////////////////////////////////////////////////////
    public SceneStateManager() { }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    //맴버 함수
    public bool Initialize()
    {
        // PushState needs this queue, so Initialize must come first.
        m_StateMsgQueue = new Queue<SceneState3>();
        return true;
    }
    public void Destroy()
    {
        // Clears pending states only; the current state stays and gets no OnExit.
        m_StateMsgQueue.Clear();
    }

    public void PushState(SceneState3 sceneState)
    {
        m_StateMsgQueue.Enqueue(sceneState);
    }

    void SwapState(SceneState3 currState, SceneState3 nextState)
    {
        if( currState != null )
        {
            currState.OnExit();
        }
        nextState.OnEnter();
    }
    SceneState3 PopState()
    {
        if (null != m_StateMsgQueue && m_StateMsgQueue.Count > 0)
        {
            return m_StateMsgQueue.Dequeue();
        }
        return null;
    }
    void ChangeState()
    {
        // A queued null ends the drain early, and entries behind it wait for the next Update.
        for ( SceneState3 state = PopState(); state != null; state = PopState())
        {
            SwapState(m_CurrState, state);
            m_CurrState = state;
        }
    }

    public void Update()
    {
        ChangeState();
        if(m_CurrState != null)
        {
            m_CurrState.Update();
        }
    }
    //맴버 함수
    ///////////////////////////////////////////////////////////////////////////////////////////////
};
