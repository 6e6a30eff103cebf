using FF.UIControlHelper.DynamicInfinityScrollRect;
using Utilities;
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.UnitCard;
using UnityEngine;
using UnityEngine.UI;

namespace UI.CollectBook
{
	/// <summary>
	/// Gear is grouped by specialty and then by part, with keys 0 to 2 on each level. A gear whose
	/// enum value is outside 0 to 2 makes the indexing below throw.
	/// </summary>
	public class UICollectBookGear : UICollectBook
	{
		const string PATH_GEAR_CARD_DETAIL_INFO_POPUP = "VillageLibrary/EquipmentCollectBookCardDetail";

		UICollectBookGearCardSlotGrid m_kSlotGrid = null;

		Dictionary<int, Dictionary<int, List<Gear>>> m_dicAllGearInfos = null;
		Dictionary<int, Dictionary<int, List<Gear>>> m_dicLv1GearInfos = null;
		Dictionary<int, Toggle> m_dicToggles = null;

		ECollectBookGearEntryType m_eEntryType;

		public UICollectBookGear(ECollectBookType eType) : base(eType)
		{
			m_dicToggles = new Dictionary<int, Toggle>();

			m_dicAllGearInfos = new Dictionary<int, Dictionary<int, List<Gear>>>()
			{
				{
					0, new Dictionary<int, List<Gear>>()
					{
						{ 0, new List<Gear>() },
						{ 1, new List<Gear>() },
						{ 2, new List<Gear>() },
					}
				},
				{
					1, new Dictionary<int, List<Gear>>()
					{
						{ 0, new List<Gear>() },
						{ 1, new List<Gear>() },
						{ 2, new List<Gear>() },
					}
				},
				{
					2, new Dictionary<int, List<Gear>>()
					{
						{ 0, new List<Gear>() },
						{ 1, new List<Gear>() },
						{ 2, new List<Gear>() },
					}
				}
			};

			m_dicLv1GearInfos = new Dictionary<int, Dictionary<int, List<Gear>>>()
			{
				{
					0, new Dictionary<int, List<Gear>>()
					{
						{ 0, new List<Gear>() },
						{ 1, new List<Gear>() },
						{ 2, new List<Gear>() },
					}
				},
				{
					1, new Dictionary<int, List<Gear>>()
					{
						{ 0, new List<Gear>() },
						{ 1, new List<Gear>() },
						{ 2, new List<Gear>() },
					}
				},
				{
					2, new Dictionary<int, List<Gear>>()
					{
						{ 0, new List<Gear>() },
						{ 1, new List<Gear>() },
						{ 2, new List<Gear>() },
					}
				}
			};
		}

		public override void Initialize(GameObject kOwnObject, UICollectBookInfoBridge kInfoBridge)
		{
			base.Initialize(kOwnObject, kInfoBridge);

			GenerateGearData();
			FindUIComponent();
			BindToggleListener();

			// The grid starts with the specialty 0, part 0 list, which matches the WEAPON toggle
			// that CloseContent turns back on.
			m_kSlotGrid.Initialize(m_dicAllGearInfos[0][0][0], OnClickGearCard);
		}

		private void GenerateGearData()
		{
			List<Gear> kGearInfos = Contexts.GameData.GetList<Gear>();

			int nCnt = kGearInfos.Count;

			Gear kGear = null;
			int nSpecialty = 0;
			int nPart = 0;
			string strFindGear = string.Empty;

			for (int i = 0; i < nCnt; i++)
			{
				kGear = kGearInfos[i];

				strFindGear = kGear.id;

				nSpecialty = (int)kGear.Specialty;
				nPart = (int)kGear.Part;

				// The catalogue is added to this method's two lists again on every call, so it
				// must run only once per instance. A second call would list each gear twice.
				m_dicAllGearInfos[nSpecialty][nPart].Add(kGear);

			}


			nCnt = kGearInfos.Count;

			for (int i = 0; i < nCnt; i++)
			{
				kGear = kGearInfos[i];

				strFindGear = kGear.id;

				nSpecialty = (int)kGear.Specialty;
				nPart = (int)kGear.Part;
				// This fills the level-1 list from the same source as the full list, so for now
				// both hold the same gear.
				m_dicLv1GearInfos[nSpecialty][nPart].Add(kGear);

			}


		}

		private void FindUIComponent()
		{
			Transform kTransform = m_kOwnGameObject.transform;

			Toggle kToggle = null;
			string strFindChildName = string.Empty;

			foreach (ECollectBookGearToggleType eGearToggleType in Enum.GetValues(typeof(ECollectBookGearToggleType)))
			{
				strFindChildName = eGearToggleType.ToGameObjectName();
				// Each toggle enum value needs a child object with the matching name. A missing
				// one makes GetComponent throw on null.
				kToggle = kTransform.FindDeepChild(strFindChildName).GetComponent<Toggle>();

				m_dicToggles.Add((int)eGearToggleType, kToggle);
			}

			m_kSlotGrid = kTransform.GetComponentInChildren<UICollectBookGearCardSlotGrid>(true);
		}

		private void BindToggleListener()
		{
			foreach (KeyValuePair<int, Toggle> kPair in m_dicToggles)
			{
				Toggle kToggle = kPair.Value;

				ECollectBookGearToggleType eType = (ECollectBookGearToggleType)kPair.Key;

				// eType is declared inside the loop, so each closure captures its own toggle type.
				UnityEngine.Events.UnityAction<bool> funcValueChangedListner = (bool bIsSelected) =>
				{
					// The cards are rebuilt and the sound plays on every value change, including a
					// toggle being switched off.
					OnClickToggle(bIsSelected, eType);
				};

				kToggle.onValueChanged.AddListener(funcValueChangedListner);
			}
		}

