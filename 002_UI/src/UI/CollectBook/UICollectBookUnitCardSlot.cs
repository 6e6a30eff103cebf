using UnityEngine;
using UI.Badge;
using System.Collections.Generic;
using System.Linq;
using GameData.JsonObject;

namespace UI.CollectBook
{
    using Unit = GameData.JsonObject.Unit;

    /// <summary>
    /// 컬렉션 도감 슬롯 클래스
    /// </summary>
    public class UICollectBookUnitCardSlot : MonoBehaviour
    {
        /// <summary>유닛 카드가 배치될 슬롯</summary>
        [SerializeField] private RectTransform m_kCardSlotTransform;

        /// <summary>
        /// Shown when any unit of this card's family is owned but has not had its open reward
        /// claimed.
        /// </summary>
        [SerializeField] private BadgeDot m_kBadge;

        /// <summary>이 슬롯에 배치된 유닛 카드</summary>
        private UICollectBookUnitCard m_kUnitCard;

        /// <summary>유닛 카드가 몇번째 슬롯에 배치되어 있는지 나타내는 변수</summary>
        private int m_nSlotIndex;

        public int SlotIndex
        {
            get { return m_nSlotIndex; }
        }

        public RectTransform SlotRectTransform
        {
            get { return m_kCardSlotTransform; }
        }

        public Vector2 SlotPivot
        {
            get { return m_kCardSlotTransform.pivot; }
        }

        private void Awake()
        {
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// 슬롯에 카드를 배치하는 메소드
        /// </summary>
        /// <param name="kUnitCard">배치할 유닛 카드</param>
        public void SetUnitCard(UICollectBookUnitCard kUnitCard)
        {
            m_kUnitCard = kUnitCard;
            m_kUnitCard.transform.SetParent(m_kCardSlotTransform);
            // First sibling so later children of the slot, such as the badge, draw on top of the
            // card.
            m_kUnitCard.transform.SetAsFirstSibling();

            m_kUnitCard.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// 슬롯에 배치된 카드를 반환하는 메소드
        /// </summary>
        public UICollectBookUnitCard GetUnitCard()
        {
            return m_kUnitCard;
        }

        /// <summary>
        /// 유닛 카드가 배치될 슬롯의 크기를 조정하는 메서드
        /// </summary>
        /// <param name="value">설정할 배율 값</param>
        public void SetSlotScale(float value)
        {
            m_kCardSlotTransform.localScale = new Vector3(value, value, value);
        }

        /// <summary>
        /// 유닛 카드가 배치될 슬롯의 인덱스를 조정하는 메서드
        /// </summary>
        /// <param name="nIndex">설정할 숫자 값</param>
        public void SetSlotIndex(int nIndex)
        {
            m_nSlotIndex = nIndex;
        }

        /// <summary>
        /// 로컬 포지션을 기준으로 카드를 배치하는 메서드
        /// </summary>
        /// <param name="vecLocalPosition">배치할 위치</param>
        public void SetLocalPosition(Vector3 vecLocalPosition)
        {
            transform.localPosition = vecLocalPosition;
        }
        
        /// <summary>
        /// 세이브 데이터 기반으로 get 획득 보상 받지 않은 유닛 있을 경우 뱃지 설정
        /// </summary>
        public void SetBadge()
        {
            List<UnitTree> listUnitTrees = Contexts.GameData.GetList<UnitTree>();
            HashSet<string> hsetOldOpenReward = Contexts.World.worldColBookUnitOpenReward.UnitIDs;

            UnitTree kCardSlotUnitTreeInfo = m_kUnitCard.UnitTreeInfo;
            string strUnitTreeFamily = kCardSlotUnitTreeInfo.family;

            // All tree entries of the same family are checked, so one badge covers the whole
            // family rather than the single card.
            listUnitTrees = listUnitTrees.Where((UnitTree kInfo) => kInfo.family == strUnitTreeFamily).ToList();

            bool showBadge = false;
            UnitTree kUnitTreeInfo = null;
            Unit kUnitInfo = null;
            int nUnitTreeLength = listUnitTrees.Count;

            for (int i = 0; i < nUnitTreeLength; i++)
            {
                kUnitTreeInfo = listUnitTrees[i];
                kUnitInfo = Contexts.GameData.GetUnit(kUnitTreeInfo.unitID);

                // 획득한 유닛이면서 && 유닛 오픈 보상을 아직 받지 않았다면 뱃지 표시
                if (Contexts.World.GetHeroStatsUnitEntity(kUnitInfo.id_s).worldHeroStatsUnitValues.Value.get > 0
                    && (hsetOldOpenReward.Contains(kUnitInfo.id_s) == false))
                {
                    showBadge = true;
                    break;
                }
            }

            m_kBadge.SetManualOn(showBadge);
        }

        private void OnDestroy()
        {
            m_kCardSlotTransform = null;
            m_kUnitCard = null;
        }
    }
}
