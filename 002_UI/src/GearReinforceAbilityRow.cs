/*
 * One stat line for gear reinforcement: a name, the current value, and an arrow plus next value
 * for a preview. Initialize hides every part. UpdateOriginStatInfo shows the name and current
 * value and hides the preview. UpdatePreviewStatInfo then shows the arrow and next value, and
 * DisalbePreviewStatInfo hides them again. UpdateOriginStatInfo should run before a preview so the
 * stat name is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearReinforceAbilityRow : MonoBehaviour
{
    [SerializeField]
    private LocalizedText m_kAbilityNameText;

    [SerializeField]
    private Text m_kCurrentAbilityValuText;

    [SerializeField]
    private Text m_kNextAbilityValuText;

    [SerializeField]
    private GameObject m_kArrowObject;

    /// <summary>
    /// Leaves the row blank until a stat is supplied.
    /// </summary>
    public void Initialize()
    {
        m_kAbilityNameText.gameObject.SetActive(false);
        m_kCurrentAbilityValuText.gameObject.SetActive(false);
        m_kNextAbilityValuText.gameObject.SetActive(false);
        m_kArrowObject.SetActive(false);
    }

    public void UpdateOriginStatInfo(string strTextID, string strValuFormat, float fStatValu)
    {

        // Showing the origin also hides any preview still on screen from an earlier stat.
        SetActiveOriginTextObject(true);

        SetStatTitleText(strTextID);

        SetPreviewStatValueText(m_kCurrentAbilityValuText, strValuFormat, fStatValu);

        SetActivePrevewTextObject(false);
        SetActiveArrowObject(false);
    }

    public void UpdatePreviewStatInfo(string strValuFormat, float fStatValu)
    {
        SetActivePrevewTextObject(true);

        SetPreviewStatValueText(m_kNextAbilityValuText, strValuFormat, fStatValu);

        SetActiveArrowObject(true);
    }

    public void DisalbePreviewStatInfo()
    {
        SetActivePrevewTextObject(false);
        SetActiveArrowObject(false);
    }

    private void SetStatTitleText(string strTextID)
    {
        m_kAbilityNameText.SetText(strTextID);
    }

    /// <summary>
    /// The value is first formatted to at most one decimal and then placed into strValuFormat as
    /// {0}. With the format "+{0}%" and 3.14f, the result is "+3.1%".
    /// </summary>
    private void SetPreviewStatValueText(Text kUIText, string strValuFormat, float fStatValu)
    {
        kUIText.text = string.Format(strValuFormat, string.Format("{0:0.#}", fStatValu));
    }

    /// <summary>
    /// Calls SetActive only when the state differs from the one requested.
    /// </summary>
    private void SetActiveOriginTextObject(bool bIsActive)
    {
        if (m_kAbilityNameText.gameObject.activeSelf == !bIsActive)
            m_kAbilityNameText.gameObject.SetActive(bIsActive);

        if (m_kCurrentAbilityValuText.gameObject.activeSelf == !bIsActive)
            m_kCurrentAbilityValuText.gameObject.SetActive(bIsActive);
    }

    private void SetActivePrevewTextObject(bool bIsActive)
    {
        if (m_kNextAbilityValuText.gameObject.activeSelf == !bIsActive)
            m_kNextAbilityValuText.gameObject.SetActive(bIsActive);
    }

    private void SetActiveArrowObject(bool bIsActive)
    {
        m_kArrowObject.SetActive(bIsActive);
    }

    /// <summary>
    /// Clears the references only; the referenced objects are not destroyed here.
    /// </summary>
    private void OnDestroy()
    {
        m_kAbilityNameText = null;
        m_kCurrentAbilityValuText = null;
        m_kNextAbilityValuText = null;
        m_kArrowObject = null;
    }
}