		/// <summary>
		/// 장비도감 카드 재구성
		/// </summary>
		/// <param name="eToggleType"></param>
		private void ShowGearCards(ECollectBookGearToggleType eToggleType)
		{
			GameEnums.Specialty kSpecialty = GetSpecialtyType(m_eEntryType);
			GameEnums.GearPart kPart = GetGearPartType(eToggleType);

			// Cards are drawn from the level-1 lists, while the detail popup searches the full
			// lists.
			List<Gear> kCreateCardInfos = m_dicLv1GearInfos[(int)kSpecialty][(int)kPart];

			m_kSlotGrid.ShowGearCards(kCreateCardInfos, kSpecialty, kPart);
		}

		public void OnClickToggle(bool bIsSelected, ECollectBookGearToggleType eToggleType)
		{
			ShowGearCards(eToggleType);
			Controllers.AudioController.PlaySFX("UI_SELECT", false);
		}

		/// <summary>
		/// 슬롯 그리드에서 선정된 카드 세팅
		/// </summary>
		/// <param name="kClickedCard"></param>
		private void OnClickGearCard(GearCard kClickedCard)
		{
			FF.UIOpener.OpenMenuUI(PATH_GEAR_CARD_DETAIL_INFO_POPUP, (go) =>
			{
				UICollectBookGearDetailInfoPopup kPopup = go.GetComponent<UICollectBookGearDetailInfoPopup>();

				Gear kGearInfo = ((UICollectBookGearCard)(object)kClickedCard).GearInfo;

				//리스트에서 같은 종류와 같은 레어도만 ToList

				List<Gear> kSameGradeList = FindSameGradeByGearID(kGearInfo);

				kPopup.Initialize(kGearInfo, kSameGradeList);
			});
		}

		/// <summary>
		/// 레어도 맞는 리스트 찾기
		/// </summary>
		/// <param name="kGearInfo">장비 정보</param>
		/// <returns>타입&파츠 맞는 장비 리스트</returns>
		private List<Gear> FindSameGradeByGearID(Gear kGearInfo)
		{
			string strGearID = kGearInfo.id;

			// An id such as "A_L3" gives the prefix "A". Any gear whose id contains that prefix
			// and has the same grade is matched, so substring overlaps also match.
			string[] arrSplitFindID = strGearID.Split(new string[] { "_L" }, StringSplitOptions.None);

			return m_dicAllGearInfos[(int)kGearInfo.Specialty][(int)kGearInfo.Part]
								.Where(kGear => kGear.id.Contains(arrSplitFindID[0]) && (kGear.grade == kGearInfo.grade))
								.ToList();
		}

		public override void OpenContent()
		{
			base.OpenContent();

			SetCurrentShowGearSpecialtyCollectBook();

			ShowGearCards(ECollectBookGearToggleType.WEAPON);
		}

		public override void CloseContent()
		{
			base.CloseContent();


			// SetIsOnWithoutNotify puts WEAPON back as the selection without firing OnClickToggle.
			// Keys 0 to 2 follow the toggle enum order.
			m_dicToggles[0].SetIsOnWithoutNotify(true);

			m_dicToggles[1].SetIsOnWithoutNotify(false);

			m_dicToggles[2].SetIsOnWithoutNotify(false);
		}

		/// <summary>
		/// 현재 진입한 장비 도감 타입정보 세팅
		/// </summary>
		void SetCurrentShowGearSpecialtyCollectBook()
		{
			m_eEntryType = m_kInfoBridge.GearEntryType;
		}

		private GameEnums.Specialty GetSpecialtyType(ECollectBookGearEntryType eEntryType)
		{
			// Any entry type not listed here stays NONE, and the lookup in ShowGearCards then
			// fails.
			GameEnums.Specialty kSpecialty = GameEnums.Specialty.NONE;

			switch (eEntryType)
			{
				case ECollectBookGearEntryType.DEFENSE:
					kSpecialty = GameEnums.Specialty.TNK;
					break;
				case ECollectBookGearEntryType.OFFENSE:
					kSpecialty = GameEnums.Specialty.FLEX;
					break;
				case ECollectBookGearEntryType.SUPPORT:
					kSpecialty = GameEnums.Specialty.SPT;
					break;
			}

			return kSpecialty;
		}

		private GameEnums.GearPart GetGearPartType(ECollectBookGearToggleType eGearToggleType)
		{
			GameEnums.GearPart kGearPart = GameEnums.GearPart.GA;
			switch (eGearToggleType)
			{
				case ECollectBookGearToggleType.WEAPON:
					kGearPart = GameEnums.GearPart.GA;
					break;
				case ECollectBookGearToggleType.ARMOR:
					kGearPart = GameEnums.GearPart.GB;
					break;
				case ECollectBookGearToggleType.ACCESSORIES:
					kGearPart = GameEnums.GearPart.GC;
					break;
			}

			return kGearPart;
		}

		public override void Destroy()
		{
			base.Destroy();

			foreach (KeyValuePair<int, Toggle> kPair in m_dicToggles)
			{
				// Listeners are removed before the dictionary is dropped, so the toggles no longer
				// call back into this object.
				kPair.Value.onValueChanged.RemoveAllListeners();
			}

			m_dicToggles.Clear();
			m_dicToggles = null;
		}

	}

}
