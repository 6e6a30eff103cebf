/*
 * Base for components that play a click sound for a list of selectable UI components. Awake
 * initialises each component and gives it the UI_TOUCH sound when it has none. It then indexes the
 * component by instance ID and has the subclass hook its event to OnClickUIComponent. A click
 * plays the component's sound only when three things hold: the component is indexed, its content
 * is unlocked or it has no unlock type, and, unless AllowAlwaysSfxPlay is set, it differs from the
 * last component that played. OnDestroy destroys the components and clears all state.
 */
using UISelectableComponent = UI.UISelectableComponent;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Controllers;
using UnityEngine.UI;

public abstract class UIComponentSfxHelper : MonoBehaviour
{
    private const string ASSERT_MESSAGE_NOT_CONTAINS_KEY = "Not Contains Key";
    private const string DEFAULT_BUTTON_SFX_CLIP_ID = "UI_TOUCH";
    /// <summary>
    /// Maps instance ID to component. When two list entries share an ID, the first one is kept.
    /// </summary>
    private Dictionary<int, UISelectableComponent> m_dicUIComponents = new Dictionary<int, UISelectableComponent>();

    [Header("버튼이 눌릴 때 마다 Sfx를 재생할지 여부")]
    public bool AllowAlwaysSfxPlay = false;
    protected const string ASSERT_MESSAGE_DOWN_CAST_FAIL = "Downcast fail";
    protected const int DEFAULT_BUTTON_INDEX = 0;
    /// <summary>
    /// Instance ID of the last component whose sound played. Awake seeds it with element 0, so the
    /// first click on the initially shown component is silent.
    /// </summary>
    protected int m_nPrevClickUIComponentInstanceID;

    [Header("0번 Element에 Default로 띄우는 화면의 버튼을 넣어야 Sfx 연속 재생을 방지할 수 있습니다")]
    public List<UISelectableComponent> UIComponents;

    private UIContentsUnlockHelper s_UnlockHelper;


    protected abstract void SetOnClickListener(UISelectableComponent kUIComponent);

    protected virtual void Awake()
    {
        int nComponentCnt = UIComponents.Count;
        int nComponentID = 0;
        UISelectableComponent kUIComponent = null;

        for (int i = 0; i < nComponentCnt; i++)
        {
            kUIComponent = UIComponents[i];
            kUIComponent.Initialize();
            nComponentID = kUIComponent.InstanceID;

            if (string.IsNullOrEmpty(kUIComponent.ClickSfxID))
            {
                kUIComponent.ClickSfxID = DEFAULT_BUTTON_SFX_CLIP_ID;
            }

            if (!m_dicUIComponents.ContainsKey(nComponentID))
            {
                m_dicUIComponents.Add(nComponentID, kUIComponent);
            }

            SetOnClickListener(UIComponents[i]);
        }

        // Needs at least one component, because element 0 is treated as already clicked.
        m_nPrevClickUIComponentInstanceID = UIComponents[DEFAULT_BUTTON_INDEX].InstanceID;
        s_UnlockHelper = UIContentsUnlockHelper.Instance;
    }

    protected void OnClickUIComponent(int nComponentID)
    {
        if (!m_dicUIComponents.ContainsKey(nComponentID))
        {
            return;
        }

        // Repeat clicks are muted. For example, clicking A, A, B plays a sound for the second
        // component only, since A was seeded as last.
        if (!AllowAlwaysSfxPlay && m_nPrevClickUIComponentInstanceID == nComponentID)
        {
            return;
        }

        if (!IsUnlockedContent(nComponentID))
        {
            return;
        }

        string strSfxID = m_dicUIComponents[nComponentID].ClickSfxID;
        // Updated only when a sound plays, so a click on locked content leaves the previous ID in
        // place.
        m_nPrevClickUIComponentInstanceID = nComponentID;
        PlayClickSfx(strSfxID);
    }

    protected void PlayClickSfx(string strSfxClipID)
    {
        AudioController.PlaySFX(strSfxClipID);
    }

    private bool IsUnlockedContent(int nComponentID)
    {
        // NONE means the component has no unlock requirement. Any other type is checked through
        // the unlock helper fetched in Awake.
        UnlockContentsType eUnlockContentType = m_dicUIComponents[nComponentID].UnlockContentType;
        bool bResult = false;

        if (eUnlockContentType == UnlockContentsType.NONE)
        {
            bResult = true;
        }
        else
        {
            bResult = s_UnlockHelper.IsUnlockedContent(eUnlockContentType);
        }

        return bResult;
    }

    protected virtual void OnDestroy()
    {
        int nCnt = UIComponents.Count;

        for (int i = 0; i < nCnt; i++)
        {
            UIComponents[i].Destory();
            UIComponents[i] = null;
        }
        
        UIComponents.Clear();
        m_dicUIComponents.Clear();
        s_UnlockHelper = null;
        UIComponents = null;
        m_dicUIComponents = null;
        m_nPrevClickUIComponentInstanceID = 0;
    }
}
