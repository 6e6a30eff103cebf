/*
 * Displays one relic as a card, either bound to a live world entity by id or drawn from static
 * relic data alone. Init(int) subscribes the card to the entity's follow-level, item-id and locked
 * changes, so each listener callback re-runs the matching Update method. CleanUp removes those
 * subscriptions and resets the id to -1, and OnDestroy calls it. An id of -1 marks a card with no
 * entity, and the Update methods then fall back to defaults: one star, the void enchant icon and a
 * hidden lock panel. The collection-book path uses ready-made thumbnail objects and hands replaced
 * ones back through a stored callback instead of destroying them.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using GameEnums;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace UI {
    public class RelicCard : ValuCard, IWorldUnitFollowLevelListener, IWorldRelicMCItemIDListener, IWorldConfLockedListener 
    {
        /// <summary>
        /// Static relic data the card draws from. Every Init and collection-book method sets it,
        /// and CleanUp nulls it.
        /// </summary>
        protected GameData.JsonObject.Relic _gdRelic;
        public GameData.JsonObject.Relic RelicInfo { get { return _gdRelic; } }

        /// <summary>
        /// Star objects in display order. The first N are shown, where N is the follow level; for
        /// example, level 2 with five stars shows indices 0 and 1.
        /// </summary>
        public System.Collections.Generic.List<GameObject> AllRelicRestoreLevelStar;

        public Transform RelicIconPanel;
        /// <summary>
        /// Current icon instance. It is either created here from a prefab and destroyed on refresh,
        /// or it is a borrowed thumbnail that is handed back through m_funcRetrunThumnail.
        /// </summary>
        private GameObject _relicIcon;

        public Transform RelicSetIconPanel;
        private GameObject _relicSetIcon;

        public UnityEngine.UI.Text RelicNameText;

        public GameObject VoidEnchantIcon;
        public GameObject EnchantIcon;

        public GameObject LockPanel;

        /// <summary>
        /// World entity id, or -1 when the card has no entity. The Update methods check it to
        /// choose between live entity state and defaults.
        /// </summary>
        protected int _relicEid = -1;
        public RelicCardClickEvent ClickEvent;
        /// <summary>
        /// Receives thumbnails the card stops showing. Only InitializeByCollectBook stores it.
        /// </summary>
        private System.Action<GameObject> m_funcRetrunThumnail;

        private void OnDestroy()
        {
            // Unsubscribes from the entity before the card is gone, so the entity's listeners no
            // longer call back into it.
            CleanUp();
            m_funcRetrunThumnail = null;
        }

        /// <summary>
        /// Binds the card to a relic entity, subscribes to three of its change events when the
        /// entity is enabled, then draws every part.
        /// </summary>
        public void Init(int eid) {
            _relicEid = eid;
            var e = Contexts.World.GetEntityWithId(_relicEid);
            if (e != null && e.isEnabled) {
                e.AddWorldUnitFollowLevelListener(this);
                e.AddWorldRelicMCItemIDListener(this);
                e.AddWorldConfLockedListener(this);
            }
            // The relic data is read from the entity's worldGDRelic component whether or not the
            // listeners were added.
            _gdRelic = e.worldGDRelic.Value;
            UpdateRelicIcon();
            UpdateRelicNameText();
            UpdateAllRelicRestoreLevelStar();
            UpdateRelicSetIcon();
            UpdateEnchantIconPanel();
            UpdateLockPanel();
        }

        /// <summary>
        /// Draws from static data only. _relicEid is not touched here, so a card still at its
        /// initial -1 shows one star, the void enchant icon and no lock.
        /// </summary>
        public void Init(GameData.JsonObject.Relic gdRelic) {
            _gdRelic = gdRelic;
            UpdateRelicIcon();
            UpdateRelicNameText();
            UpdateAllRelicRestoreLevelStar();
            UpdateRelicSetIcon();
            UpdateEnchantIconPanel();
            UpdateLockPanel();
        }

        /// <summary>
        /// Collection-book setup: stores the relic data and the thumbnail-return callback, swaps
        /// the click handler and hides the enchant and lock visuals. Icon, name and stars stay as
        /// they are until ResetByCollectBook supplies a thumbnail.
        /// </summary>
        public void InitializeByCollectBook(GameData.JsonObject.Relic kRelicInfo, System.Action<RelicCard> funcOnClick, System.Action<GameObject> funcReturnThumnail)
        {
            _gdRelic = kRelicInfo;
            m_funcRetrunThumnail = funcReturnThumnail;

            // Clearing first keeps a reused card from also firing handlers from an earlier setup.
            ClickEvent.RemoveAllListeners();
            ClickEvent.AddListener(funcOnClick.Invoke);

            this.VoidEnchantIcon.SetActive(false);
            this.EnchantIcon.SetActive(false);
            this.LockPanel.SetActive(false);
        }

        /// <summary>
        /// Detail-popup variant: clears click handlers, hides the enchant and lock visuals and
        /// draws right away with the given thumbnail.
        /// </summary>
        public void InitializeByCollectBookDetailPopup(GameData.JsonObject.Relic kRelicInfo, GameObject kThumbnail)
        {
            _gdRelic = kRelicInfo;

            ClickEvent.RemoveAllListeners();

            this.VoidEnchantIcon.SetActive(false);
            this.EnchantIcon.SetActive(false);
            this.LockPanel.SetActive(false);

            ResetByCollectBook(kRelicInfo, kThumbnail);
        }

        /// <summary>
        /// Redraws the set icon, stars and name for new relic data, and takes the icon from the
        /// passed thumbnail instead of loading a prefab.
        /// </summary>
        public void ResetByCollectBook(GameData.JsonObject.Relic kRelicInfo, GameObject kThumbnail)
        {
            _gdRelic = kRelicInfo;

            UpdateRelicSetIcon();
            UpdateAllRelicRestoreLevelStar();
            UpdateRelicNameText();
            UpdateRelicIcon(kThumbnail);
        }

        public int GetRelicEid() {
            return _relicEid;
        }

        public WorldEntity GetRelicEntity() {
            return ContextsExtensions.GetEntityWithId(Contexts.World, _relicEid);
        }

        /// <summary>
        /// Destroys any previous icon, then instantiates the relic's prefab from the "ui" bundle
        /// under RelicIconPanel. If the load returns null, no new icon is created.
        /// </summary>
        private void UpdateRelicIcon() {
            if (this._relicIcon != null) {
                GameObject.Destroy(this._relicIcon);
            }
            var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", "UIImage/" + _gdRelic.iconPrefabPath);
            if (prefabAsset == null) {
                return;
            }
            this._relicIcon = prefabAsset.CreateInst(RelicIconPanel);
        }

        /// <summary>
        /// Same replace-then-load pattern for the set icon, with the prefab path built from the
        /// relic's setID_s.
        /// </summary>
        private void UpdateRelicSetIcon() {
            if (this._relicSetIcon != null) {
                GameObject.Destroy(this._relicSetIcon);
            }
            var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefabUI(string.Format("Common/RelicSetIcon/{0}", _gdRelic.setID_s));
            if (prefabAsset == null) {
                return;
            }
            this._relicSetIcon = prefabAsset.CreateInst(RelicSetIconPanel);
        }

        private void UpdateRelicNameText()
        {
            this.RelicNameText.text = Contexts.Meta.TextService.Get(this._gdRelic.NameTextID);
        }

        public void UpdateAllRelicRestoreLevelStar() {
            // The follow level defaults to 1 with no entity. For example, a bound entity at level
            // 3 with five stars activates stars 0 to 2 and hides 3 and 4.
            int unitFollowLevel = 1;
            if(_relicEid >= 0)
            {
                unitFollowLevel = Contexts.World.GetEntityWithId(this._relicEid).worldUnitFollowLevel.Value;
            }
            for (int i = 0; i < AllRelicRestoreLevelStar.Count; i++) {
                AllRelicRestoreLevelStar[i].SetActive(i < unitFollowLevel);
            }
        }

        public void UpdateEnchantIconPanel() {
            // Starts from the empty state, so a card without an entity, or whose entity is not
            // found, shows the void icon.
            EnchantIcon.SetActive(false);
            VoidEnchantIcon.SetActive(true);

            if (_relicEid < 0) {
                return;
            }

            var e = Contexts.World.GetEntityWithId(this._relicEid);
            if (e == null)
            {
                return;
            }

            // A null or empty item id counts as no enchant. Afterwards exactly one of the two
            // icons is active.
            var isEmpty = string.IsNullOrEmpty(e.worldRelicMCItemID.Value);
            EnchantIcon.SetActive(!isEmpty);
            VoidEnchantIcon.SetActive(isEmpty);
        }

        /// <summary>
        /// Removes the three listeners only if the entity is still found and enabled. It then
        /// clears click handlers, resets the id and data, and hides every star.
        /// </summary>
        public void CleanUp() {
            if (_relicEid >= 0) {
                var e = Contexts.World.GetEntityWithId(_relicEid);
                if (e != null && e.isEnabled) {
                    e.RemoveWorldUnitFollowLevelListener(this);
                    e.RemoveWorldRelicMCItemIDListener(this);
                    e.RemoveWorldConfLockedListener(this);
                }
            }

            ClickEvent.RemoveAllListeners();
            _relicEid = -1;
            _gdRelic = null;
            for (int i = 0; i < this.AllRelicRestoreLevelStar.Count; i++)
            {
                this.AllRelicRestoreLevelStar[i].SetActive(false);
            }
        }

        /// <summary>
        /// Called by the card's button. It passes this card to every ClickEvent listener.
        /// </summary>
        public void OnClickButton() {
            ClickEvent.Invoke(this);
        }

        /// <summary>
        /// The passed value is ignored; UpdateAllRelicRestoreLevelStar re-reads the level from the
        /// entity.
        /// </summary>
        public void OnWorldUnitFollowLevel(WorldEntity entity, ObscuredInt value) {
            this.UpdateAllRelicRestoreLevelStar();
        }

        public void OnWorldRelicMCItemID(WorldEntity entity, ObscuredString value) {
            this.UpdateEnchantIconPanel();
        }

        /// <summary>
        /// Without an entity the panel is hidden. If the id no longer resolves to an entity, the
        /// panel keeps whatever state it had.
        /// </summary>
        public void UpdateLockPanel() {
            if (_relicEid < 0) {
                LockPanel.SetActive(false);
                return;
            }

            var e = Contexts.World.GetEntityWithId(this._relicEid);
            if (e == null) {
                return;
            }
            LockPanel.SetActive(e.worldConfLocked.Value);
        }

        public void OnWorldConfLocked(WorldEntity entity, bool value) {
            UpdateLockPanel();
        }

        /// <summary>
        /// Shows a supplied thumbnail. A previous icon goes back through the callback instead of
        /// being destroyed. The thumbnail is then parented to RelicIconPanel, scaled to 1 and
        /// stretched to fill it, with anchors at (0,0) to (1,1) and zero offsets.
        /// </summary>
        private void UpdateRelicIcon(GameObject kThumbnail)
        {
            var kRectTransform = kThumbnail.GetComponent<RectTransform>();

            if (_relicIcon != null)
            {
                m_funcRetrunThumnail.Invoke(_relicIcon);
                _relicIcon = null;
            }

            _relicIcon = kThumbnail;
            _relicIcon.transform.SetParent(RelicIconPanel);
            _relicIcon.transform.localScale = Vector3.one;

            kRectTransform.anchorMin = new Vector2(0, 0);
            kRectTransform.anchorMax = new Vector2(1, 1);
            kRectTransform.offsetMin = Vector2.zero;
            kRectTransform.offsetMax = Vector2.zero;

            _relicIcon.SetActive(true);

        }

        /// <summary>
        /// Hands the current icon back through the thumbnail callback and forgets it. With no icon,
        /// it does nothing.
        /// </summary>
        public void Clear()
        {
            if (_relicIcon != null)
            {
                m_funcRetrunThumnail.Invoke(_relicIcon);
                _relicIcon = null;
            }
        }

    }

    /// <summary>
    /// Serializable so listeners can be set in the inspector. Each listener receives the clicked
    /// card.
    /// </summary>
    [System.Serializable]
    public class RelicCardClickEvent : UnityEvent<RelicCard> {
    }
}
