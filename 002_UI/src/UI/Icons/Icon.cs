/*
 * Base component for pooled UI icons. It tracks an initialised flag, owns a thumbnail from the
 * common GameObject cache and optional parts from SPAPool (buff-source mark, covers, region point
 * panel) plus a badge dot, and handles pointer input. Subclasses call Init and then their own
 * setters, which build on SetThumbnail and SetBuffSrc. Pointer handlers drive a pressed scale, a
 * throttled click event and, when enabled, a hold event that fires after a delay and a shared
 * animation. CleanUp must run before the icon is destroyed or pooled; otherwise OnDestroy throws.
 */
using System;
using UI.Asset;
using UI.Badge;
using UI.IconComponent;
using UnityEngine;
using UnityEngine.EventSystems;
using FENVOLIA.Unity;
using Utilities;

namespace UI.Icons
{
    [DisallowMultipleComponent]
    public class Icon : MonoBehaviour
    {
        // Asset bundle of the icon parts (frames, backgrounds, marks) that SPAPool loads.
        protected const string UI_ICON_SPA = "ui_icon";

        private bool _isInitialized;
        public bool IsInitialized
        {
            get { return _isInitialized; }
            protected set
            {
                _isInitialized = value;
            }
        }

        public void AssertInitialized()
        {
        }

        /// <summary>
        /// Set by IconPool.Get and cleared by IconPool's PreReturn. While it is true, destroying
        /// the object makes OnDestroy throw.
        /// </summary>
        public bool ToBeReturnedToPool { get; set; }
        
        /// <summary>
        /// Serialized prefab type name. IconPool reads it through GetIconType and uses it as the
        /// pool key when the icon is returned.
        /// </summary>
        [SerializeField] private string _iconType;

        public GameObject    ThumbnailPanel;
        protected GameObject _thumbnail;

        public GameObject BuffSrcPanel;
        protected ObjectFromSPA _buffSrc;
        /// <summary>
        /// Last requested buff-source name, kept apart from _buffSrc so that repeated calls with
        /// the same name do nothing.
        /// </summary>
        private string          _buffSrcValue;

        public GameObject RearLayer;
        public GameObject FrontLayer;
        protected ObjectFromSPA _selectedMark;
        protected ObjectFromSPA _inactiveMark;
        protected ObjectFromSPA _regionPointObj;
        
        public GameObject BadgePanel;
        protected BadgeDot _badgeDot;

        public GameObject TouchPanel;
        public PointerClickEvent PointerClickEvent;
        protected PointerEventData _lastPointerEventData;
        public HoldEvent HoldEvent;
        /// <summary>
        /// Seconds of unscaled time a press must last before the hold animation starts; a negative
        /// value is treated as 0.
        /// </summary>
        public float HoldEventDelay = 0.2f;
        
        /// <summary>
        /// Seconds after an accepted click during which further clicks are ignored; the value is
        /// added to _blockingThreshold on each click.
        /// </summary>
        [Header("입력 간격을 조절하고 싶은 경우")]
        [Range(0f, 1f)]
        public float BlockThreshold;
        /// <summary>
        /// Remaining block time, counted down in Update. A click is accepted only while this is 0
        /// or below.
        /// </summary>
        private float _blockingThreshold;
         
        [SerializeField] private bool _isHoldEventTriggerEnabled;
        private bool _isHold = false;
        /// <summary>
        /// Countdown for the current press. Once it is 0 or below, the press has turned into a
        /// hold, and OnPointerClick no longer treats it as a click.
        /// </summary>
        private float _remainHoldEventDelay;
        private bool _isPlayingHoldEffectAnimation = false;

        public bool MuteSfx;
        public string ClickSfxID = "UI_COMMON_BUTTON_CLICK";

        protected IconState _iconState;

        public TouchPanel TouchPanelComponent
        {
            get => TouchPanel.GetComponent<TouchPanel>();
        }

        public void SetActiveHoldEventTrigger(bool value)
        {
            // Changing the setting cancels any running hold animation and any pending hold, so no
            // hold fires from a press that began under the old setting.
            _isHoldEventTriggerEnabled = value;

            if (_isPlayingHoldEffectAnimation)
            {
                StopHoldEffectAnimation();
            }

            _isHold = false;
            _remainHoldEventDelay = 0f;
        }

