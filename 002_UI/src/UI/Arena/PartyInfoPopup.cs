/*
 * Popup showing one player's arena party. Awake binds the OK button to close the top menu UI,
 * caches the nickname text and loads the three prefabs. SetPlGaUID resolves the user's Arena enemy
 * party and adds one slot per non-negative unit id, with a real card for the first six positions
 * and an unknown card after that. It then passes the party entity on. SetRank only forwards the
 * rank; ArenaRankRow calls SetPlGaUID first, then SetRank.
 */
using UI.EntryBattleTab.Arena;
using UI.UnitCard;
using UnityEngine;
using Entitas;
using FF;
using Meta;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UI.EntryBattleTab;
using UnityEngine.UI;

namespace UI.Arena
{
    public class PartyInfoPopup : MonoBehaviour
    {
        private PrefabAsset _pfUnknownUnitCard;
        private PrefabAsset _pfUnitCard;
        private PrefabAsset _pfUnitCardSlot;
        public Transform UnitCardPanel;
        private Text _nicknameText;
        private IUnityAssetService _assetService;
        public List<GameObject> _unitCardSlots;
        public SetIntEvent SetRankEvent;
        public SetWorldEntityEvent SetWorldEntityEvent;

        void Awake()
        {
            var btnOK = gameObject.FindDeepChild("OKButton").GetComponent<AnimationButton>();
            btnOK.OnClick.AddListener(() =>
            {
                FF.GameInst.EventManager.TriggerEvent<ICloseTopMenuUIEventHandler>((ICloseTopMenuUIEventHandler x, BaseEventData y) =>
                {
                    x.CloseTopMenuUI();
                });
            });

            _nicknameText = gameObject.FindDeepChild("NicknameText").GetComponent<Text>();

            _assetService = Contexts.Meta.AssetService;
            _pfUnknownUnitCard= _assetService.LoadAssetPrefabUI("Arena/UnknownUnitCard");
               // The unit card prefab is loaded from the "ui_unitcard" bundle, not by UI path like
               // the other two.
               _pfUnitCard= _assetService.LoadAssetPrefab("ui_unitcard", "UnitCard");
            _pfUnitCardSlot = _assetService.LoadAssetPrefabUI("Arena/UnitCardSlot");

            _unitCardSlots = new List<GameObject>();
            var scrollPanel = gameObject.FindDeepChild("PartyPanel");
            foreach (Transform child in scrollPanel.transform)
            {
                _unitCardSlots.Add(child.gameObject);
            }
        }
        
        public void SetPlGaUID(string plGaUID)
        {
            var userE = Contexts.World.GetSocialUserEntity(plGaUID);
            _nicknameText.text = userE.worldSocialPlayerInfo.Value.nickname;
            var partySubID = userE.worldSocialPartySubID.Value;
            var enemyPartyID = Contexts.WorldInstService.GetEnemyPartyID("Arena", partySubID);
            var enemyPartyE = Contexts.WorldInstService.GetEnemyParty(enemyPartyID);
            var unitEids = enemyPartyE.worldPartyUnitEids.Value;
            // i counts party positions, including skipped ones. For example, ids [5, -1, 7] give
            // two slots, positions 0 and 2, both real cards; positions 6 and up get unknown cards.
            for (var i = 0; i < unitEids.Count; i++)
            {
                var unitEid = unitEids[i];
                if (unitEid < 0)
                {
                    continue;
                }
                var unitCardSlot = CreateUnitCardSlot();
                // Slots are appended under UnitCardPanel without removing existing children;
                // worldPositionStays false keeps the prefab's local layout.
                unitCardSlot.transform.SetParent(UnitCardPanel, worldPositionStays: false);

                if (i < 6)
                {
                    var unitE = Contexts.World.GetEntityWithId(unitEid);
                    var unitCard = CreateUnitCard(unitE);
                    unitCard.transform.SetParent(unitCardSlot.Slot, worldPositionStays: false);
                }
                else
                {
                    var unknownUnitCard = CreateUnknownUnitCard();
                    unknownUnitCard.transform.SetParent(unitCardSlot.Slot, worldPositionStays: false);
                }
            }
            SetWorldEntityEvent.Invoke(enemyPartyE);
        }

        /// <summary>
        /// Instances start under the popup's own transform; callers reparent them.
        /// </summary>
        private UnitCardSlot CreateUnitCardSlot()
        {
            var go = _pfUnitCardSlot.CreateInst(transform);
            return go.GetComponent<UnitCardSlot>();
        }
        private GameObject CreateUnknownUnitCard()
        {
            return _pfUnknownUnitCard.CreateInst(transform);
        }

        /// <summary>
        /// Binds the unit entity and turns the card's power panel off.
        /// </summary>
        private UnitCard.UnitCard CreateUnitCard(WorldEntity unitEntity)
        {
            var go = _pfUnitCard.CreateInst(transform);
            var unitCard = go.GetComponent<UnitCard.UnitCard>();
            unitCard.SetUnitEntity(unitEntity);
            unitCard.IsActivePowerPanel = false;
            return unitCard;
        }

        public void SetRank(int rank)
        {
            SetRankEvent.Invoke(rank);
        }
    }
}
