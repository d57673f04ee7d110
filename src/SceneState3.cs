/*
 * Abstract state run by SceneStateManager, with a class type id, Initialize and Release, a
 * per-frame Update, and OnEnter and OnExit called on transitions.
 */
using UnityEngine;

public abstract class SceneState3
{
    public abstract int GetClassType();

    public abstract bool Initialize();
    public abstract void Release();

    public abstract void Update();

    public abstract void OnEnter();
    public abstract void OnExit();

    public SceneState3() { }
    ~SceneState3() { }
};
