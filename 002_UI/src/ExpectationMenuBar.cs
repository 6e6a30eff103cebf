/*
 * Keeps the dungeon menu bar in step with the map. It tracks which EExpectaionType is centred,
 * moves the selected mark and the highlight onto the matching button, and asks
 * ExpectationMapManager to scroll to that dungeon or open it. Buttons are indexed by enum value
 * minus one, matching OnClickDungeonButton's index plus one. Types cycle in enum order: ECLIPSE
 * wraps to DUNGEON, and a step back onto NONE wraps to ECLIPSE. Swipes rotate the list and
 * re-centre the button panel; a button click selects first and enters on a second click.
 */
using DG.Tweening;
using System.Collections.Generic;
using UI;
using UI.WorldMap;
using UnityEngine;

public class ExpectationMenuBar : MonoBehaviour
{
    #region External Class Instance Variables
    [SerializeField]
    private ExpectationMapManager m_kMapManager;
    #endregion

    #region Private Class Members/Methods
    private const int CENTER_INDEX = 1;

    public int _centerIndex;

    //버튼 리스트
    public AutoFocusingGameObjectListPanel ButtonListPanel;
    public List<GameObject> Buttons;
    public GameObject SelectedMark;

    public AssaultDungeonGateManager AssaultDungeonGateManager;
    public ClashDungeonGateManager ClashDungeonGateManager;
    public NewWorldMap NewWorldMap;

    EExpectaionType _dungeonType;
    /// <summary>
    /// Slot 1 is the current type and slots 0 and 2 are its neighbours. Awake fills six entries,
    /// but UpdateMenuBar rewrites only the first three, while the left and right handlers step
    /// every entry.
    /// </summary>
    private List<EExpectaionType> m_listExpectationTypes = new List<EExpectaionType>();

    //스와이프 사운드
    public string swipeSFX_ID;

    /// <summary>
    /// Holds the button highlights that are currently on, so the next selection can switch them
    /// off.
    /// </summary>
    Stack<DungeonBtnHighlight> HighlightObjs = new Stack<DungeonBtnHighlight>();
    #endregion
    #region Public Methods

    void Awake()
    {
        m_listExpectationTypes.Add(EExpectaionType.DUNGEON);
        m_listExpectationTypes.Add(EExpectaionType.ABYSS);
        m_listExpectationTypes.Add(EExpectaionType.ASSAULT);
        m_listExpectationTypes.Add(EExpectaionType.CLASH);
        m_listExpectationTypes.Add(EExpectaionType.NIGHTMARE);
        m_listExpectationTypes.Add(EExpectaionType.ECLIPSE);

        UpdateMenuBar(EExpectaionType.DUNGEON);

        _centerIndex = 0;
        // Awake runs before Start, so the mark sits on the first button before
        // ButtonListPanel.Init centres index 0.
        SelectedMark.transform.SetParent(Buttons[_centerIndex].transform, false);
    }

    void Start()
    {
        ButtonListPanel.Init(_centerIndex);
    }

    public void UpdateMenuBar(EExpectaionType eCurrentType)
    {
        // e.g. UpdateMenuBar(ECLIPSE) puts DUNGEON in slot 2 through the wrap in
        // GetNextExpectationType.
        m_listExpectationTypes[0]
    = GetPrevExpectationType(eCurrentType);
        m_listExpectationTypes[1] = eCurrentType;
        m_listExpectationTypes[2] = GetNextExpectationType(eCurrentType);

        UpdateLandMarkText();
    }

    public void OnClickLeftButton()
    {
        for (int i = 0; i < m_listExpectationTypes.Count; ++i)
        {
            m_listExpectationTypes[i] = GetPrevExpectationType(m_listExpectationTypes[i]);
        }

        UpdateLandMark();
    }

    public void OnClickCenterButton()
    {
        UpdateLandMark();
    }

