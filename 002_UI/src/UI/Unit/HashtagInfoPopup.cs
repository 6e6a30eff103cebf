/*
 * Shows a unit's hashtags as a list of HashtagRow entries inside a closable menu. Init() with no
 * unit disables the add-point button, resets the point to 0 and puts every row into its unknown
 * look. Init(unitE) enables the button, shows one row per hashtag in the unit's game data and
 * fills those rows in order. While alive, the popup is registered as a listener for inventory item
 * counts. A pending add-point tween is killed whenever the popup is disabled or destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using GameData;
using GameData.JsonObject;
using Sirenix.OdinInspector;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Animation = Spine.Animation;
using Entitas;
using Meta;

namespace UI.Unit
{
    public class HashtagInfoPopup : T2MenuUI, IWorldInvenAnyItemCountListener
    {
        public AnimationButton CloseButton;
        public AnimationButton AddPointButton;
        public List<HashtagRow> HashtagRows;
        public UnityEvent SetPointEvent;
        private DG.Tweening.Tweener _addPointTweener;
        private WorldEntity _unitE;
        private float _point;
        private float _nextPoint;
        private List<GameData.JsonObject.Hashtag> _activeHashtags;
        public RequireResourcePanel RequireResourcePanel;
        
        public void OnClickCloseButton()
        {
            Close();
        }
        
        protected void Awake()
        {
            // Paired with the removal in OnDestroy, so the registration spans the component's
            // lifetime.
            Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            
            DG.Tweening.Tweener tweener = _addPointTweener;
            if (tweener != null)
                TweenExtensions.Kill(tweener);
            
            Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this);
        }

        private void UpdateAddPointButtonState()
        {
        }

        public void Init()
        {
            AddPointButton.Interactable = false;
            _unitE = null;
            // SetPoint also raises SetPointEvent, so its listeners see the reset to 0.
            SetPoint(0);
            foreach (HashtagRow hashtagRow in HashtagRows)
                hashtagRow.Init();
        }

        public void Init(WorldEntity unitE)
        {
            AddPointButton.Interactable = true;
            _unitE = unitE;
            GameData.JsonObject.Unit worldUnit = unitE.worldGDUnit.GDUnit;
            // Rows past the hashtag count are hidden first. With 5 rows and 3 hashtags, rows 0 to
            // 2 stay active and are filled, while rows 3 and 4 are hidden and keep whatever they
            // showed before.
            SetHashtagRowCount(worldUnit.Hashtags.Count);
            SetActiveHashtags(worldUnit.Hashtags);

            UpdateAddPointButtonState();
        }

        private void SetActiveHashtags(List<GameData.JsonObject.Hashtag> activeHashtags)
        {
            // The list is kept by reference, not copied.
            _activeHashtags = activeHashtags;
            OnSetActiveHashtags();
        }

        public void OnClickAddHashtagButton()
        {
        }

        public void OnOpenReplaceHashtagPopupEvent(int hashtagIndex)
        {
        }

        private void OnHashtagReplacedEvent(int hashtagIndex, GameData.JsonObject.Hashtag hashtag)
        {
            // hashtagIndex must be a valid row index; only that one row is refilled.
            HashtagRows[hashtagIndex].Init(hashtagIndex, hashtag);
        }

        private void OnSetActiveHashtags()
        {
            var count = _activeHashtags.Count;
            // Only rows that have a matching hashtag are filled. If the unit has more hashtags
            // than there are rows, the extra hashtags are not shown.
            for (int i = 0; i < HashtagRows.Count; ++i)
            {
                var row = HashtagRows[i];
                if(i < count)
                    row.Init(i, _activeHashtags[i]);
            }
        }

        private float GetPoint()
        {
            return _point;
        }

        private void SetPoint(float point)
        {
            _point = point;
            // Raised on every call, even when the value does not change.
            this.SetPointEvent.Invoke();
        }

        private void SetHashtagRowCount(int count)
        {
            for (int index = 0; index < this.HashtagRows.Count; ++index)
                this.HashtagRows[index].gameObject.SetActive(index < count);
        }

        public void OnClickAddPointButton()
        {
            
        }
        
        private void OnHashtagPointAddedEvent()
        {
        }

        protected void OnDisable()
        {
            // Nulling the field after Kill keeps OnDestroy from killing the same tween again.
            if (_addPointTweener == null)
                return;
            _addPointTweener.Kill();
            _addPointTweener = null;
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }


        public void OnWorldUnitHashtags(WorldEntity entity, List<GameData.JsonObject.Hashtag> values)
        {
            for (int index = 0; index < this.HashtagRows.Count; ++index)
            {
                var hashtagRow = HashtagRows[index];
                // Rows with no hashtag yet are skipped. Any other row is refilled only when its
                // hashtag id differs from the incoming one, so unchanged rows keep their animation
                // state. values is indexed for each such row, so it needs an entry at each of
                // those indices.
                if (hashtagRow.GetHashtag() != null && !hashtagRow.GetHashtag().id.Equals(values[index].id))
                    this.HashtagRows[index].Init(index, values[index]);
            }
        }
        
        private void PlayAddHashTagAnimtaionSfx()
        {
            Controllers.AudioController.PlaySFX("UI_HASHTAG_GAUGE");
        }

        public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
        {
        }
    }
    
    
    /// <summary>
    /// Serializable so the Inspector can wire it; the int carries the row index of the hashtag to
    /// replace.
    /// </summary>
    [Serializable]
    public class OpenReplaceHashtagPopupEvent : UnityEvent<int>
    {
    }
}
