using UnityEngine;

/// <summary>
/// Inapp GUI controller.
/// </summary>
[RequireComponent(typeof(PanelAnimationInfo))]
public class InAppGUIController : MonoBehaviour
{
    #region Initialisation
    PanelAnimationInfo panelAnimation;
    void Awake()
    {
        panelAnimation = GetComponent<PanelAnimationInfo>();

        if (panelAnimation == null)
        {
            Debug.LogError("InAppGUIController, PanelAnimation == null!");
        }
    }
    #endregion

    /// <summary>
    /// Shows the popup.
    /// </summary>
    /// <param name="show">If set to <c>true</c> show.</param>
    public void showPopup(bool show)
    {
        // Plays the panel animation. forceShowPopup instead switches the object on or off with no
        // animation.
        panelAnimation.Animate(show, false);
    }


    /// <summary>
    /// Forces  popup to show/hide.
    /// </summary>
    /// <param name="show">If set to <c>true</c> show.</param>
    public void forceShowPopup(bool show)
    {
        NGUITools.SetActive(this.gameObject, show);
    }
}
