using UnityEngine;

/// <summary>
/// A screen's panel: shows or hides the screen it sits on.
/// </summary>
public class CPanel : MonoBehaviour
{
    public void SetVisible(bool visible, bool animate)
    {
        gameObject.SetActive(visible);
    }
}
