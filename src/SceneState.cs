using UnityEngine;

/// <summary>
/// Base for screen states bound to a MonoBehaviourExtend owner; state values and class objects are
/// addressed by int.
/// </summary>
public abstract class SceneState
{
    public abstract bool Initialize(MonoBehaviourExtend obj);   // 상태 초기화
    public abstract void Destroy();                             // 상태 파괴
    public abstract void Update();                              // 상태 갱신
    public abstract void SetSceneState(int state);              // 상태 설정
    public abstract int GetSceneState();                        // 상태 반환
    public abstract ClassObject GetClassObject(int classObject);// 클래스 오브젝트 반환
    public abstract void OnEnter(int lastScene);                // 상태에 진입할 때 처리해야 하는 일들
    public abstract void OnExit();                              // 상태에서 빠져나올 때 처리해야하는 일들

    public SceneState() { }
    ~SceneState() { }
}
