/*
 * A single rarity star Image with three states: filled (opaque white), empty (black at about half
 * alpha) and inactive (GameObject hidden). Initialize must be called before SetState, because it
 * fetches the Image on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRarityStar : MonoBehaviour
{
    Image m_kRarityImage;

    Color m_kFilledColor = new Color32(255, 255, 255, 255);
    /// <summary>
    /// An alpha of 128 out of 255 makes empty stars roughly 50% opaque black.
    /// </summary>
    Color m_kEmptyColor = new Color32(0, 0, 0, 128);

    public void Initialize()
    {
        m_kRarityImage = gameObject.GetComponent<Image>();

    }

    public void SetState(ERarityStarState eState)
    {
        switch (eState)
        {
            case ERarityStarState.FILLED:
                m_kRarityImage.color = m_kFilledColor;
                SetVisible(true);
                break;

            case ERarityStarState.EMPTY:
                m_kRarityImage.color = m_kEmptyColor;
                SetVisible(true);
                break;

            case ERarityStarState.INACTIVE:
                // Inactive keeps the current color and changes only visibility, so a star shown
                // again keeps its earlier tint until SetState sets a new one.
                SetVisible(false);
                break;
        }
    }

    private void SetVisible(bool bIsVisible)
    {
        // Calls SetActive only when the visibility actually changes.
        if (gameObject.activeSelf != bIsVisible)
            gameObject.SetActive(bIsVisible);
    }

    private void OnDestroy()
    {
        m_kRarityImage = null;

        m_kFilledColor = new Color();
        m_kEmptyColor = new Color();
    }

}
