/*
 * Shows a monster item card with a thumbnail, a shared type icon, a name and a count, and forwards
 * clicks through a serializable UnityEvent. The card can be filled from an item ID with live
 * inventory tracking, from an item ID and count, or from a ValuObj reward entry. Only the tracking
 * overload registers for inventory count changes; it keeps the listener entity so CleanUp can
 * unregister it. Awake builds a UICollectBookMonsterCard helper bound to this card and
 * UpdateNameText, which InitFromCollectBook and Reset drive. OnDestroy cleans up and then destroys
 * that helper.
 */
using System;
using FF;
using FF.Types.Valu;
using UI.CollectBook;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI
{
    [Serializable]
    public class MonsterCardClickEvent : UnityEvent<MonsterCard> { }
    
    public class MonsterCard : ValuCard, IWorldInvenAnyItemCountListener
    {
        #region Serialized Fields

        /// <summary>
        /// _itemID is the key for the icon path, the name lookup and the filtering of count events.
        /// </summary>
        protected string _itemID;
        protected int _count;
        
        public GameObject ThumbnailPanel;
        private GameObject _thumbnail;
        
        public GameObject TypeIconPanel;
        private GameObject _typeIcon;
        
        public Text CountText;
        public Text NameText;
        
        public MonsterCardClickEvent ClickEvent;
        #endregion

        #region Fields

        /// <summary>
        /// Non-null only after Init(string) registers; CleanUp uses it to unregister and then
        /// clears it.
        /// </summary>
        protected WorldEntity _listenerE;
        #endregion

        private UICollectBookMonsterCard m_kCollectBookMonsterCard;
        public UICollectBookMonsterCard CollectBookMonsterCard => m_kCollectBookMonsterCard;

        private void Awake()
        {
            // Created in Awake so the helper exists before any InitFromCollectBook or Reset call.
            m_kCollectBookMonsterCard = new UICollectBookMonsterCard(this, UpdateNameText);
        }

        private void OnDestroy()
        {
            CleanUp();
            
            m_kCollectBookMonsterCard.Destroy();
            m_kCollectBookMonsterCard = null;
        }

        /// <summary>
        /// 몬스터 도감이나 어디에서 사용될지 모르는 몬스터 카드.
        /// </summary>
        public void Init(string itemID, int count)
        {
            _itemID = itemID;
            _count = 0;

            UpdateThumbnailPanel();
            UpdateTypeIconPanel();
            UpdateNameText();
            UpdateCountText();
        }
        
        public void Init(string itemID)
        {
            _itemID = itemID;
            // Reads the current inventory count once; later changes arrive through
            // OnWorldInvenAnyItemCount.
            _count = Contexts.World.GetInvenItemCount(_itemID);

            // The shared UI listener entity is stored so that CleanUp removes the registration
            // from the same entity.
            _listenerE = Contexts.World.worldListenerUIEntity;
            _listenerE.AddWorldInvenAnyItemCountListener(this);

            UpdateThumbnailPanel();
            UpdateTypeIconPanel();
            UpdateNameText();
            UpdateCountText();
        }

        public void Init(ValuObj valuObj)
        {
            _itemID = valuObj.ITM.itemID;
            _count = valuObj.ITM.count;
            
            UpdateThumbnailPanel();
            UpdateTypeIconPanel();
            UpdateNameText();
            UpdateCountText();
        }

        private void UpdateCountText()
        {
            // Hidden when zero or less, but the text is still written; for example, 5 gives "x5".
            CountText.gameObject.SetActive(_count > 0);
            CountText.text = $"x{_count}";
        }

        private void UpdateNameText()
        {
            var itemData = Contexts.GameData.GetItem(_itemID);
            NameText.text = itemData.NameText;
        }

        private void UpdateTypeIconPanel()
        {
            DestroyGameObject(ref _typeIcon);
            // Every card uses the same common type icon, whatever the item.
            InstantiateUIGameObject(TypeIconPanel, ref _typeIcon, "Common/MonsterCardIcon/CommonMonsterIcon");
        }
        
        private void UpdateThumbnailPanel()
        {
            DestroyGameObject(ref _thumbnail);
            InstantiateUIGameObject(ThumbnailPanel, ref _thumbnail, "Common/MonsterCardIcon/" + _itemID);
        }
        
        public void CleanUp()
        {
            DestroyGameObject(ref _thumbnail);
            DestroyGameObject(ref _typeIcon);

            CountText.text = string.Empty;
            NameText.text = string.Empty;

            // Click listeners are cleared as well, so handlers added earlier must be added again
            // after CleanUp.
            ClickEvent.RemoveAllListeners();
            if (_listenerE != null)
            {
                _listenerE.RemoveWorldInvenAnyItemCountListener(this);
            }

            _listenerE = null;
        }

        public string GetMonsterID()
        {
            return _itemID;
        }
        
        public void OnClickButton()
        {
            ClickEvent.Invoke(this);
        }

        public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
        {
            // Events for other item IDs are ignored; for a matching ID, the event value becomes
            // the new count.
            if (!entity.worldInvenItemID.Value.Equals(_itemID))
            {
                return;
            }

            _count = value;
            UpdateCountText();
        }

        public void InitFromCollectBook(string strItemID, System.Action<MonsterCard> funcOnClickItemCard, System.Action<GameObject> funcReturnProtrait)
        {
            _itemID = strItemID;

            CountText.text = string.Empty;

            // Removing listeners first keeps a single click handler when the card is initialized
            // again.
            ClickEvent.RemoveAllListeners();
            ClickEvent.AddListener((card) => funcOnClickItemCard(card));

            m_kCollectBookMonsterCard.Initialize(funcReturnProtrait);
        }

        public void Reset(string strItemID, GameObject kCreatedThumbnail)
        {
            _itemID = strItemID;

            CountText.text = string.Empty;
            
            // Reset keeps the existing click handler and hands the already created thumbnail to
            // the helper.
            m_kCollectBookMonsterCard.ShowFromCollectBook(kCreatedThumbnail);
        }
    }
}