        public string GetIconType()
        {
            return _iconType;
        }
        
        public virtual void Init()
        {
            _isInitialized = true;
        }

        protected void UnsetThumbnail()
        {
            if (!_thumbnail)
                return;
            
            FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Return(_thumbnail);
            _thumbnail = null;
        }
        protected void SetThumbnail(string assetbundleName, string pathFromIconImage)
        {
            // The old thumbnail is always cleared first, so an empty path or a missing
            // ThumbnailPanel leaves the icon with no thumbnail.
            UnsetThumbnail();
            
            if (string.IsNullOrEmpty(pathFromIconImage))
                return;

            if (!ThumbnailPanel)
                return;

            // A cache failure that raises FFException is swallowed, leaving the icon without a
            // thumbnail instead of breaking initialisation.
            try
            {
                _thumbnail = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Get(assetbundleName, pathFromIconImage);

                if(_thumbnail != null)
                    _thumbnail.transform.SetParent(ThumbnailPanel.transform, false);
            }
            catch (FFException)
            {
            }
        }
        
        protected void SetBuffSrc(string buffSrc)
        {
            // Null and empty are treated alike, so clearing an icon that never had a buff source
            // does nothing.
            if (string.IsNullOrEmpty(_buffSrcValue) && string.IsNullOrEmpty(buffSrc))
                return;

            if (_buffSrcValue == buffSrc)
                return;
            
            if (_buffSrc)
            {
                SPAPool.Return(ref _buffSrc);
                _buffSrc = null;
            }

            // The value is recorded before the panel check and the load, so if either one fails, a
            // later call with the same name returns early at the equality test.
            _buffSrcValue = buffSrc;
            if (!string.IsNullOrEmpty(buffSrc))
            {
                if (!BuffSrcPanel)
                    return;

                try
                {
                    _buffSrc = SPAPool.GetUI("ui_icon", "IconComponent/Common/BuffSrc/" + buffSrc, BuffSrcPanel.transform);
                    _buffSrc.gameObject.SetActive(true);
                }
                catch (FFException)
                {
                }
            }
        }

        protected void SetBadge(ViewType viewType, int number = 0)
        {
            // NULL_VAL removes an existing badge. If there is no badge, NULL_VAL matches neither
            // branch and nothing happens.
            if (_badgeDot && viewType == ViewType.NULL_VAL)
            {
                BadgeDotPool.Return(_badgeDot);
                _badgeDot = null;
                return;
            }

            if (_badgeDot == null && viewType != ViewType.NULL_VAL)
            {
                if (!BadgePanel)
                    return;

                try
                {
                    BadgeDot badgeDot = BadgeDotPool.Instance.Get(viewType, BadgePanel.transform);
                    badgeDot.gameObject.SetActive(true);
                    badgeDot.Manual = true;
                    _badgeDot = badgeDot;
                }
                catch (FFException)
                {
                }
            }

            // This runs for both a new and an existing badge, so calling again with another view
            // type or number updates the badge in place.
            if (_badgeDot)
            {
                _badgeDot.SetViewType(viewType);
                _badgeDot.SetManualNum(number);
            }
        }

        /// <summary>
        /// Destroys the object and nulls the caller's variable through ref, so the same reference
        /// cannot be destroyed twice.
        /// </summary>
        public void Destroy(ref GameObject go)
        {
            if (go == null)
                return;

            GameObject.Destroy(go);
            go = null;
        }

        public virtual void CleanUp()
        {
            UnsetThumbnail();
            SetBuffSrc(null);
            SetBadge(ViewType.NULL_VAL);
            SPAPool.Return(ref _inactiveMark);
            SPAPool.Return(ref _selectedMark);
            SPAPool.Return(ref _regionPointObj);
            // Clearing the flag is what lets OnDestroy pass its initialised check.
            IsInitialized = false;
            // Listeners are dropped so that a recycled icon does not call handlers registered by
            // its previous user.
            PointerClickEvent.RemoveAllListeners();
            HoldEvent.RemoveAllListeners();
            var rectTransform = gameObject.GetComponent<RectTransform>();
            // Scale, centred anchors and position are put back to a neutral layout for the next
            // user of the icon.
            rectTransform.localScale = new Vector3(1f, 1f, 1f);
            rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            rectTransform.localPosition = Vector3.zero;
        }

