/*
 * Monster tab of the collection book. Initialize builds per-toggle lists of monster items from the
 * game data table, finds the toggle buttons and slot grid under the owning object, wires the
 * toggles, then hands the lists and a card-click handler to the grid; the grid step comes last
 * because it needs both the data and the found component. OpenContent shows the default toggle's
 * cards, a toggle turned on switches the list shown, and clicking a card opens a detail popup for
 * that monster. CloseContent resets the toggles without firing their listeners.
 */
using System.Collections.Generic;
using UnityEngine;
using GameData.JsonObject;
using UnityEngine.UI;
using Entitas;
using Utilities;

namespace UI.CollectBook
{
    public class UICollectBookMonster : UICollectBook
    {
        /// <summary>
        /// Path of the popup opened in OnClickItemCard.
        /// </summary>
        private const string PATH_MONSTER_CARD_DETAIL_INFO_POPUP = "VillageLibrary/MonsterCollectBookCardDetail";

        private const ECollectBookMonsterToggleType DEFAULT_TOGGLE_TYPE = ECollectBookMonsterToggleType.COMMON; // 처음 보여질 몬스터 타입

        private UICollectBookMonsterCardSlotGrid m_kSlotGrid;

        /// <summary>
        /// Toggle per toggle type, keyed by the enum's int value and filled by FindUIComponent,
        /// without NONE.
        /// </summary>
        private Dictionary<int , Toggle> m_dicToggles;

        public UICollectBookMonster(ECollectBookType eType) : base(eType)
        {
            m_dicToggles = new Dictionary<int, Toggle>();
        }

        public override void Initialize(GameObject kOwnObject, UICollectBookInfoBridge kInfoBridge)
        {
            Dictionary<int, List<GameData.JsonObject.Item>> dicMonsterTableDatas = null;

            base.Initialize(kOwnObject, kInfoBridge);
            GenerateItemData(out dicMonsterTableDatas);
            FindUIComponent();
            BindOnClickToggleListener();
            m_kSlotGrid.Initialize(ref dicMonsterTableDatas, OnClickItemCard);
        }

        /// <summary>
        /// Every toggle type except NONE gets a list, even an empty one, so later lookups by toggle
        /// key find an entry.
        /// </summary>
        public void GenerateItemData(out Dictionary<int , List<GameData.JsonObject.Item>> dicMonsterTableDatas)
        {
            // 슬롯 2차원 그리드에 들어갈 데이터 입니다.
            // 따라서 그 외에 데이터는 모두 걸러주세요.
            // 전체 아이템중 몬스터 타입만 필터링 합니다.
            List<GameData.JsonObject.Item> listMonsterTableDatas = Contexts.GameData.GameData.GetList<GameData.JsonObject.Item>();

            int nCount = 0;
            int nToggleType = 0;
            GameData.JsonObject.Item kMonsterItem = null;
            dicMonsterTableDatas = new Dictionary<int, List<GameData.JsonObject.Item>>();

            // Keeps only items in the MONSTER category from the full item table.
            listMonsterTableDatas = listMonsterTableDatas.FindAll((GameData.JsonObject.Item kItem) => kItem.Category == GameEnums.ItemCategory.MONSTER);

            nCount = listMonsterTableDatas.Count;
            foreach (ECollectBookMonsterToggleType eType in System.Enum.GetValues(typeof(ECollectBookMonsterToggleType)))
            {
                if (eType == ECollectBookMonsterToggleType.NONE) continue;

                // 몬스터 토글 타입에 따라서 분류합니다.
                dicMonsterTableDatas.Add((int)eType , new List<GameData.JsonObject.Item>());
            }

            for (int nItemDataCount = 0; nItemDataCount < nCount; nItemDataCount++)
            {
                kMonsterItem = listMonsterTableDatas[nItemDataCount];

                // 모든 몬스터를 일반 타입으로 분류합니다.
                nToggleType = (int)ECollectBookMonsterToggleType.COMMON;
                dicMonsterTableDatas[nToggleType].Add(kMonsterItem);
            }
        }

