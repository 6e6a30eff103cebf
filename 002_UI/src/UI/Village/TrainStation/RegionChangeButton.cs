/*
 * Shows one region toggle. Its select state picks the cover and the info icon, and the info text
 * is either the region open cost or a live countdown to an end time. Initialize stores the click
 * callback and the end time, sets the state and refreshes the visuals. SetSelectState alone
 * changes only the stored state, so UpdateRegionButtonInfo must follow it. While a countdown runs,
 * Update rewrites the text every frame until it reaches zero, and a click hands the configured
 * region to the callback.
 */
using GameData.JsonObject;
using GameEnums;
using UI.ButtonComponents;
using System;
using Utilities;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Village.TrainStation
{
using Region = GameEnums.Region;
public class RegionChangeButton : MonoBehaviour
{
    [SerializeField] private GameEnums.Region m_eRegion = Region.NONE;
    
    [SerializeField] private BaseButton     m_kButton;
    [SerializeField] private GameObject m_kInactiveIconCoverObject;
    [SerializeField] private GameObject m_kSelectCoverObject;
    [SerializeField] private GameObject m_kCurrencyObject;
    [SerializeField] private GameObject m_kTimeIconObject;

    [SerializeField] private Text m_kInfoText;

    public ERegionSelectState SelectState => m_eSelectState;
    public GameEnums.Region   GetRegion   => m_eRegion;
    

    private ERegionSelectState     m_eSelectState;
    private Action<GameEnums.Region> m_funcOnClickToggle;

    /// <summary>
    /// Moment the countdown runs to, measured on the same scale as Contexts.Start.startGameTime.
    /// </summary>
    private double m_dEndTime;
    /// <summary>
    /// True while the countdown text must be refreshed every frame.
    /// </summary>
    private bool   m_bIsUpdateRemainTime;


    public void Initialize(ERegionSelectState eSelectState, System.Action<GameEnums.Region> funcOnClickToggle, double dEndTime)
    {
        m_funcOnClickToggle = funcOnClickToggle;
        m_dEndTime = dEndTime;
        SetSelectState(eSelectState);
        UpdateRegionButtonInfo();
    }

    public void SetSelectState(ERegionSelectState eRegionSelect)
    {
        m_eSelectState = eRegionSelect;
    }

    public void UpdateRegionButtonInfo()
    {
        SetButtonState();
        SetInfoIcon();
        SetInfoText();
    }

    /// <summary>
    /// Only INACTIVE shows the inactive cover, and only ACTIVE_SELECT shows the select cover; a
    /// state not listed leaves both objects as they were.
    /// </summary>
    private void SetButtonState()
    {
        switch (m_eSelectState)
        {
            case ERegionSelectState.INACTIVE :
            {
                m_kInactiveIconCoverObject.SetActive(true);
                m_kSelectCoverObject.SetActive(false);
            } break;

            case ERegionSelectState.ACTIVE_UNSELECT :
            {
                m_kInactiveIconCoverObject.SetActive(false);
                m_kSelectCoverObject.SetActive(false);                
            }break;

            case ERegionSelectState.ACTIVE_SELECT:
            {
                m_kInactiveIconCoverObject.SetActive(false);
                m_kSelectCoverObject.SetActive(true);                
            }break;
        }
    }

    private void SetInfoIcon()
    {
        switch (m_eSelectState)
        {
            case ERegionSelectState.INACTIVE:
                {
                    m_kCurrencyObject.SetActive(true);
                    m_kTimeIconObject.SetActive(false);
                }
                break;

            case ERegionSelectState.ACTIVE_UNSELECT:
            case ERegionSelectState.ACTIVE_SELECT:
                {
                    m_kCurrencyObject.SetActive(false);
                    m_kTimeIconObject.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// INACTIVE shows the open cost amount from the GACHA_REGION_OPEN_COST constant; both active
    /// states show the remaining time and start the per-frame refresh.
    /// </summary>
    private void SetInfoText()
    {
        ConstValu       constValu = Contexts.GameData.Get<ConstValu>("GACHA_REGION_OPEN_COST");
        long            lCost     = constValu.valuObj.CRN.amount;
        
        // Example: an end time of 1000 at a current time of 940 leaves 60, which is formatted; a
        // negative remainder is clamped to 0 for display.
        double dRemainTime = m_dEndTime - Contexts.Start.startGameTime.Value;

        switch (m_eSelectState)
        {
            case ERegionSelectState.INACTIVE:
                {
                    m_kInfoText.text = lCost.ToString();
                }
                break;

            case ERegionSelectState.ACTIVE_UNSELECT:
            case ERegionSelectState.ACTIVE_SELECT:
                {
                    string strRemainTimeText =
                        TextFormatter.FormatTimeStringByInGame(Math.Max(0, dRemainTime));

                    m_kInfoText.text = strRemainTimeText;
                    m_bIsUpdateRemainTime = true;
                }
                break;
        }
    }

    private void Update()
    {
        if (!m_bIsUpdateRemainTime)
            return;

        UpdateRemainTimeText();
    }

    /// <summary>
    /// The text is written before the stop check, so the last refresh shows the clamped zero.
    /// Example: an end of 1000 at a current time of 1005 gives -5, which is shown as 0, and the
    /// refresh stops.
    /// </summary>
    private void UpdateRemainTimeText()
    {
        double dRemainTime = m_dEndTime - Contexts.Start.startGameTime.Value;

        string strRemainTimeText =
            TextFormatter.FormatTimeStringByInGame(Math.Max(0, dRemainTime));

        m_kInfoText.text = strRemainTimeText;

        if (dRemainTime <= 0)
        {
            m_bIsUpdateRemainTime = false;
        }
    }

    /// <summary>
    /// Initialize must run first, because the callback is invoked without a null check.
    /// </summary>
    public void OnClickButton()
    {
        m_funcOnClickToggle(m_eRegion);
    }


    private void     OnDestroy()
    {
        m_eRegion = Region.NONE;

        m_kButton             = null;
        m_kCurrencyObject = null;
        m_kTimeIconObject = null;
        m_kInfoText       = null;
    }
}
}
