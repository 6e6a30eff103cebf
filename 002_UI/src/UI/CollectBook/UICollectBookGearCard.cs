/*
 * A collection-book card that borrows its UI components from a source GearCard and shows a Gear
 * definition rather than an owned item, with its eid set to -1. Grid cards are set up by
 * Initialize and later recycled by Reset. Reset hands the card's current image objects back
 * through a callback and takes new ones from a GearCardReuseElement. Popup cards use
 * InitializeByDetailInfoPopup, which draws all panels at once.
 */
using GameData.JsonObject;
using System;
using UI.UnitCard;
using UnityEngine;

namespace UI.CollectBook
{
	public class UICollectBookGearCard : UI.GearCard
	{
		private Action<GearCardReuseElement> m_funcRetrunReuseObject = null;

		public Gear GearInfo { get => _gearData; }
		/// <summary>
		/// Leaves the panels undrawn and attaches funcOnClickCard to a new ClickEvent. The return
		/// callback stored here is needed later by ReturnReuseCardElementObject.
		/// </summary>
		public void Initialize(UI.GearCard kSourceGearCard, Gear kGearData, Action<GearCard> funcOnClickCard, Action<GearCardReuseElement> funcReturnReuseObjects)
		{
			CopyGearCardUIComponent(kSourceGearCard);

			_gearEid = -1;

			_gearData = kGearData;


			m_funcRetrunReuseObject = funcReturnReuseObjects;

			ClickEvent = new GearCardClickEvent();
			ClickEvent.AddListener(funcOnClickCard.Invoke);

			Button.onClick.AddListener(OnClickButton);

			CountText.enabled = false;
			LockPanel.SetActive(false);
			EnchantIcon.SetActive(false);
			VoidEnchantIcon.SetActive(false);

		}

        /// <summary>
        /// Sets no return callback, so ReturnReuseCardElementObject and Reset need a prior call to
        /// Initialize.
        /// </summary>
        public void InitializeByDetailInfoPopup(UI.GearCard kSourceGearCard, Gear kGearData)
        {
            CopyGearCardUIComponent(kSourceGearCard);

            _gearEid = -1;

            _gearData = kGearData;

            UpdateThumbnailPanel();

            UpdateGradeIconPanel();

            UpdateFramePanel();

            UpdateLockPanel();

            UpdateNameText();

            UpdateLevelText();

            UpdateSpecialtyIconPanel();

            CountText.enabled = false;
            LockPanel.SetActive(false);
            EnchantIcon.SetActive(false);
            VoidEnchantIcon.SetActive(false);

            

        }

        /// <summary>
        /// UI 요소 재활용하여 카드 재세팅 
        /// </summary>
        /// <param name="kGearInfo"></param>
        /// <param name="kReuseObject"></param>
        public void Reset(Gear kGearInfo, GearCardReuseElement kReuseObject)
		{
			_gearEid = -1;
			_gearData = kGearInfo;

			//이미지 같은 UI오브젝트는 재활용
			ReturnReuseCardElementObject();
			// The old objects must be returned before new ones are adopted, because
			// UpdateReuseObjest overwrites the same four fields.
			UpdateReuseObjest(kReuseObject);

			UpdateNameText();
			UpdateLevelText();
		}

		public void UpdateLevelText(int nLevel)
		{
		}

		private void UpdateReuseObjest(GearCardReuseElement kReuseObject)
		{
			_thumbnail = kReuseObject.Thumbnail;
			_gradeIcon = kReuseObject.GradeIcon;
			_specialtyIcon = kReuseObject.SpecialtyIcon;
			_frame = kReuseObject.Frame;

			// Each object is moved under its panel and stretched to fill it. Every field of
			// kReuseObject must be non-null and carry a RectTransform.
			ResetChangeGameObject(_thumbnail, ThumbnailPanel.transform);
			ResetChangeGameObject(_gradeIcon, GradeIconPanel.transform);
			ResetChangeGameObject(_specialtyIcon, SpecialtyIconPanel.transform);
			ResetChangeGameObject(_frame, FramePanel.transform);

			// Clearing the element's references leaves this card as the only holder of the four
			// objects.
			kReuseObject.Thumbnail = null;
			kReuseObject.GradeIcon = null;
			kReuseObject.SpecialtyIcon = null;
			kReuseObject.Frame = null;

		}
		private void ResetChangeGameObject(GameObject kObject, Transform kParent)
		{
			var rect = kObject.GetComponent<RectTransform>();

			kObject.transform.SetParent(kParent);
			kObject.transform.localScale = Vector3.one;

			// Anchors at 0 and 1 with zero offsets make the object fill its parent exactly.
			rect.anchorMin = new Vector2(0f, 0f);
			rect.anchorMax = new Vector2(1f, 1f);

			rect.offsetMin = Vector2.zero;
			rect.offsetMax = Vector2.zero;

			kObject.SetActive(true);
		}

		public void ReturnReuseCardElementObject()
		{
			// Only non-null objects are moved into the new element, so a card that had no image
			// returns an element with null slots.
			GearCardReuseElement kReuseObjectPool = new GearCardReuseElement();

			if (_thumbnail != null)
			{
				kReuseObjectPool.Thumbnail = _thumbnail;
				_thumbnail = null;
			}

			if (_frame != null)
			{
				kReuseObjectPool.Frame = _frame;
				_frame = null;
			}

			if (_gradeIcon != null)
			{
				kReuseObjectPool.GradeIcon = _gradeIcon;
				_gradeIcon = null;
			}

			if (_specialtyIcon != null)
			{
				kReuseObjectPool.SpecialtyIcon = _specialtyIcon;
				_specialtyIcon = null;
			}

			m_funcRetrunReuseObject.Invoke(kReuseObjectPool);

		}

		public void ClearGearCard()
		{
			
		}

		/// <summary>
		/// Assigns references, so this card and the source share the same panels, texts and button
		/// rather than copies of them.
		/// </summary>
		private void CopyGearCardUIComponent(UI.GearCard SourceGearCard)
		{
			//사용할 컴포넌트는 프리팹 복사, 사용하지 않는건 초기화를 안해도됨.
			ThumbnailPanel = SourceGearCard.ThumbnailPanel;

			SpecialtyIconPanel = SourceGearCard.SpecialtyIconPanel;
			GradeIconPanel = SourceGearCard.GradeIconPanel;
			FramePanel = SourceGearCard.FramePanel;
			NameText = SourceGearCard.NameText;
			LevelText = SourceGearCard.LevelText;
			UpgradeText = SourceGearCard.UpgradeText;
			VoidUpgradeIcon = SourceGearCard.VoidUpgradeIcon;
			CountText = SourceGearCard.CountText;
			VoidEnchantIcon = SourceGearCard.VoidEnchantIcon;
			EnchantIcon = SourceGearCard.EnchantIcon;
			LockPanel = SourceGearCard.LockPanel;
			Button = SourceGearCard.Button;
		
		}
	}
}