        void OnDestroy()
        {
            // Parts are released before the checks, so they are returned even when the destruction
            // then throws.
            UnsetThumbnail();
            SetBadge(ViewType.NULL_VAL);
            if (ToBeReturnedToPool)
            {
                throw new FFException(string.Format("Icon {0}@{1} is being destroyed. (should be returned to pool)",
                    this, transform.GetPath("/")));
            }
            if (IsInitialized)
            {
                throw new FFException(string.Format("Icon {0}@{1} should be cleaned up before destroyed.", this,
                    gameObject.GetPath("/")));
            }
        }
        
        private void Update()
        {
            // Uses unscaled time, so throttling and hold timing keep running when Time.timeScale
            // is 0.
            if (_blockingThreshold > 0f)
                _blockingThreshold -= Time.unscaledDeltaTime;
            
            if (_isHoldEventTriggerEnabled && _isHold && _remainHoldEventDelay >= 0)
            {
                _remainHoldEventDelay -= Time.unscaledDeltaTime;
                // With HoldEventDelay 0.2 at 60 frames per second, about 12 frames pass before the
                // remaining delay drops to 0 or below and the animation starts.
                if (_remainHoldEventDelay <= 0)
                {
                    PlayHoldEffectAnimation(_lastPointerEventData.position, () =>
                    {
                        // The hold is reported only when a handler invokes this callback, and it
                        // uses the pointer data saved in OnPointerDown.
                        StopHoldEffectAnimation();
                        SetIconState(IconState.Normal);
                        _isHold = false;
                        HoldEvent.Invoke(_lastPointerEventData);
                    });
                }
            }
        }
        private void PlayHoldEffectAnimation(Vector3 position, Action callback)
        {
            _isPlayingHoldEffectAnimation = true;
            // Broadcasts to IHoldEffectAnimationEventHandler receivers through the game's
            // EventManager; this class keeps no reference to the animation itself.
            FF.GameInst.EventManager.TriggerEvent((IHoldEffectAnimationEventHandler h, BaseEventData e) =>
            {
                h.Play(position, callback);
            });
        }

        private void StopHoldEffectAnimation()
        {
            _isPlayingHoldEffectAnimation = false;
            FF.GameInst.EventManager.TriggerEvent((IHoldEffectAnimationEventHandler h, BaseEventData e) =>
            {
                h.Stop();
            });
        }
        
        protected virtual void PlaySfx(string sfxID)
        {
            // MuteSfx or an empty sound ID skips the audio without affecting the click event.
            if (MuteSfx || string.IsNullOrEmpty(sfxID))
                return;
            
            Controllers.AudioController.PlaySFX(sfxID);
        }

        /// <summary>
        /// Shared by pointer up and pointer exit, so dragging off the icon cancels a pending hold
        /// and restores normal scale, just as releasing does.
        /// </summary>
        private void OnPointerUp()
        {
            if (_isHoldEventTriggerEnabled)
            {
                if (_isPlayingHoldEffectAnimation)
                {
                    StopHoldEffectAnimation();
                }

                _isHold = false;
            }

            if (_iconState != IconState.Pressed)
                return;

            SetIconState(IconState.Normal);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            OnPointerUp();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (_isHoldEventTriggerEnabled)
            {
                if (_isPlayingHoldEffectAnimation)
                {
                    StopHoldEffectAnimation();
                }
                
                _isHold = true;
                // A negative delay is clamped to 0, which makes the hold start on the next Update.
                _remainHoldEventDelay = HoldEventDelay < 0 ? 0 : HoldEventDelay;
                _lastPointerEventData = eventData;
            }
            
            SetIconState(IconState.Pressed);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            OnPointerUp();
        }
        
