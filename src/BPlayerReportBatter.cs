/*
 * Holds one byte per BPLAYER_COURSE and one per BPLAYER_PITCH for a batter UID, read back by enum
 * through GetCourse and GetPitch.
 */
using UnityEngine;
public class BPlayerReportBatter
{
    public uint m_UID;
    public byte[] m_BatterCourse = new byte[(int)BPLAYER_COURSE.MAX];
    public byte[] m_BatterPitch = new byte[(int)BPLAYER_PITCH.MAX];

    public byte GetCourse(BPLAYER_COURSE bCourse)
    {
        return this.m_BatterCourse[(int)bCourse];
    }

    public byte GetPitch(BPLAYER_PITCH bPitch)
    {
        return this.m_BatterPitch[(int)bPitch];
    }
}
