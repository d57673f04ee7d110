/*
 * Editor gizmo drawing an icon, named through SetIconName, at this object's position.
 */
using UnityEngine;

public class AIGizmos : MonoBehaviour
{
    private string m_IconName = null;

    public void SetIconName(string iconName)
    {
        m_IconName = iconName;
    }

    private void OnDrawGizmos()
    {
        if (m_IconName != null) Gizmos.DrawIcon(transform.position, m_IconName);
    }
};