        // 토글과 슬롯용 그리드를 찾습니다.
        private void FindUIComponent()
        {
            Transform kTransform = m_kOwnGameObject.transform;
            string strToggleObjectName = string.Empty;
            Toggle kToggle = null;

            foreach (ECollectBookMonsterToggleType eType in System.Enum.GetValues(typeof(ECollectBookMonsterToggleType)))
            {
                if (eType == ECollectBookMonsterToggleType.NONE) continue;

                // enum 이름으로 발견하기 위합.
                strToggleObjectName = eType.ToGameObjectName();

                // 토글 버튼 할당
                kToggle = kTransform.FindDeepChild(strToggleObjectName).GetComponent<Toggle>();
                // Add throws on a duplicate key, so FindUIComponent can only run once per
                // instance.
                m_dicToggles.Add((int)eType, kToggle);
            }

            // ItemCardSlotGrid 컴포넌트는 이 게임 오브젝트 안에 있다. 하지만 비활성화 되어 있기 때문에 IncludeInactive = true 해서 검색해야한다.
            m_kSlotGrid = kTransform.GetComponentInChildren<UICollectBookMonsterCardSlotGrid>(true);
        }

        // 토글 버튼 핸들러 메서드.
        // 토글 별로 누르면 몬스터 목록 달리보여야 함.
        private void BindOnClickToggleListener()
        {
            // dicToggles 를 enum 으로 순회하는데, enum 에서 NONE 을 처리하니까 필요없고 오히려 회피하려면 귀찮아짐.
            foreach (KeyValuePair<int, Toggle> item in m_dicToggles)
            {
                Toggle kToggle = item.Value;
                // A fresh local per iteration, so each listener captures its own toggle type
                // rather than the last one.
                ECollectBookMonsterToggleType eToggleType = (ECollectBookMonsterToggleType)item.Key;

                UnityEngine.Events.UnityAction<bool> listener = (bool bIsSelected) => OnClickToggle(bIsSelected, eToggleType);
                kToggle.onValueChanged.AddListener(listener);
            }
        }

        private void ShowMonsterCards(ECollectBookMonsterToggleType eToggleType)
        {
            // 슬롯에 몬스터 카드를 보여줌.
            m_kSlotGrid.ShowItemCards((int)eToggleType);
        }

        public void OnClickToggle(bool bIsSelected, ECollectBookMonsterToggleType eToggleType)
        {
            // Calls with false are ignored, so only the toggle being turned on refreshes the grid.
            if (!bIsSelected) return;

            ShowMonsterCards(eToggleType);
        }

        private void OnClickItemCard(MonsterCard kClickedCard)
        {
            // The popup receives the clicked card's monster ID once the popup object has been
            // created.
            FF.UIOpener.OpenMenuUI(PATH_MONSTER_CARD_DETAIL_INFO_POPUP, delegate (GameObject go)
            {
                go.GetComponent<UI.AlchemistHouse.MonsterCardDetailInfo>().Init(kClickedCard.GetMonsterID());
            });
        }

        public override void OpenContent()
        {
            base.OpenContent();

            // The default list is redrawn on every open, whatever toggle was chosen last time.
            ShowMonsterCards(DEFAULT_TOGGLE_TYPE);
        }

        public override void CloseContent()
        {
            base.CloseContent();

            // SetIsOnWithoutNotify moves the toggles back without running OnClickToggle, so
            // closing triggers no redraw; both keys must be present or the indexer throws.
            m_dicToggles[(int)ECollectBookMonsterToggleType.COMMON].SetIsOnWithoutNotify(true);
            m_dicToggles[(int)ECollectBookMonsterToggleType.BOSS].SetIsOnWithoutNotify(false);
        }

        public override void Destroy()
        {
            base.Destroy();

            m_kSlotGrid = null;

            foreach (KeyValuePair<int, Toggle> item in m_dicToggles)
            {
                // Removes the lambdas added in BindOnClickToggleListener along with any other
                // runtime listeners on the toggle.
                item.Value.onValueChanged.RemoveAllListeners();
            }
            m_dicToggles.Clear();
            m_dicToggles = null;
        }
    }
}
