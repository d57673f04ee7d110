/*
 * Abstract Unity component base that requires an integer class type and supplies empty overridable
 * hooks for the back button, joystick, report, motion-complete and platform messages.
 */
using UnityEngine;

public abstract class MonoBehaviourExtend : MonoBehaviour
{
    public abstract int GetClassType();
    // Constructor
    protected MonoBehaviourExtend() { }

    // Public member function part
    public virtual bool OnBackButton() { return false; }
    /// <summary>
    /// The default handlers do nothing, so a subclass overrides only the events it handles.
    /// </summary>
    public virtual void RJoystickOnPress(RJoyStick stick) { }
    public virtual void RJoyStickOnRelease(RJoyStick stick) { }
    public virtual void RJoyStickOnChange(RJoyStick stick) { }
    public virtual void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }
    public virtual void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
    public virtual void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }

	public virtual void OnHiveMessageRecv(C2SModule.Api api){}
}
