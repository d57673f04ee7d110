/// <summary>
/// Distinguishes two server kinds: MAINSERVER is 0 and GSERVER is 1.
/// </summary>
public enum SERVER_TYPE
{
  MAINSERVER,
  GSERVER,
};
