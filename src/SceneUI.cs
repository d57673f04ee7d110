/*
 * Abstract scene UI part with a type id, Initialize taking a MonoBehaviourExtend manager and
 * ClassObject, Update and Destroy.
 */
using UnityEngine;

public abstract class SceneUI
{
    public abstract int GetClassType();

    public abstract bool Initialize(MonoBehaviourExtend manager, ClassObject obj);
    public abstract void Destroy();
    public abstract void Update();

    public SceneUI() { }
    ~SceneUI() { }
};
