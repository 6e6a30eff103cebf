using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;


namespace ui
{
    /// <summary>
    /// Slides the toggle content on selection and dims the toggle while its content is locked.
    /// Unlock state is checked again on hero growth and dungeon zone changes.
    /// </summary>
    [RequireComponent(typeof(Toggle))]
    public class BottomMenuToggle : MonoBehaviour, IWorldHeroGrowthAnyUILevelListener, IWorldMainDungeonAnyZoneListener, IPointerDownHandler
    {
        // Bottom Menu Toggle 전용 스크립트

        private Toggle _toggle;
        private GameObject _content;      // 토글 On 이미지와 Off 이미지를 포함하는 개체
        private Vector3 _contentPosition;   // _content 개체의 원본 위치 백업
        private GameObject _dimmedIcon;
        private UIContentsUnlockHelper _unlockHelper;

        public UnlockContentsType UnlockContentType;
        /// <summary>
        /// Because the offset is negated when applied, the default -16 moves the content up by 16
        /// when the toggle is on.
        /// </summary>
        public float ContentDisplacementValue = -16.0f;     // 토글 On 되었을 때의 _content 개체가 움직일 거리
        public float ContentMoveAnimationTime = 0.3f;        // _content 애니메이션이 몇초 동안 Moving 할지
        public float AlphaTransitionTime = 0.3f;

        // Use this for initialization
        void Start()
        {
            // get components
            this._toggle = GetComponent<Toggle>();
            this._toggle.onValueChanged.AddListener(OnValueChangedListener);

            // The "Content" and "Dimmed" children must exist, or the lines that follow throw.
            this._content = this.gameObject.FindDeepChild("Content");
            this._contentPosition = this._content.transform.localPosition;

            this._dimmedIcon = this.gameObject.FindDeepChild("Dimmed");

            this._unlockHelper = UIContentsUnlockHelper.Instance;

            // set toggle content position
            float offset = this._contentPosition.y + (this._toggle.isOn ? -ContentDisplacementValue : 0.0f);
            // The start position is set without a tween, so the first frame shows no animation.
            this._content.transform.localPosition = new Vector3(this._contentPosition.x, offset, this._contentPosition.z);

            // These listeners are never removed in the shown code.
            Contexts.World.worldListenerUIEntity.AddWorldHeroGrowthAnyUILevelListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldMainDungeonAnyZoneListener(this);

            UpdateToggle();
        }

        public void OnValueChangedListener(bool value)
        {
            ProcessToggleAnim(value);
        }

        public void ProcessToggleAnim(bool value)
        {
            // 각 Toggle 컨텐츠를 일정 높이만큼 움직이게 한다.
            float moveAmount = _contentPosition.y + (value ? -ContentDisplacementValue : 0.0f);
            // Snapping keeps the content on whole pixels. Each new tween starts from wherever the
            // content is now, so toggling quickly retargets the move rather than jumping.
            _content.transform.DOLocalMoveY(moveAmount, ContentMoveAnimationTime, true).SetEase(Ease.OutBack).SetAutoKill(true);
        }

        public void OnWorldHeroGrowthAnyUILevel(WorldEntity entity, int value)
        {
            UpdateToggle();
        }

        public void OnWorldMainDungeonAnyZone(WorldEntity entity, int zone)
        {
            UpdateToggle();
        }

        private void UpdateToggle()
        {
            bool unlock = _unlockHelper.IsUnlockedContent(UnlockContentType);
            // A locked toggle cannot be clicked, and its content is hidden behind the dimmed icon.
            _toggle.interactable = unlock;
            _dimmedIcon.SetActive(!unlock);
            _content.SetActive(unlock);
        }

        /// <summary>
        /// 토글이 딤드 상태일 때 버튼을 터치하면 사용할 수 있는 조건 UI를 보여준다.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            // Called on every press, unlocked or not; the helper decides whether a toast is shown.
            _unlockHelper.TryShowToastMessageByLockContent(UnlockContentType);
        }
    }
}
