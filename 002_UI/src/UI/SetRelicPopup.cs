/*
 * Lets the player put a stored relic on display in one region and part slot, or take the displayed
 * relic down. Init lists the matching stored relics in sorted order in the icon grid. Clicks go
 * through SetSelectedColdRelicID, which keeps the single selection, the mount button, the
 * before/after slots and an equip animation with its sound in step. Mount and purge both go
 * through SendSlotChange, which calls the server, applies the answer, raises RelicMountedEvent and
 * closes. While the popup is open, background music plays at a tenth of its volume.
 */
using FF;
using FF.Types;
using GameData.JsonObject;
using FENVOLIA.Backend;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.IconGrids;
using UI.SetRelicPopupComponent;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI
{
    public class SetRelicPopup : T2MenuUI
    {
        public RelicSlot OldRelicSlot;
        public GameObject ArrowObject;
        public ColdRelicSlot NewColdRelicSlot;
        public ColdRelicIconGrid ColdRelicIconGrid;

        public ButtonComponents.DarkableButton MountButton;
        public ButtonComponents.DarkableButton PurgeButton;

        public GameObject EmptyAlarmPanel;

        public GameObject BeforeReadyToEquipAnimation;
        public GameObject AfterReadyToEquipAnimation;

        public RelicMountedEvent RelicMountedEvent;

        /// <summary>
        /// Source returned by the audio controller for the last equip sound. Its clip name is
        /// tagged with the sound ID so a later stop can tell whether the source is still playing
        /// that sound.
        /// </summary>
        private AudioSource SetRelicSfxAudioSource = null;
        /// <summary>
        /// Coroutine that waits for the equip sound to end. It is stopped together with the sound.
        /// </summary>
        private Coroutine sfxEndListenerCoroutine = null;

        /// <summary>
        /// The slot this popup edits. Both region and part are set in Init and passed back through
        /// RelicMountedEvent.
        /// </summary>
        private GameEnums.Region _region;
        private GameEnums.RelicPart _part;
        /// <summary>
        /// Empty means nothing is picked. Picking the same ID again clears it.
        /// </summary>
        private string _selectedColdRelicID = string.Empty;
        /// <summary>
        /// Holds at most one ID. It is rebuilt on each change and handed to the grid to mark the
        /// picked icon.
        /// </summary>
        private readonly List<string> _selectedColdRelicIDs = new List<string>();
        /// <summary>
        /// Guid of the relic already displayed in the slot, or empty. It decides the purge button
        /// state and the purge request.
        /// </summary>
        protected string _relicGuid = string.Empty;
        private string _lastUsedSetRelicSfxID = string.Empty;

        /// <summary>
        /// The volume is captured once here, so closing restores it. For example, 0.8 drops to 0.08
        /// and returns to 0.8. Closing also cuts off any equip sound that is still playing.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            var backupVolume = Sound.BGMPlayer.Instance.GetVolume();
            Sound.BGMPlayer.Instance.SetVolume(backupVolume * 0.1f);
            CloseEvent += (sender, args) =>
            {
                Sound.BGMPlayer.Instance.SetVolume(backupVolume);
                StopSetRelicSfxAudioSource();
            };
            NewColdRelicSlot.ColdRelicIcon.Init();
        }

        /// <summary>
        /// Only stored relics of this region and part with a count above zero are listed.
        /// </summary>
        public void Init(GameEnums.Region region, GameEnums.RelicPart part)
        {
            _region = region;
            _part = part;

            var entities = Contexts.World.GetGroup(WorldMatcher.WorldDepotColdRelicID);
            var toSortedColdRelicCriterionDataList = new List<FF.Common.ColdRelicCriterionData>();
            foreach (var item in entities)
            {
                var coldRelicID = ColdRelicID.ParseColdRelicID(item.worldDepotColdRelicID.Value);
                var dRelic = Contexts.GameData.Get<Relic>(coldRelicID.relicID);
                if (dRelic.Region != region)
                    continue;
                if (dRelic.Part != part)
                    continue;

                var wisemans = Contexts.GameData.GetList<Wiseman>();
                if (item.worldDepotColdRelicCount.Value > 0)
                {
                    // A relic with no matching Wiseman sorts as index 0.
                    var wiseman = wisemans.Where(data => data.id == dRelic.WisemanIconID).FirstOrDefault();
                    toSortedColdRelicCriterionDataList.Add(new FF.Common.ColdRelicCriterionData()
                    {
                        ColdRelicID = item.worldDepotColdRelicID.Value,
                        GradeName = dRelic.GradeName,
                        WisemanIndex = wiseman == null ? 0 : wiseman.index
                    });
                }
            }
            // Grade names sort in descending string order, and ties sort by ascending Wiseman
            // index. So grade "B" comes before "A", and within one grade index 2 comes before 5.
            toSortedColdRelicCriterionDataList.Sort((FF.Common.ColdRelicCriterionData x, FF.Common.ColdRelicCriterionData y) =>
            {
                int num = -1 * x.GradeName.CompareTo(y.GradeName);
                if (0 == num)
                    num = x.WisemanIndex.CompareTo(y.WisemanIndex);
                return num;
            });
            var sortedColdRelicIDs = toSortedColdRelicCriterionDataList.Select(item => item.ColdRelicID).ToList();

            // Old Relic
            OldRelicSlot.SetRelicPart(part);
            var relicEntity = Contexts.World.GetUserRelicIn(region, part);
            // An empty slot leaves the guid empty, which disables purge and lets a pick switch to
            // the new-slot-only layout.
            _relicGuid = relicEntity == null ? string.Empty : relicEntity.worldRelicGuid.Value;
            OldRelicSlot.SetRelic(_relicGuid);
            BeforeReadyToEquipAnimation.SetActive(false);
            PurgeButton.SetButtonState(string.IsNullOrEmpty(_relicGuid) ? global::ButtonComponents.DarkableButtonComponents.ButtonState.Disabled : global::ButtonComponents.DarkableButtonComponents.ButtonState.Enabled, false);

            // New Relic
            NewColdRelicSlot.SetRelicPart(part);
            NewColdRelicSlot.SetColdRelic(string.Empty);

            // Cold Relic(icon grid)
            ColdRelicIconGrid.Init(sortedColdRelicIDs);
            // Grid clicks report an index into the sorted ID list given to Init.
            ColdRelicIconGrid.IconClickEventHandler = IconClickEventHandler;

            // empty alarm
            EmptyAlarmPanel.SetActive(sortedColdRelicIDs.Count == 0);

            // mount btn state.
            SetSelectedColdRelicID(string.Empty); // 이후에 모든 상태들을 setting해준다.
        }

        /// <summary>
        /// The index maps to the grid's IDs in the order they were sorted in Init.
        /// </summary>
        private void IconClickEventHandler(PointerEventData eventData, int index)
        {
            var coldRelicIDs = ColdRelicIconGrid.GetColdRelicIDs();
            var coldRelicID = coldRelicIDs.ElementAt(index);

            SetSelectedColdRelicID(coldRelicID);
        }

        /// <summary>
        /// The selection toggles. Clicking the picked icon again clears it and stops its sound. Any
        /// other ID, including empty, becomes the new selection.
        /// </summary>
        private void SetSelectedColdRelicID(string id)
        {
            _selectedColdRelicIDs.Clear();

            // 기존 것을 선택하면 배경도 끄고, mount btn도 끈다.
            if (_selectedColdRelicID.Equals(id))
            {
                _selectedColdRelicID = string.Empty;
                UpdateAfterObject();
                NewColdRelicSlot.SetColdRelic(_selectedColdRelicID);
                ColdRelicIconGrid.SetSelectedColdRelicIDs(_selectedColdRelicIDs);
                MountButton.SetButtonState(string.IsNullOrEmpty(_selectedColdRelicID) ? global::ButtonComponents.DarkableButtonComponents.ButtonState.Disabled : global::ButtonComponents.DarkableButtonComponents.ButtonState.Enabled, false);

                StopSetRelicSfxAudioSource();
            }
            else
            {
                _selectedColdRelicID = id;
                UpdateAfterObject();
                OnSetSelectedColdRelicID();
            }
        }

        /// <summary>
        /// With an empty selection this only clears the display and hides the after effect.
        /// Otherwise it plays the equip animation, then the relic's sound and effect.
        /// </summary>
        private void OnSetSelectedColdRelicID()
        {
            if (!string.IsNullOrEmpty(_selectedColdRelicID))
            {
                _selectedColdRelicIDs.Add(_selectedColdRelicID);
            }
            NewColdRelicSlot.SetColdRelic(_selectedColdRelicID);
            ColdRelicIconGrid.SetSelectedColdRelicIDs(_selectedColdRelicIDs);
            MountButton.SetButtonState(string.IsNullOrEmpty(_selectedColdRelicID) ? global::ButtonComponents.DarkableButtonComponents.ButtonState.Disabled : global::ButtonComponents.DarkableButtonComponents.ButtonState.Enabled, false);

            if (string.IsNullOrEmpty(_selectedColdRelicID))
            {
                AfterReadyToEquipAnimation.SetActive(false);
            }
            else
            {
                var id = ColdRelicID.ParseColdRelicID(_selectedColdRelicID);
                var dRelic = Contexts.GameData.Get<Relic>(id.relicID);
                var sfxID = dRelic.GetSetRelicSfxID();

                StopSetRelicSfxAudioSource();

                // Remembered so StopSetRelicSfxAudioSource stops only this sound.
                _lastUsedSetRelicSfxID = sfxID;
                NewColdRelicSlot.ColdRelicIcon.IconAnimator.PlayEquipAnimation("Equip");
                // disable last output
                AfterReadyToEquipAnimation.SetActive(false);
                // Clearing old listeners first means only the latest pick's callback runs when the
                // animation ends. Without this, each earlier pick would fire again.
                NewColdRelicSlot.ColdRelicIcon.IconAnimator.EquipAnimationFinishedEvent.RemoveAllListeners();
                NewColdRelicSlot.ColdRelicIcon.IconAnimator.EquipAnimationFinishedEvent.AddListener(() =>
                {
                    AfterReadyToEquipAnimation.SetActive(true);
                    SetRelicSfxAudioSource = Controllers.AudioController.PlaySFX(sfxID);
                    // Tags the clip with the sound ID, which the stop check compares against.
                    SetRelicSfxAudioSource.clip.name = sfxID;

                    // The after effect stays visible until the sound finishes.
                    sfxEndListenerCoroutine = StartCoroutine(SFXEndListener(() =>
                    {
                        AfterReadyToEquipAnimation.SetActive(false);
                    }));
                });
            }
        }

        /// <summary>
        /// Polls once per frame until the source stops playing, then calls back.
        /// </summary>
        private IEnumerator SFXEndListener(UnityEngine.Events.UnityAction callback)
        {
            while (SetRelicSfxAudioSource.isPlaying)
            {
                yield return null;
            }
            callback?.Invoke();
        }

        /// <summary>
        /// Acts only while the source is still playing the clip tagged with the last sound ID. A
        /// source now playing another clip is left alone.
        /// </summary>
        private void StopSetRelicSfxAudioSource()
        {
            if (SetRelicSfxAudioSource != null && SetRelicSfxAudioSource.isPlaying && SetRelicSfxAudioSource.clip.name == _lastUsedSetRelicSfxID)
            {
                StopCoroutine(sfxEndListenerCoroutine);
                SetRelicSfxAudioSource.Stop();
            }
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        /// <summary>
        /// The mount button (shown dark until a stored relic is picked): the picked relic goes on display in the
        /// slot (gallery/displayRelicV2), the hall is told and the popup closes.
        /// </summary>
        public void OnClickMountButton()
        {
            // Needed because the handler can be invoked while the button is shown dark.
            if (string.IsNullOrEmpty(_selectedColdRelicID))
                return;
            SendSlotChange("gallery/displayRelicV2", new FF.Param.GalleryDisplayRelicV2() { crID = _selectedColdRelicID });
        }

        /// <summary>
        /// The purge button (dark while the slot is empty): the displayed relic leaves the slot
        /// (gallery/undisplayRelicV2); the hall is told with an empty guid and the popup closes.
        /// </summary>
        public void OnClickPurgeButton()
        {
            // Nothing is sent when the slot has no displayed relic.
            if (string.IsNullOrEmpty(_relicGuid))
                return;
            SendSlotChange("gallery/undisplayRelicV2", new FF.Param.GalleryUndisplayRelicV2() { relicGuid = _relicGuid });
        }

        /// <summary>
        /// Both requests share one response type. The loading overlay, keyed by the command name,
        /// closes before the result check. On failure the popup stays open and no event fires.
        /// </summary>
        private void SendSlotChange<T_PARAM>(string apiCmd, T_PARAM param) where T_PARAM : FuncParam
        {
            UIOpener.OpenLoadingUI(apiCmd);
            Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, l3FuncRes =>
            {
                UIOpener.CloseLoadingUI(apiCmd);
                // a display's answer names the relic put up; an undisplay's names none (the slot is left empty)
                var res = FuncHelper.FuncResFromL3Res<FF.Res.GalleryDisplayRelicV2>(l3FuncRes);
                if (!res.IsOK)
                    return;
                Contexts.World.ApplyChanges(res);
                // A null guid is passed on as empty, which tells listeners the slot is now empty.
                RelicMountedEvent.Invoke(_region, _part, res.newRelicGuid ?? string.Empty);
                Close();
            });
        }

        /// <summary>
        /// Opens the detail popup for the held icon's relic. The ID is looked up inside the open
        /// callback from the grid's current list, then converted to a ColdRelicID to reach its
        /// relicID.
        /// </summary>
        public void OnRelicIconHoldEvent(int index, PointerEventData eventData)
        {
            UIOpener.OpenMenuUI("ui_villageconcert", "ConcertScoreDetailPopup", go =>
            {
                var popup = go.GetComponent<RelicDetailInfoPopup>();
                var coldRelicIDs = ColdRelicIconGrid.GetColdRelicIDs();
                var coldRelicID = (ColdRelicID)coldRelicIDs.ElementAt(index);
                // open 중에 frame 딜레이가 생길 수 있기 때문에 사전에 미리 넣어줄 수 없다.
                popup.Init(coldRelicID.relicID);
            });
        }

        /// <summary>
        /// Clicking the new-slot icon clears a non-empty selection through the non-toggle path.
        /// That hides the after effect and darkens the mount button.
        /// </summary>
        public void OnClickSelectedRelicIconEvent(PointerEventData eventData)
        {
            if (_selectedColdRelicID != string.Empty)
                SetSelectedColdRelicID(string.Empty);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Unity's bool check on the component is false once it has been destroyed, so cleanup
            // is skipped then.
            if (ColdRelicIconGrid)
            {
                ColdRelicIconGrid.CleanUp();
            }
        }

        /// <summary>
        /// The old slot is hidden only when a relic is picked and the slot is empty. Then only the
        /// new slot shows. Otherwise the old slot shows, and the arrow and new slot appear when
        /// something is picked.
        /// </summary>
        private void UpdateAfterObject()
        {
            var needChangeToAfter = false;
            if (!string.IsNullOrEmpty(_selectedColdRelicID))
            {
                var worldRelicEntity = Contexts.World.GetUserRelicIn(_region, _part);
                if (string.IsNullOrEmpty(worldRelicEntity == null ? string.Empty : worldRelicEntity.worldRelicGuid.Value))
                    needChangeToAfter = true;
            }

            if (needChangeToAfter)
            {
                OldRelicSlot.gameObject.SetActive(false);
                ArrowObject.SetActive(false);
                NewColdRelicSlot.gameObject.SetActive(true);
            }
            else
            {
                OldRelicSlot.gameObject.SetActive(true);
                ArrowObject.SetActive(!string.IsNullOrEmpty(_selectedColdRelicID));
                NewColdRelicSlot.gameObject.SetActive(!string.IsNullOrEmpty(_selectedColdRelicID));
            }
        }
    }
}
