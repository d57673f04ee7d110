using UnityEngine;

/// <summary>
/// Simple example script of how a button can be used to show and hide game objects.
/// </summary>

public class ShowHide:MonoBehaviour
{
    public ShowHide() { }

    /// <summary>
    /// Shows or hides this component's own object, not another one.
    /// </summary>
    public void Active(bool bActive)
    {
        if (bActive == true)
        {
            Show();
        }
        else
        {
            Hide();
        }
    }

    /// <summary>
    /// Helpers that act on an object passed in, separate from the overloads that act on this
    /// object.
    /// </summary>
    void Show(GameObject go)
    {
        go.SetActive(true);
    }

    void Hide(GameObject go)
    {
        go.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
