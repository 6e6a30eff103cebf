using UnityEngine;

namespace UI.CollectBook
{
    /// <summary>
    /// 해당 클래스는 컬렉션 도감(UICollectBookSynopsis.cs) 상단의 줄거리 영역(UICollectBookSynopsis.cs의 m_kSynopsysButton)을 클릭했을 때
    /// 나올 자세한 줄거리 팝업 영역 클래스
    /// </summary>
    public class UICollectBookSynopsisPopup : T2MenuUI
    {
        /// <summary>시놉시스 내용에 대한 텍스트 및 텍스트 ID를 표시하는 영역</summary>
        [SerializeField] private LocalizedText m_kSysnosisText;

        /// <summary>팝업창을 닫는 버튼</summary>
        [SerializeField] private AnimationButton m_kCloseButton;

        /// <summary>
        /// Each Initialize call adds another close listener; one call per opened popup keeps a
        /// single handler.
        /// </summary>
        public void Initialize(string strTextID)
        {
            BindButtonListener();
            SetSysnopsisText(strTextID);
        }

        /// <summary>
        /// 줄거리 텍스트 설정
        /// </summary>
        /// <param name="strTextID"></param>
        private void SetSysnopsisText(string strTextID)
        {
            m_kSysnosisText.SetText(strTextID);
        }

        private void BindButtonListener()
        {
            m_kCloseButton.OnClick.AddListener(OnClickCloseButton);
        }

        private void OnClickCloseButton()
        {
            Close();
        }

        public override void OnAndroidBackButton()
        {
            OnClickCloseButton();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            
            m_kSysnosisText = null;

            // Listeners are removed before the reference is dropped, so no handler points at the
            // destroyed popup.
            m_kCloseButton.OnClick.RemoveAllListeners();
            m_kCloseButton = null;
        }
        
    }
}
