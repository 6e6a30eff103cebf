/*
 * Plays a gacha opening in three phases, each a GameObject that is toggled on and off: box,
 * card-by-card reveal, and result grid. InitWithAddValuResults stores the results, picks the
 * single or ten-pull layout by count, and turns on the box model for the MarketBoxType. BoxOpened
 * then starts revealing at _valuIdx. While the menu is enabled,
 * INewGachaBoxOpenEvent.CardOpenFinished advances the index or moves on to results, and skipping
 * jumps straight there. The result phase fills up to ten slots, marks units first seen in this
 * opening as new, and staggers their reveal before enabling the close button.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using FF;
using FF.Res;
using FF.Types.Valu;
using GameData.JsonObject;
using Sirenix.OdinInspector;
using UI.UnitCard;
using UnityEngine.SceneManagement;

namespace UI.Market
{
    // 리뉴얼된 주얼가챠 오픈 메뉴의 스크립트
    [System.Obsolete]
    public class NewGachaBoxOpen : T1MenuUI, INewGachaBoxOpenEvent
    {
        // 메뉴 페이즈
        public GameObject phaseBoxOpen;
        /// <summary>
        /// Its activeSelf gates CardOpenFinished and the back button's skip.
        /// </summary>
        public GameObject phaseCardOpen;
        public GameObject phaseResult;

        // 가챠타입 별 상자 모델링
        public GameObject boxTypeUnitA;                 // 유닛 A(보석)
        public GameObject boxTypeUnitB;                 // 유닛 B(생명석)
        public GameObject boxTypeUnitC;                 // 유닛 C(소울컬렉션)
        public GameObject boxTypeMon;                   // 몬스터A(보석)
        public GameObject boxTypeLimitedUnit;           // 몬스터B(유닛한정)
        public GameObject boxTypeLimitedRegion;         // 몬스터C(지역한정)
        
        public Button boxOpenButton;

        // 상자오픈, 카드뽑기 애니메이터
        public Animator boxOpenAnimator;                // 상자 오픈 애니메이터
        public Transform cardOpenTransform;             // 카드 오픈 트랜스폼
        public Animator cardOpenAnimator;               // 카드 오픈 애니메이터
        public AnimationButton skipButton;              // 가챠카드 오픈 스킵 버튼
        
        // 결과페이지
        public GameObject resultOne;                    // 결과 스크롤뷰 노드 단일
        public GameObject resultTen;                    // 결과 스크롤뷰 노드 10회
        public Button resultButton;
        /// <summary>
        /// Each interval is added to the running reveal delay after a card of that grade. Negative
        /// values are clamped to 0.
        /// </summary>
        [Header("// 카드가 보여지는 간격(일반)")]
        [Range(0f,0.25f)] public float resultShowIntervalNormal;
        [Header("// 카드가 보여지는 간격(전설)")]
        [Range(0f, 0.833f)] public float resultShowIntervalLegendary;
        public UIGachaBoxOpenSfxHelper gachaBoxOpenSfxHelper;

        private List<AddValuBase> _addValuResults;          // 뽑기로 인해 획득된 발류 리스트
        private long _legendaryTokenCount;                  // 해당 가챠 타입의 전설토큰 보유 개수
        /// <summary>
        /// True for 10 or more results. Then only the first 10 are shown; otherwise only the first
        /// result is revealed and shown.
        /// </summary>
        private bool _isTen;                                // 10회 단일 가챠 여부를 체크
        private Transform[] _resultTransforms;              // 결과 표시 공간 트랜스폼
        private int _valuIdx;                               // 현재 카드 출력 중인 발류 인덱스
        /// <summary>
        /// Once a unit's card shows New during the reveal, its ID is kept here. Later cards of the
        /// same unit, including ten-pull result cards, then also show New.
        /// </summary>
        private HashSet<string> _newUnitIDs = new HashSet<string>();               // 가챠에서 새로 발견한 유닛의 ID 집합
        private bool _isMailSent;                           // 발류 슬롯이 가득 차서 우편으로 발송되었는가? 

        protected override void Start()
        {
            base.Start();
            // Invoke finds the method by its name string, so renaming EnableBoxOpenButton silently
            // stops the button from becoming interactable.
            Invoke("EnableBoxOpenButton", 0.5f);
        }

        private void OnEnable()
        {
            // Listening is tied to the enabled state, so card-finished events only reach an active
            // menu.
            GameInst.EventManager.StartListening<INewGachaBoxOpenEvent>(gameObject);
        }
        private void OnDisable()
        {
            GameInst.EventManager.StopListening<INewGachaBoxOpenEvent>(gameObject);
        }

        // 외부에서 가챠 결과를 받아, 연출부를 생성
        public void InitWithAddValuResults(List<AddValuBase> addValuResults, GameEnums.MarketBoxType marketBoxType, long legendaryTokenCount)
        {
            _addValuResults = addValuResults;
            _legendaryTokenCount = legendaryTokenCount;
            // For example, 10 results use the ten-pull layout. Any count from 1 to 9 uses the
            // single layout.
            _isTen = _addValuResults.Count >= 10;

            // Exactly one box model is turned on. A type matching no case leaves all models
            // hidden.
            switch (marketBoxType)
            {
                case GameEnums.MarketBoxType.Product_000_RoyalCapsuleGacha_001_modeling:
                case GameEnums.MarketBoxType.Product_000_RoyalCapsuleGacha_002_modeling:
                    boxTypeUnitA.SetActive(true);
                    break;

                case GameEnums.MarketBoxType.Product_000_RoyalCapsuleGacha_003_modeling:
                case GameEnums.MarketBoxType.Product_000_RoyalCapsuleGacha_004_modeling:
                    boxTypeUnitB.SetActive(true);
                    break;

                case GameEnums.MarketBoxType.Product_000_RoyalCapsuleGacha_005_modeling:
                case GameEnums.MarketBoxType.Product_000_RoyalCapsuleGacha_006_modeling:
                    boxTypeUnitC.SetActive(true);
                    break;

                // Ranges of the enum's numeric value pick the model: 201–300 the monster box,
                // 301–400 the limited-unit box, 401–500 the limited-region box.
                case GameEnums.MarketBoxType mb when ((int)mb >= 201 && (int)mb <= 300):
                    boxTypeMon.SetActive(true);
                    break;

                case GameEnums.MarketBoxType mb when ((int)mb >= 301 && (int)mb <= 400):
                    boxTypeLimitedUnit.SetActive(true);
                    break;

                case GameEnums.MarketBoxType mb when ((int)mb >= 401 && (int)mb <= 500):
                    boxTypeLimitedRegion.SetActive(true);
                    break;
            }
        }

        // 뽑기 연출 시작
        public void BoxOpened()
        {
            phaseBoxOpen.SetActive(false);
            phaseCardOpen.SetActive(true);

            StartOpenCard();
        }

        // 카드 오픈후 카드뒷면 보이기
        private void StartOpenCard()
        {
            // _valuIdx starts at 0 and only CardOpenFinished advances it, so this reads the card
            // being revealed now.
            ValuObj valuObj = _addValuResults[_valuIdx].valuObj;
            
            // 애니메이션 트리거 결정
            bool legendaryCard = IsValuObjForLegendEffect(valuObj);

            // 카드 보여주기
            switch (_addValuResults[_valuIdx])
            {
                case AddValuResult typeA:
                    UIBattle.Instance.AddValuCardToTransformFromGacha(cardOpenTransform, new List<AddValuResult>(){ typeA });
                    break;

                default:
                    UIBattle.Instance.AddValuCardToTransformFromGacha(cardOpenTransform, new List<AddValuResultByGacha>(){ _addValuResults[_valuIdx] as AddValuResultByGacha });
                    break;
            }
            
            // Category가 유닛인 경우 처리
            if (valuObj.Category == Category.UNT)  
            {
                // The first enabled UnitCard under the reveal transform is treated as the card
                // just added. Its New state is recorded, or restored if the ID was seen earlier in
                // this opening.
                var unitCard = cardOpenTransform.GetComponentsInChildren<UnitCard.UnitCard>().FirstOrDefault(card => card.enabled);
                var unitID = unitCard.GetUnitData().id_s;
                if (unitCard.NewPanel.activeSelf)
                {
                    _newUnitIDs.Add(unitID);
                }
                if (_newUnitIDs.Contains(unitID))
                {
                    unitCard.NewPanel.SetActive(true);
                }
            }

            // grade_1 plays the legendary reveal and grade_0 the normal one.
            cardOpenAnimator.SetTrigger(legendaryCard ? "grade_1" : "grade_0");
        }

        // 카드 뽑기 스킵
        public void SkipOpeningCard()
        {
            ProceedToResult();
        }

        // 결과 페이지로 이동하는 함수
        private void ProceedToResult()
        {
            gachaBoxOpenSfxHelper.PlayResultSfx();
            phaseCardOpen.SetActive(false);
            phaseResult.SetActive(true);

            resultOne.SetActive(!_isTen);
            resultTen.SetActive(_isTen);

            _resultTransforms = _isTen
                ? resultTen.GetComponentsInChildren<NewGachaBoxResultTransform>(true)
                    .Select(tf => tf.transform).ToArray()    
                : resultOne.GetComponentsInChildren<NewGachaBoxResultTransform>(true)
                    .Select(tf => tf.transform).ToArray();

            // Results fill slots in child order. Only the first 1 or 10 results are displayed.
            int isTenCardsRangeMax = _isTen ? 10 : 1;
            for (int i = 0; i < isTenCardsRangeMax; i++)
            {
                Transform resultTransform = _resultTransforms[i];
                switch (_addValuResults[i])
                {
                    case AddValuResult typeA:
                        UIBattle.Instance.AddValuCardToTransformFromGacha(resultTransform, new List<AddValuResult>(){ typeA });
                        break;

                    default:
                        UIBattle.Instance.AddValuCardToTransformFromGacha(resultTransform, new List<AddValuResultByGacha>(){ _addValuResults[i] as AddValuResultByGacha });
                        break;
                }
            }
            
            if (_isTen)
            {
                // Only the ten-pull grid reapplies New marks from _newUnitIDs.
                foreach (var unitCard in resultTen.GetComponentsInChildren<UnitCard.UnitCard>())
                {
                    var unitID = unitCard.GetUnitData().id_s;
                    if (_newUnitIDs.Contains(unitID))
                    {
                        unitCard.NewPanel.SetActive(true);
                    }
                }
            }

            Invoke("StartResultCardEffect", 0.15f);
        }

        // 전설 태그가 붙은 유닛획득, 전설이펙트 보여줄 전설카드? -> 유닛이고 전설 이펙트가 필요한가? 
        public static bool IsValuObjForLegendEffect(ValuObj valuObj)
        {
            Category valueCategory = valuObj.Category;
            if (valueCategory == Category.UNT)
            {
                var gradeName = Contexts.GameData.GetUnit(valuObj.UNT.unitID).GradeName;
                // A unit with a GradeName value of at least 80 gets the legendary effect. Every
                // non-unit category returns false.
                if ((int)gradeName >= 80)
                {
                    return true;
                }
            }

            return false;
        }

        // 결과 카드들이 보여지기 시작하는 함수
        private void StartResultCardEffect()
        {
            int isTenCardsRangeMax = _isTen ? 10 : 1;
            float delay = 0f;
            // Example with normal 0.1 and legendary 0.5: cards N, L, N start at 0, 0.1 and 0.6.
            // The delay ends at 0.7, so the button enables at 1.2 s.
            for (int i = 0; i < isTenCardsRangeMax; i++)
            {
                var legendaryEffect = IsValuObjForLegendEffect(_addValuResults[i].valuObj);
                StartCoroutine(ShowResultCard(_resultTransforms[i], legendaryEffect, delay));
	            float showInterval = legendaryEffect ? resultShowIntervalLegendary : resultShowIntervalNormal;
                if (showInterval < 0f) 
                { 
                    showInterval = 0f; 
                }
                delay += showInterval;
            }
            Invoke("EnableResultButton", delay + 0.5f);
        }

        // 결과 카드를 하나 활성화하고 적절한 효과를 거는 코루틴 함수
        private IEnumerator ShowResultCard(Transform resultTransform, bool showLegendEffect, float delay)
        {
            // Real-time waiting keeps the stagger independent of Time.timeScale. Each slot's
            // parent is then activated and its Animator gets the grade trigger.
            yield return new WaitForSecondsRealtime(delay);
            resultTransform.parent.gameObject.SetActive(true);
            resultTransform.parent.GetComponent<Animator>().SetTrigger(showLegendEffect ? "grade_1" : "grade_0");
        }

        private void EnableBoxOpenButton()
        {
            boxOpenButton.interactable = true;
        }

        private void EnableResultButton()
        {
            resultButton.interactable = true;
        }

        // 뽑기 상자 화면을 탭할 경우 상자부터 오픈
        public void OnBoxOpenButtonClicked()
        {
            // Tapping only fires the box animator's Skip trigger. The phase switch is left to
            // BoxOpened.
            boxOpenAnimator.SetTrigger("Skip");
        }

        // 결과페이지 하단 버튼(close) 클릭시
        public void OnResultButtonClicked()
        {
            if (_isMailSent)   // 발류 슬롯이 풀이라서 우편으로 발송된 경우
            {
                UIOpener.OpenToastMessage("SLOT_LIMIT_MAIL_SENT");
            }

            gachaBoxOpenSfxHelper.PlayCloseGachaResultMenuSfx();
            Close();
        }

        public override void OnAndroidBackButton()
        {
            // Back skips to results during the reveal, and closes the menu only once the result
            // button is interactable. In the box phase it does nothing.
            if (phaseCardOpen.activeSelf)
            {
                SkipOpeningCard();
            }
            else if (phaseResult.activeSelf && resultButton.interactable)
            {
                OnResultButtonClicked();
            }
        }

        void INewGachaBoxOpenEvent.CardOpenFinished()
        {
            // Ignores notifications that arrive after the reveal phase has ended, for example
            // after a skip.
            if (!phaseCardOpen.activeSelf) { return; }

            // The last index is 9 for a ten-pull and 0 for a single pull. Reaching it moves on to
            // results instead of revealing another card.
            if (_valuIdx == (_isTen ? 9 : 0))
            {
                ProceedToResult();
                return;
            }

            _valuIdx++;
            StartOpenCard();
        }
    }
}
