/*
 * Wires a BaseButton so that a click opens the configured dungeon type through
 * ExpectationMapManager.OpenExpectaion.
 */
using UI.ButtonComponents;
using UnityEngine;

public class UIExpectaionEntryButton : MonoBehaviour
{
    #region External Class Instance Variables
    [SerializeField]
    private ExpectationMapManager m_kMapManager;

    [SerializeField]
    private BaseButton m_kButton;

    [SerializeField]
    private EExpectaionType m_eExpectationType;
    #endregion

    #region Public Methods
    private void Awake()
    {
        m_kButton.onClick.AddListener(OnClickExpectationEntry);
    }

    public void OnClickExpectationEntry()
    {
        m_kMapManager.OpenExpectaion(m_eExpectationType);
    }

    private void OnDestroy()
    {
        // Removes every listener on the button, not just the one added in Awake, then drops the
        // references.
        m_kButton.onClick.RemoveAllListeners();

        m_kButton = null;
        m_kMapManager = null;
        m_eExpectationType = EExpectaionType.NONE;
    }
    #endregion
}