        public void OnPointerClick(PointerEventData eventData)
        {
            if (_isHoldEventTriggerEnabled)
            {
                // A click that arrives while the hold animation plays ends the animation and is
                // consumed, so no click event fires.
                if (_isPlayingHoldEffectAnimation)
                {
                    StopHoldEffectAnimation();
                    _isHold = false;
                    return;
                }
                
                // A delay already at 0 or below means the press counted as a hold, so the click is
                // dropped. With HoldEventDelay 0 and holds enabled, clicks never reach
                // PointerClickEvent.
                if(_remainHoldEventDelay <= 0)
                    return;
            }

            SetIconState(IconState.Normal);
            // With BlockThreshold 0.3, a click sets the block to about 0.3 seconds. Any click
            // before Update counts it down past 0 is ignored, though it still restores normal
            // scale.
            if (_blockingThreshold > 0)
                return;

            PlaySfx(ClickSfxID);
            PointerClickEvent.Invoke(eventData);
            // Using += keeps any small negative remainder: for example, -0.01 plus 0.3 gives 0.29.
            _blockingThreshold += BlockThreshold;
        }

        /// <summary>
        /// Temporarily used to invoke Icon button trigger by Unit Icon button trigger.(e.g. UnitIconGrid.GoToExploreMapForRegion)
        /// </summary>
        public void OnPointerClick()
        {
            // Skips the state, hold and throttle checks, and passes null pointer data to
            // listeners.
            PlaySfx(ClickSfxID);
            PointerClickEvent.Invoke(null);
        }
        
        private void SetIconState(IconState state, bool bForce = false)
        {
            if (_iconState == state && bForce == false)
                return;

            _iconState = state;

            switch (_iconState)
            {
                case IconState.Normal:
                    transform.localScale = Vector3.one;
                    break;
                case IconState.Pressed:
                    transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                    break;
            }
        }

        /// <summary>
        /// Subclasses override this and GetSelectedCoverPath to use their own cover prefabs from
        /// the ui_icon bundle.
        /// </summary>
        protected virtual string GetInactiveCoverPath()
        {
            return "IconComponent/Cover/Inactive/InactiveDefault";
        }

        public virtual void SetActiveInactiveMark(bool value)
        {
            if (!value)
            {
                SPAPool.Return(ref _inactiveMark);
                return;
            }

            // Only one cover is created; later calls with true keep the existing one.
            if (_inactiveMark != null)
                return;

            _inactiveMark = SPAPool.GetUI("ui_icon", GetInactiveCoverPath(), FrontLayer.transform);
            if (_inactiveMark != null)
            {
                _inactiveMark.gameObject.SetActive(true);
                // Placed first under FrontLayer so that it draws behind the layer's other
                // children.
                _inactiveMark.transform.SetAsFirstSibling();
            }
        }

        protected virtual string GetSelectedCoverPath()
        {
            return "IconComponent/Cover/Selected/SelectedDefault";
        }
        public virtual void SetActiveSelectedMark(bool value)
        {
            if (!value)
            {
                SPAPool.Return(ref _selectedMark);
                return;
            }
            if (_selectedMark != null)
                return;

            _selectedMark = SPAPool.GetUI("ui_icon", GetSelectedCoverPath(), FrontLayer.transform);
            if (_selectedMark != null)
            {
                _selectedMark.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 1. RegionPointPanel을 지우려면 value를 false로 설정
        /// 2. RegionPointPanel을 만드려면 value를 true로 설정
        /// </summary>
        /// <param name="value"></param>
        /// <param name="point"></param>
        public virtual void SetActiveRegionPointPanel(bool value, GameEnums.Region region = GameEnums.Region.NULL_VAL, int point = 0)
        {
            if (!value)
            {
                GameObjectPool<BundleAndPath, ObjectFromSPA>.Return(_regionPointObj);
                _regionPointObj = null; // Null 값으로 확실하게 바꿔줌.
                return;
            }

            // An existing panel is kept as it is, so new region or point values are ignored until
            // the panel is removed by passing false.
            if (_regionPointObj != null)
                return;

            _regionPointObj = SPAPool.GetUI("ui_icon", "IconComponent/RegionPointPanel", RearLayer.transform);
            _regionPointObj.gameObject.SetActive(true);
            _regionPointObj.GetComponent<RegionPointPanel>().Init(region, point);
        }
    }
}
