/*
 * Two rows of rarity stars for a gear reinforcement level: stars for the current level and preview
 * stars for the next level, with an arrow between them. Initialize must run first. It initializes
 * each star, sets the current stars to empty and hides the next stars, and reads the
 * GEAR_MAX_UPGRADE constant. Both lists are indexed together, so m_listNextLevelIcons needs at
 * least as many entries as m_listCurrentLevelIcons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GearReinforceLevelRow : MonoBehaviour
{
    [SerializeField]
    private List<UIRarityStar> m_listCurrentLevelIcons;

    [SerializeField]
    private List<UIRarityStar> m_listNextLevelIcons;

    [SerializeField]
    private GameObject m_kArrowObject;

    /// <summary>
    /// Maximum upgrade step from the game constants. It stays 0 until Initialize runs, and while it
    /// is 0 SetOriginLevelInfo fills no star.
    /// </summary>
    int LIMIT_UPGRADE_STEP;

    public void Initialize()
    {

        for (int i = 0; i < m_listCurrentLevelIcons.Count; i++)
        {
            m_listCurrentLevelIcons[i].Initialize();
            m_listNextLevelIcons[i].Initialize();

            m_listCurrentLevelIcons[i].SetState(ERarityStarState.EMPTY);
            m_listNextLevelIcons[i].SetState(ERarityStarState.INACTIVE);
        }

        LIMIT_UPGRADE_STEP = Contexts.GetConstant<int>("GEAR_MAX_UPGRADE");
    }

    public void SetOriginLevelInfo(int nCurrnetReinforceLevel)
    {
        // Fills stars from index 0 up to level-1, capped at the maximum step. Level 3 with a
        // maximum of 5 fills three stars.
        for (int i = 0; i < nCurrnetReinforceLevel; i ++)
        {
            if (i >= LIMIT_UPGRADE_STEP)
                break;

            m_listCurrentLevelIcons[i].SetState(ERarityStarState.FILLED);

        }

        // Setting the origin level always hides the preview stars and the arrow.
        SetInActivePreviewLevel();
    }

    public void SetPreviewLevelInfo(int nNexRetinforceLevel,ESelectedColdGearState eState)
    {
        // Every next star is reset to empty first, so a lower preview shown after a higher one
        // displays correctly.
        for (int i = 0; i < m_listNextLevelIcons.Count; i++)
        {
            m_listNextLevelIcons[i].SetState(ERarityStarState.EMPTY);            
        }

        // In the max-step preview state one extra star is filled, so a next level of 4 shows five
        // stars.
        if (eState == ESelectedColdGearState.PREVIEW_MAX_UPGRADE_STEP)
            nNexRetinforceLevel += 1;



        for (int i = 0; i < nNexRetinforceLevel; i ++)
        {

            if (nNexRetinforceLevel > 5)
                break;

            m_listNextLevelIcons[i].SetState(ERarityStarState.FILLED);
        }

        // The arrow appears only while a preview is shown.
        m_kArrowObject.SetActive(true);
    }

    public void SetInActivePreviewLevel()
    {
        m_kArrowObject.SetActive(false);
        for (int i = 0; i < m_listNextLevelIcons.Count; i++)
        {
            m_listNextLevelIcons[i].SetState(ERarityStarState.INACTIVE);
        }
    }

    private void OnDestroy()
    {
        m_listCurrentLevelIcons.Clear();
        m_listCurrentLevelIcons = null;

        m_listNextLevelIcons.Clear();
        m_listNextLevelIcons = null;


        m_kArrowObject = null;

    }
}
