/*
 * Collection book page showing one unit family as a tree of card slots, with the family name,
 * synopsis and a thumbnail. Initialize must run first: it finds the slot objects, wraps each in a
 * card slot keyed by its index and records the scroll origin. OpenContent fills the page from the
 * info bridge's current UnitTree entry, and CloseContent clears the cards and destroys the
 * thumbnail, so each open builds a new one. Slot index i is cast to EUnitTreeSlotRarityType, and
 * that name must equal the slotNo of one of the family's UnitTree rows.
 */
using System.Collections.Generic;
using System.Linq;
using FF;
using GameData.JsonObject;
using Meta;
using UIOpener = FF.UIOpener;
using UI.UnitCard.Valu;
using UI.Badge;
using UnityEngine;
using UnityEngine.UI;

namespace UI.CollectBook
{
	using Unit = GameData.JsonObject.Unit;
	//collectBookType : UnitTree  콜렉션 UI 시나리오 
	public class UICollectBookUnitTree : UICollectBook
	{
		private const string PATH_UNIT_TREE_CARD_DETAIL_INFO_POPUP = "VillageLibrary/UnitCollectBookCardDetail";
		private UICollectBookSynopsis m_kSynopsis; //영웅 시놉시스

		private Transform m_kThumbnailPanel;
		private GameObject m_kThumbnailObject;

		private Dictionary<int, UICollectBookUnitTreeCardSlot> m_dicTreeSlots;
		private UICollectBookUnitTreeSlotObjects m_kSlotObjects;
		/// <summary>
		/// Scroll content position captured in Initialize; every ShowUnitTree puts the content back
		/// there.
		/// </summary>
		private Vector3 m_vecScrollOriginLocalPos = Vector3.zero;
		/// <summary>
		/// Family of the tree last shown; UpdateBadgeVisible rebuilds its slot lookup from this
		/// value.
		/// </summary>
		private string m_strFamily = string.Empty; //lineage -> 계통

		public UICollectBookUnitTree(ECollectBookType eType) : base(eType)
		{
			m_kSynopsis = new UICollectBookSynopsis();
			m_dicTreeSlots = new Dictionary<int, UICollectBookUnitTreeCardSlot>();
		}

		public override void Initialize(GameObject kOwnObject, UICollectBookInfoBridge kInfoBridge)
		{
			base.Initialize(kOwnObject, kInfoBridge); 
			
			m_kSynopsis.Initialize(kOwnObject.transform); //synopsis 초기화

			FindUIComponent();
			InitializeUnitTreeSlots();
			m_vecScrollOriginLocalPos = m_kSlotObjects.m_kScrollContentTransform.localPosition;
		}

		private void FindUIComponent()
		{
			Transform kGameObjectTransform = m_kOwnGameObject.transform;

			m_kThumbnailPanel = kGameObjectTransform.FindDeepChild("PortraitSlot");
			m_kSlotObjects = kGameObjectTransform.GetComponent<UICollectBookUnitTreeSlotObjects>();
			m_kSlotObjects.Initialize();
		}

		private void InitializeUnitTreeSlots()
		{
			List<UIUnitTreeSlot> kUnitTreeSlotList = m_kSlotObjects.SlotObjects;

			UICollectBookUnitTreeCardSlot kUnitCardSlot = null;
			int nSlotCount = kUnitTreeSlotList.Count;
			UIUnitTreeSlot kUnitTreeSlot = null;
			for (int i = 0; i < nSlotCount; i++)
			{
				kUnitTreeSlot = kUnitTreeSlotList[i];
				kUnitCardSlot = new UICollectBookUnitTreeCardSlot();

				// Slot order in the serialized list defines rarity: the first slot becomes rarity
				// value 0, the second 1, and so on.
				kUnitCardSlot.Initialize((EUnitTreeSlotRarityType) i, kUnitTreeSlot, OnClickUnitTreeCard);

				m_dicTreeSlots.Add(i, kUnitCardSlot);
			}
		}

		public void ShowUnitTree()
		{
			UnitTree kUnitTreeInfo = m_kInfoBridge.UnitTreeInfo;
			Unit kUnitInfo = Contexts.GameData.GetUnit(kUnitTreeInfo.unitID);

			m_strFamily = kUnitTreeInfo.family; //유닛 트리에 속한 패밀리

			m_kSlotObjects.m_kScrollRect.StopMovement();
			// Resets the scroll so each family opens at the origin recorded in Initialize.
			m_kSlotObjects.m_kScrollContentTransform.localPosition = m_vecScrollOriginLocalPos;

			m_kSlotObjects.m_kUnitNameText.SetText(kUnitInfo.FamilyNameTextID);
			m_kSynopsis.ShowSummary(m_strFamily); //Synopsis

			//썸네일 로드 + 생성 + 표시
			UpdateThumbnail(kUnitInfo.thumbnailPrefabPath);

			UpdateTreeCard(m_strFamily);
		}

