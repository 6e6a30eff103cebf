using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI.CollectBook
{
    /// <summary>
    /// 베스트 멤버 상단의 줄거리 영역 클래스
    /// </summary>
    public class UICollectBookSynopsis
    {
        private const string PATH_SYNOPSIS_POPUP = "VillageLibrary/UnitCollectBookSynopsys";
        private const string GAMEOBJECT_NAME_SUMMARY = "Summary";
        private const string GAMEOBJECT_NAME_SYNOPSIS = "Synopsis";

        /// <summary>줄거리 영역의 루트 Transform</summary>
        private Transform m_kRootTransform;

        /// <summary>시놉시스에 적힌 텍스트</summary>
        private LocalizedText m_kSummaryText;

        /// <summary>시놉시스를 표시하는 버튼</summary>
        private AnimationButton m_kSynopsysButton;

        /// <summary>간략화된 시놉시스의 텍스트 ID 저장 변수</summary>
        private string m_strSynopsisTextID = string.Empty;
        private string m_strFamily = string.Empty;

        private Meta.IUnityAssetService s_kAssetService;

        public UICollectBookSynopsis()
        {
        }

        /// <summary>
        /// The root must contain children named "Summary" and "Synopsis"; the synopsis button may
        /// be inactive, since the search includes inactive objects.
        /// </summary>
        public void Initialize(Transform kUnitTreeRootTransform)
        {
            m_kRootTransform = kUnitTreeRootTransform;
            
            s_kAssetService = Contexts.Meta.AssetService;

            FindUIComponent();
            BindButtonListener();
        }

        /// <summary>
        /// 요약 텍스트와 애니메이션 액션 버튼 찾기
        /// </summary>
        private void FindUIComponent()
        {
            m_kSummaryText = m_kRootTransform.FindDeepChild(GAMEOBJECT_NAME_SUMMARY).GetComponent<LocalizedText>();
            m_kSynopsysButton = m_kRootTransform.FindDeepChild(GAMEOBJECT_NAME_SYNOPSIS)
                                                .GetComponentInChildren<AnimationButton>(true);
        }

        /// <summary>
        /// 자신의 컴포넌트에 버튼 등록
        /// </summary>
        private void BindButtonListener()
        {
            m_kSynopsysButton.OnClick.AddListener(OnClickSynopsis);
        }

        /// <summary>
        /// 시놉시스 요약 텍스트 업데이트 메서드
        /// </summary>
        /// <param name="strTextID">텍스트 ID</param>
        private void UpdateSummaryText(string strTextID)
        {
            m_kSummaryText.SetText(strTextID);
        }

        /// <summary>
        /// 디폴트 시놉시스를 표시
        /// </summary>
        public void ShowSummary(string strFamily)
        {
            m_strFamily = strFamily;
            m_strSynopsisTextID = GetSynopsisSummaryTextID(strFamily);

            UpdateSummaryText(m_strSynopsisTextID);
        }

        /// <summary>
        /// 시놉시스 요약 텍스트 ID 획득 메서드
        /// </summary>
        /// <param name="strFamily">해당 시놉시스의 유닛 종족의 이름</param>
        /// <returns>SYNOPSIS_SUMMARY_BELLASTRA</returns>
        private string GetSynopsisSummaryTextID(string strFamily)
        {
            // Built from the object names, e.g. family "BELLASTRA" gives
            // "SYNOPSIS_SUMMARY_BELLASTRA".
            return GAMEOBJECT_NAME_SYNOPSIS.ToUpper() + "_" + GAMEOBJECT_NAME_SUMMARY.ToUpper() + "_" + strFamily;
        }

        /// <summary>
        /// 시놉시스 텍스트 ID 획득 메서드
        /// </summary>
        /// <param name="strFamily">해당 시놉시스의 유닛 종족의 이름</param>
        /// <returns>SYNOPSIS_BELLASTRA</returns>
        private string GetSynopsisTextID(string strFamily)
        {
            // Family "BELLASTRA" gives "SYNOPSIS_BELLASTRA", the key for the full text.
            return $"{GAMEOBJECT_NAME_SYNOPSIS.ToUpper()}_{strFamily}";
        }

        /// <summary>
        /// Uses the family saved by ShowSummary, so ShowSummary must be called before the button is
        /// clicked.
        /// </summary>
        private void OnClickSynopsis()
        {
            UIOpener.OpenMenuUI(PATH_SYNOPSIS_POPUP, delegate (GameObject go)
                                                     {
                                                         go.GetComponent<UICollectBookSynopsisPopup>()
                                                           .Initialize(GetSynopsisTextID(m_strFamily));
                                                     });
        }

        public void Destroy()
        {
            m_kRootTransform = null;
            m_kSummaryText   = null;
            s_kAssetService = null;

            // The button is a scene object that outlives this plain class, so its listener is
            // removed here explicitly.
            m_kSynopsysButton.OnClick.RemoveAllListeners();
            m_kSynopsysButton = null;
        }
    }
}
