/*
 * Shows one of six chest images according to the stacked idle battle time. Initialize sets the six
 * step thresholds and draws once, and UpdateChestBoxView maps a time to a step, swapping the
 * active image only when the step changes.
 */
using System.Collections.Generic;
using UnityEngine;




public class UIProgressMapChestBox : MonoBehaviour
{
    [SerializeField]
    public List<GameObject> m_listBoxFulledSteps;


    private const int MAX_FULLED_STEP_COUNT = 6;


    private List<double> m_listTimeLines = new List<double>();
    /// <summary>
    /// Starts at -1 so that the first UpdateChestBoxView always applies its step.
    /// </summary>
    private int m_nCurrentStep = -1;


    public int CurrentStep
    {
        get { return m_nCurrentStep; }
    }


    public void Initialize(double dIdleBattleStackedTime)
    {
        // Must run before UpdateChestBoxView, because the list starts empty and the threshold
        // lookup indexes into it.
        m_listTimeLines = new List<double>()
        {
            0, 300, 1800, 3600, 10800, 21600
        };

        UpdateChestBoxView(dIdleBattleStackedTime);
    }


    public void UpdateChestBoxView(double dIdleBattleStackedTime)
    {
        int nCurrentStep = 0;
        // The step is the last threshold not above the time, capped at 5. A time of 2000 lies in
        // [1800, 3600) and gives step 2, anything from 21600 up gives 5, and a negative time gives
        // 0.
        for (int idx = 0; idx < MAX_FULLED_STEP_COUNT; ++idx)
        {
            if (idx + 1 == MAX_FULLED_STEP_COUNT)
            {
                nCurrentStep = idx;
                break;
            }
            else if (dIdleBattleStackedTime < m_listTimeLines[idx + 1])
            {
                nCurrentStep = idx;
                break;
            }
        }

        if (nCurrentStep != m_nCurrentStep)
        {
            for (int idx = 0; idx < m_listBoxFulledSteps.Count; ++idx)
            {
                m_listBoxFulledSteps[idx].SetActive(false);
            }
            // m_listBoxFulledSteps needs at least six entries so that every step has an image.
            m_listBoxFulledSteps[nCurrentStep].SetActive(true);
            m_nCurrentStep = nCurrentStep;
        }
    }


    private void OnDestroy()
    {
        m_listTimeLines.Clear();
        m_listTimeLines = null;

        m_listBoxFulledSteps.Clear();
        m_listBoxFulledSteps = null;
    }

}