		private void UpdateThumbnail(string strThumbnailPefabPath)
		{
			// Drops everything up to the first slash: "a/b/c" becomes "b/c", and a path without
			// one is kept whole because IndexOf returns -1.
			var strPrefabName = strThumbnailPefabPath.Substring(strThumbnailPefabPath.IndexOf('/') + 1);
			PrefabAsset kPrefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_new", "UnitThumbnails/" + strPrefabName);
			m_kThumbnailObject = kPrefabAsset.CreateInst(m_kThumbnailPanel);
			m_kThumbnailObject.SetActive(true);
		}

		private void UpdateTreeCard(string strFamily)
		{
			Dictionary<string, UnitTree> dicUnitTree = GetSortedTreeDictionaryByFamily(strFamily);

			string strJsonObjectKey = string.Empty;
			UnitTree kUnitTreeInfo = null;
			foreach (KeyValuePair<int, UICollectBookUnitTreeCardSlot> kSlotPair in m_dicTreeSlots)
			{
				// Concatenating with an empty string turns the enum into its name, matched against
				// slotNo; a slot with no matching row throws KeyNotFoundException.
				strJsonObjectKey = (EUnitTreeSlotRarityType) kSlotPair.Key + "";
				kUnitTreeInfo = dicUnitTree[strJsonObjectKey];

				kSlotPair.Value.ShowCard(kUnitTreeInfo);
			}
		}

		private void UpdateBadgeVisible()
		{
			Dictionary<string, UnitTree> dicUnitTree = GetSortedTreeDictionaryByFamily(m_strFamily);

			string strJsonObjectKey = string.Empty;
			UnitTree kUnitTreeInfo = null;
			Unit kUnitInfo = null;
			foreach (KeyValuePair<int, UICollectBookUnitTreeCardSlot> kSlotPair in m_dicTreeSlots)
			{
				strJsonObjectKey = (EUnitTreeSlotRarityType) kSlotPair.Key + "";
				kUnitTreeInfo = dicUnitTree[strJsonObjectKey];
				// Badges are recomputed from current unit data for every slot, not only the
				// clicked one.
				kUnitInfo = Contexts.GameData.GetUnit(kUnitTreeInfo.unitID);

				kSlotPair.Value.UpdateBadge(kUnitInfo);
			}
		}

		private Dictionary<string, UnitTree> GetSortedTreeDictionaryByFamily(string strFamily)
		{
			Dictionary<string, UnitTree> dicSorted = new Dictionary<string, UnitTree>();
			List<UnitTree> listOfTree = Contexts.GameData.GetList<UnitTree>();
			string strSlotNO = string.Empty;

			listOfTree = listOfTree.Where(kInfo => kInfo.family == strFamily).ToList();
			for (int i = 0; i < listOfTree.Count; i++)
			{
				strSlotNO = listOfTree[i].slotNo;
				// Dictionary.Add throws on a duplicate slotNo, so each slot number may appear once
				// per family.
				dicSorted.Add(strSlotNO, listOfTree[i]);
			}

			return dicSorted;
		}

		private void ClearUnitTree()
		{
			foreach (KeyValuePair<int, UICollectBookUnitTreeCardSlot> kSlotPair in m_dicTreeSlots)
			{
				kSlotPair.Value.Clear();
			}

			// The thumbnail is destroyed rather than pooled, since UpdateThumbnail instantiates a
			// fresh one on each open.
			UnityEngine.Object.Destroy(m_kThumbnailObject);
			m_kThumbnailObject = null;
		}

		public override void OpenContent()
		{
			base.OpenContent();
			ShowUnitTree();
		}

		public override void CloseContent()
		{
			base.CloseContent();
			ClearUnitTree();
		}

		//카드 클릭시 상세 팝업을 연다
		private void OnClickUnitTreeCard(UnitTree kUnitTreeInfo)
		{
			UIOpener.OpenMenuUI(PATH_UNIT_TREE_CARD_DETAIL_INFO_POPUP, (go) =>
			{
				// UpdateBadgeVisible is handed to the popup as a callback so it can refresh badges
				// across the shown family.
				go.GetComponent<UICollectBookUnitCardDetailInfoPopup>().Initialize(kUnitTreeInfo, UpdateBadgeVisible);
			});
		}

		public override void Destroy()
		{
			base.Destroy();

			m_kSynopsis.Destroy();
			m_kSynopsis = null;
			m_kThumbnailPanel = null;

			foreach (KeyValuePair<int, UICollectBookUnitTreeCardSlot> kSlotPair in m_dicTreeSlots)
			{
				// Each slot drops its button listeners and references.
				kSlotPair.Value.Destory();
			}

			m_dicTreeSlots.Clear();
			m_dicTreeSlots = null;
		}
	}
}