    public void OnClickRightButton()
    {
        for (int i = 0; i < m_listExpectationTypes.Count; ++i)
        {
            m_listExpectationTypes[i] = GetNextExpectationType(m_listExpectationTypes[i]);
        }

        UpdateLandMark();
    }
    #endregion

    #region Private Methods
    void UpdateLandMark()
    {
        UpdateLandMarkText();

        // Only slot 1, the centred type, drives the map scroll.
        m_kMapManager.MoveToLandMark(m_listExpectationTypes[1]);
    }

    void UpdateLandMarkText()
    {
    }

    EExpectaionType GetPrevExpectationType(EExpectaionType eSource)
    {
        // Steps one value down; landing on NONE wraps to ECLIPSE.
        eSource = (EExpectaionType)((int)eSource - 1);

        if (eSource == EExpectaionType.NONE)
        {
            eSource = EExpectaionType.ECLIPSE;
        }

        return eSource;
    }

    EExpectaionType GetNextExpectationType(EExpectaionType eSource)
    {
        switch (eSource)
        {
            case EExpectaionType.ECLIPSE:
                eSource = EExpectaionType.DUNGEON;
                break;
            default:
                // Every other type steps one value up, so the cycle follows the enum's numeric
                // order.
                eSource = (EExpectaionType)((int)eSource + 1);
                break;
        }

        return eSource;
    }
    public void OnSwipeEvent(SwipeDirection direction)
    {
        switch (direction)
        {
            case SwipeDirection.Left:
                OnClickLeftButton();
                break;
            case SwipeDirection.Right:
                OnClickRightButton();
                break;
        }

        Controllers.AudioController.PlaySFX(swipeSFX_ID);

        // After the rotate, slot 1 holds the centred type, and its value minus one is its button
        // index.
        SelectedMark.transform.SetParent(Buttons[(int)m_listExpectationTypes[1] - 1].transform, false);
        ButtonListPanel.SetCenterGameObjectIndex((int)m_listExpectationTypes[1] - 1);
    }

    //버튼 클릭시expectationEntry에 던전으로 이동하게 하기
    public void OnClickDungeonButton(int index)
    {
        EExpectaionType type = (EExpectaionType)(index + 1);
        // Button index 0 maps to enum value 1. _dungeonType starts at the enum's zero value, so
        // the first click on any button takes the select path. A repeat click on the selected type
        // enters the dungeon only once ButtonListPanel.animationEnd is true; otherwise it does
        // nothing.
        if (_dungeonType != type)
        {
            _dungeonType = type;
            ClickDungeonButton(type);
            NewWorldMap.GetMoveToLandMarkObject(type);
            NewWorldMap.SetHighlight(type);
        }
        else if (_dungeonType == type && ButtonListPanel.animationEnd)
        {
            //던전에 들어가기
            m_kMapManager.OpenExpectaion(type);
        }
    }

    public void ClickDungeonButton(EExpectaionType type, bool pathfinder = false)
    {
        // Recording the type here means a later OnClickDungeonButton on the same button enters the
        // dungeon; pathfinder is only passed on to the panel.
        _dungeonType = type;
        int index = (int)type - 1;

        m_kMapManager.MoveToLandMark(type);
        SelectedMark.transform.SetParent(Buttons[index].transform, false);
        ButtonListPanel.SetCenterGameObjectIndex(index, pathfinder);
        SetHighlight(Buttons[index]);
    }

    private void SetHighlight(GameObject dungeon)
    {
        // Every stacked highlight is turned off before the new one is set, so at most one button
        // shows as selected; a button without DungeonBtnHighlight leaves none on.
        while (0 < HighlightObjs.Count)
        {
            DungeonBtnHighlight GO = HighlightObjs.Pop();
            GO.SetHighlight(false);
        }
        DungeonBtnHighlight highlight = dungeon.GetComponent<DungeonBtnHighlight>();
        if (highlight != null)
        {
            highlight.SetHighlight(true);
            HighlightObjs.Push(highlight);
        }
    }


    #endregion
}
