/*
 * Drives the gear upgrade gauge. It has an origin bar animator for points stacked toward the next
 * step, a preview bar animator, current and next step texts, and a points text. Each bar's fill is
 * passed through the Animator float "Gauge" as the stacked points divided by the requirement
 * returned by GetGearUpgradePointReq(grade, step). Initialize must run first to cache the game
 * data service and GEAR_MAX_UPGRADE. UpdateGagueBar sets the origin bar and the texts, while
 * SetPreviewGaugeBar and SetOffPreviewGaugeBar control the preview.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearUpgradeGaugeBar : MonoBehaviour
{
    [SerializeField]
    private LocalizedText m_kCurrentReinforceText;

    [SerializeField]
    private LocalizedText m_kNextReinforceText;

    [SerializeField]
    private LocalizedText m_kGaugePointText;

    [SerializeField]
    private Animator m_kOriginBarAnimator;

    [SerializeField]
    private Animator m_kPreviewBarAnimator;

    Meta.GameDataService s_kGameData;

    int LIMIT_UPGRADE_STEP;

    /// <summary>
    /// Last gauge fraction written by any method; origin and preview updates share it.
    /// </summary>
    float _fValue;
    public void Initialize()
    {
        s_kGameData = Contexts.GameData;
        LIMIT_UPGRADE_STEP = Contexts.GetConstant<int>("GEAR_MAX_UPGRADE");

        // The preview starts hidden with its gauge at 0.
        SetOffPreviewGaugeBar();
    }

    public void SetOffPreviewGaugeBar()
    {
        m_kPreviewBarAnimator.SetFloat("Gauge", 0f);
        m_kPreviewBarAnimator.gameObject.SetActive(false);
    }

    public void SetPreviewGaugeBar(int nGearGrade, int nUpgradeStep, int nUpgradeStackedPoint,int nNextUpgradeStep)
    {
        if (m_kPreviewBarAnimator.gameObject.activeSelf == false)
            m_kPreviewBarAnimator.gameObject.SetActive(true);

        // At the maximum step the current step's requirement is used, because no later step
        // exists.
        if(nUpgradeStep == LIMIT_UPGRADE_STEP)
            nNextUpgradeStep = nUpgradeStep;

        var kPointData = s_kGameData.GetGearUpgradePointReq(nGearGrade, nNextUpgradeStep);

        // Example: 30 stacked points against a requirement of 120 give 0.25. A requirement of 0
        // gives infinity, or NaN for 0/0, because float division does not throw.
        _fValue = nUpgradeStackedPoint / (float)kPointData.point;
        m_kPreviewBarAnimator.SetFloat("Gauge", _fValue);
    }

    public void UpdateGagueBar(int nGearGrade, int nGearUpgradeStep, int nUpgradeStackedPoint, int nNextUpgradeStep)
    {
        // Requirement at the maximum step; only the second branch below uses it.
        var MaxPoint = s_kGameData.GetGearUpgradePointReq(nGearGrade, LIMIT_UPGRADE_STEP);

        // The gear is already at the maximum step: the step texts are hidden, the max label is
        // shown and the bar is full.
        if (nGearUpgradeStep == LIMIT_UPGRADE_STEP && nUpgradeStackedPoint >= 0)
        {

            SetVisibleReinforceStepText(false);

            m_kGaugePointText.SetText("GEAR_INFO_UPGRADE_STEP_MAX");

            _fValue = 1.0f;
            m_kOriginBarAnimator.SetFloat("Gauge", _fValue);


            return;
        }
        else if(nNextUpgradeStep == LIMIT_UPGRADE_STEP && nUpgradeStackedPoint >= MaxPoint.point)
        {
            SetVisibleReinforceStepText(false);

            m_kGaugePointText.SetText("GEAR_INFO_UPGRADE_STEP_MAX");

            return;
        }

        // Normal case: the step numbers, then the "points/needed" text, then the bar fill.
        SetupCurrentNextText(nGearUpgradeStep, nNextUpgradeStep);

        SetupGaugeBarPointText(nGearGrade, nUpgradeStackedPoint, nNextUpgradeStep);

        SetOriginGaugeBar(nGearGrade,nGearUpgradeStep, nUpgradeStackedPoint, nNextUpgradeStep);
    }

    private void SetupCurrentNextText(int nGearUpgradeStep, int nNextUpgradeStep)
    {
        SetVisibleReinforceStepText(true);

        m_kCurrentReinforceText.SetText("GEAR_INFO_UPGRADE_STEP_NUM", nGearUpgradeStep);
        m_kNextReinforceText.SetText("GEAR_INFO_UPGRADE_STEP_NUM", nNextUpgradeStep);
    }

    private void SetupGaugeBarPointText(int nGearGrade, int nUpgradeStatckedPoint, int nNextUpgradeStep)
    {
        // Clamps the step so that a next step past the maximum still finds a requirement row.
        if (nNextUpgradeStep >= LIMIT_UPGRADE_STEP)
        {
            nNextUpgradeStep = LIMIT_UPGRADE_STEP;
        }
            

        GameData.JsonObject.GearUpgradePointReq kPointData = s_kGameData.GetGearUpgradePointReq(nGearGrade, nNextUpgradeStep);

        int nCurrentPoint = nUpgradeStatckedPoint;
        int nNeedPoint = kPointData.point;
        // Example: 30 and 120 give "30/120".
        string strPointText = nCurrentPoint + "/" + nNeedPoint;
        
        // Assigns the string directly to the inner Text component rather than going through
        // SetText.
        m_kGaugePointText.text.text = strPointText;
    }

    private void SetOriginGaugeBar(int nGearGrade, int nGearUpgradeStep, int nUpgradeStackedPoint, int nNextUpgradeStep)
    {
        // A gear at or beyond the maximum step shows a full bar.
        if (nGearUpgradeStep >= LIMIT_UPGRADE_STEP)
        {
            _fValue = 1f;
            m_kOriginBarAnimator.SetFloat("Gauge", _fValue);

            return;
        }
        
        GameData.JsonObject.GearUpgradePointReq kPointData = s_kGameData.GetGearUpgradePointReq(nGearGrade, nNextUpgradeStep);

        _fValue = nUpgradeStackedPoint / (float)kPointData.point;
        m_kOriginBarAnimator.SetFloat("Gauge", _fValue);
    }

    private void SetVisibleReinforceStepText(bool bIsVisible)
    {
        m_kCurrentReinforceText.gameObject.SetActive(bIsVisible);
        m_kNextReinforceText.gameObject.SetActive(bIsVisible);
    }

    private void OnDestroy()
    {
        m_kCurrentReinforceText = null;
        m_kNextReinforceText = null;
        m_kGaugePointText = null;

        s_kGameData = null;
    }

    /// <summary>
    /// Reapplies the stored fraction to both animators each time the object is enabled.
    /// </summary>
    private void OnEnable()
    {
        m_kOriginBarAnimator.SetFloat("Gauge", _fValue);
        m_kPreviewBarAnimator.SetFloat("Gauge", _fValue);
    }
}
