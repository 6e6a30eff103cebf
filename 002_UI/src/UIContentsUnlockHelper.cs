/*
 * Lazily created singleton that maps each unlock content kind to an unlock ID string and answers
 * unlock questions against the world context. The constructor fills the map once. The Instance
 * getter re-runs Initialize on every access while a battle UI instance exists, refreshing the
 * world context and battle UI references. Queries either check the unlock flag alone or combine it
 * with whether the matching village building is open, and locked content can raise a toast naming
 * its unlock ID. Adventure and village building kinds are first translated into content kinds by
 * switch tables.
 */
using Entitas;
using GameEnums;
using System;
using System.Collections.Generic;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public sealed class UIContentsUnlockHelper
{
    private static UIContentsUnlockHelper s_Instance;
    public static UIContentsUnlockHelper Instance
    {
        get
        {
            // 최초 생성시에 생성자만 호출
            if (s_Instance == null)
            {
                // Built on first access only, which is the one time the ID map is filled.
                s_Instance = new UIContentsUnlockHelper();
            }

            // Initialize는 null체크후 생성했다면 초기화후 넘기고 
            // 아니라면 이전 로비나 전투로비, 던전의 생성자까지 갔는데 다시 세팅 넘피를 막아준다.
            if (UIBattle.Instance != null)
            {
                // Runs on every access while UIBattle.Instance is non-null, not only the first.
                s_Instance.Initialize();
            }

            // 최초 생성사임 로비나 기타 등등의 초기 생성자에서만 호출될 분기.
            return s_Instance;
        }
    }

    private const string ASSERT_MESSAGE_NOT_CONTAINS_KEY = "Not Contains Key";
    private const string ASSERT_MESSAGE_INSTANCE_NULL = "Instance is null";
    private const string ASSERT_MESSAGE_INVALID_PARAM = "Invalid Parameter";
    private WorldContext m_kWorldContext;
    /// <summary>
    /// Keyed by the enum's integer value. NONE is never added, so looking it up throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<int, string> m_dicUnlockIDs = new Dictionary<int, string>();
    private UIBattle m_kUIBattle;

    private UIContentsUnlockHelper()
    {
        var unlockID = string.Empty;
        // Enum.GetValues yields each declared value, so two names sharing one value would make Add
        // throw on the duplicate key.
        foreach (UnlockContentsType enumValue in Enum.GetValues(typeof(UnlockContentsType)))
        {
            // 0(none) 중요한 예제 none을 넣지 말것.
            if (enumValue == UnlockContentsType.NONE)
            {
                continue;
            }

            // The ID string is whatever EnumExtensions.ToDescription returns for the value.
            unlockID = EnumExtensions.ToDescription(enumValue);
            m_dicUnlockIDs.Add((int)enumValue, unlockID);
        }
    }

    public void Initialize()
    {
        m_kWorldContext = Contexts.World;
        m_kUIBattle = UIBattle.Instance;
    }

    #region ContentType -> UnlockID

    public string GetUnlockContentID(UnlockContentsType eUnlockContent)
    {
        // Throws KeyNotFoundException for NONE or for any value missing from the map.
        return m_dicUnlockIDs[(int)eUnlockContent];
    }

    #endregion ContentType -> UnlockID

    #region Check Unlock

    /// <summary>
    /// 컨텐츠가 언락되었는지 판단 검색
    /// </summary>
    /// <param name="eUnlockContent"></param>
    /// <returns>컨텐츠 언락함?/</returns>
    public bool IsUnlockedContent(UnlockContentsType eUnlockContent)
    {
        var unlockID = GetUnlockContentID(eUnlockContent);
        return IsUnlockedContent(unlockID);
    }

    public bool IsUnlockedContent(string strUnlockID)
    {
        // Checks the unlock flag only; whether the building is open is checked in
        // IsOpenalbeContent.
        return m_kWorldContext.IsUnlocked(strUnlockID);
    }

    public bool TryShowToastMessageByLockContent(UnlockContentsType eUnlockContent)
    {
        var strUnlockID = GetUnlockContentID(eUnlockContent);
        // Returns the unlock state and shows the toast only when the content is locked.
        var isUnlock = m_kWorldContext.IsUnlocked(strUnlockID);

        if (isUnlock == false)
        {
            ShowRequireUnlockToastMessage(strUnlockID, isUnlock);
        }

        return isUnlock;
    }

    public void ShowRequireUnlockToastMessageByVillageType(VillageBuildings eVillageType)
    {
        // Building kinds without a case map to NONE, which then fails the lookup below.
        var contentType = GetVillageTypeUnlockContentID(eVillageType);
        var strUnlockID = GetUnlockContentID(contentType);

        ShowRequireUnlockToastMessage(strUnlockID, false);
    }

    #endregion Check Unlock

    #region Check Adventure OpenAble 모험의 입장 체크

    /// <summary>
    /// 조건만 봄으로 유닛 뽑기 중이라난 체크 쪽은 별도로 처리해야해서 분리
    /// </summary>
    public EUnlockOpenableState IsOpenalbeAdventure(EAdventureType eAdventureType)
    {
        var contentType = GetAdventureTypeUnlockContentID(eAdventureType);
        return IsOpenalbeContent(contentType);
    }

    /// <summary>
    /// 조건만 봄으로 유닛 뽑기 중이라난 체크 쪽은 별도로 처리해야해서 분리
    /// </summary>
    public EUnlockOpenableState IsOpenalbeContent(UnlockContentsType eUnlockContent)
    {
        EUnlockOpenableState eOpenable = EUnlockOpenableState.Invalid;

        bool isUnlock = IsUnlockedContent(eUnlockContent);
        var strUnlockID = m_dicUnlockIDs[(int)eUnlockContent];
        // The same unlock ID also serves as the village building key.
        var isOpenBuilding = m_kWorldContext.IsVillageBuildingOpen(strUnlockID);

        // Unlocked with the building open gives Openable, unlocked with the building closed gives
        // NotOpen, and locked gives Invalid whatever the building's state.
        if (isUnlock == true && isOpenBuilding != false)
        {
            eOpenable = EUnlockOpenableState.Openable;
        }
        else if (isUnlock == true && isOpenBuilding == false)
        {
            eOpenable = EUnlockOpenableState.NotOpen;
        }
        else
        {
            eOpenable = EUnlockOpenableState.Invalid;
        }

        return eOpenable;
    }

    /// <summary>
    /// 모험 입장 요청 입력 엔티티를 생성한다.
    /// </summary>
    public void AddInputOpenAdventure(EAdventureType eAdventureType)
    {
        // Requests the opening through an input-context entity that carries the unlock ID, instead
        // of opening the building directly.
        var inputEntity = Contexts.Input.CreateEntity();
        var contentType = GetAdventureTypeUnlockContentID(eAdventureType);
        var unlockID = m_dicUnlockIDs[(int)contentType];

        inputEntity.AddFFInputOpenVillageBuilding(unlockID);
    }

    #endregion Check Adventure OpenAble 모험의 입장 체크

    /// <summary>
    /// 언락 안됬을 시 toast 띄우도록함.
    /// </summary>
    /// <param name="strID">unlock id</param>
    /// <param name="bIsUnlocked">언락 되었는지 체크 true일시 이미 언락된거라서 toast안샌다.</param>
    private void ShowRequireUnlockToastMessage(string strID, bool bIsUnlocked)
    {
        if (bIsUnlocked == true)
        {
            return;
        }

        FF.UIOpener.OpenRequireUnlockToastMessage(strID);
    }

    public void ShowRequireUnlockToastMessageByAdventureType(EAdventureType eAdventureType)
    {
        var contentType = GetAdventureTypeUnlockContentID(eAdventureType);
        // Shows the toast without checking the unlock state.
        FF.UIOpener.OpenRequireUnlockToastMessage(m_dicUnlockIDs[(int)contentType]);
    }

    /// <summary>
    /// 마을 건물 타입을 넣으면 잠금건을 획득해서 리턴 해준다.
    /// </summary>
    private UnlockContentsType GetVillageTypeUnlockContentID(VillageBuildings eVillageType)
    {
        // Stays NONE for any building kind without a case.
        var contentType = UnlockContentsType.NONE;
        switch (eVillageType)
        {
            case VillageBuildings.market:
                contentType = UnlockContentsType.VILLAGE_UI_MARKET_OPEN;
                break;

            case VillageBuildings.village_library:
                contentType = UnlockContentsType.VILLAGE_UI_LIBRARY_OPEN;
                break;

            case VillageBuildings.hall:
                contentType = UnlockContentsType.VILLAGE_UI_TEMPLE_OPEN;
                break;

            case VillageBuildings.station:
                contentType = UnlockContentsType.VILLAGE_UI_STATION_OPEN;
                break;

            case VillageBuildings.concert:
                contentType = UnlockContentsType.VILLAGE_UI_GALLERY_OPEN;
                break;

            case VillageBuildings.embassy:
                contentType = UnlockContentsType.VILLAGE_UI_EMBASSY_OPEN;
                break;

            case VillageBuildings.guild:
                contentType = UnlockContentsType.VILLAGE_UI_GUILD_OPEN;
                break;

            case VillageBuildings.office:
                contentType = UnlockContentsType.VILLAGE_UI_OFFICE_OPEN;
                break;
        }

        return contentType;
    }

    private UnlockContentsType GetAdventureTypeUnlockContentID(EAdventureType eAdventureType)
    {
        // Regular, Hard and Abyss map to the three adventure content kinds; any other value stays
        // NONE.
        var contentType = UnlockContentsType.NONE;

        switch (eAdventureType)
        {
            case EAdventureType.Regular:
                contentType = UnlockContentsType.DUNGEON_UI_ADVENTURE_NORMAL;
                break;

            case EAdventureType.Hard:
                contentType = UnlockContentsType.DUNGEON_UI_ADVENTURE_ADVANCED;
                break;

            case EAdventureType.Abyss:
                contentType = UnlockContentsType.DUNGEON_UI_ADVENTURE_ABYSS;
                break;
        }

        return contentType;
    }

    public void Destory()
    {
        // Drops the ID map and the world context, which every lookup and query needs.
        m_dicUnlockIDs.Clear();
        m_dicUnlockIDs = null;
        m_kWorldContext = null;
    }
}
