/// <summary>
/// Holds the current SceneUI and forwards each Update call to it while one is set.
/// </summary>
public class GameUIManager
{
	public SceneUI m_currSceneUI;

	~GameUIManager()
	{
	}

	public bool Initilaize()
	{
		return true;
	}

	public void Destroy()
	{
	}

	public void SetSceneUI(SceneUI sceneUI)
	{
		this.m_currSceneUI = sceneUI;
	}

	public void Update()
	{
		if (this.m_currSceneUI != null)
		{
			this.m_currSceneUI.Update();
		}
	}
}
