//=================================================================================
public abstract class GameAI
{
	/// <summary>
	/// Subclasses must implement every member. GameAI is not a MonoBehaviour, so Unity calls
	/// neither Update nor OnDrawGizmos here unless an owner forwards them.
	/// </summary>
	public abstract int			GetAIType();
	public abstract int			EnterAI();
	public abstract int			LeaveAI();
	public abstract bool		Update();
	public abstract void		UpdateWithMotion();
	public abstract bool		isComplete();
	public abstract void		OnMotionCompelete ( PLAYER_MOTION_TYPE motion );
	public abstract void		OnDrawGizmos ();

	~GameAI()
	{
	}
}
//=================================================================================
