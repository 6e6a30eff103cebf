/*
 * Builds a level 1 unit card from a Unit definition by instantiating background, frame, region,
 * specialty, skill and thumbnail objects under their panels. Each setup step records the created
 * object for Clear and its Image for gray-scale switching. This lets UpdateCardGrayScale tint
 * every part at once from the unit's linked hero-stats value. Clear destroys the created objects
 * so that Initialize can run again, and OnDestroy releases everything when the card itself goes
 * away.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using GameData.JsonObject;
using Meta;
using UI.UnitCard.Valu;
using UnityEngine;
using UnityEngine.UI;
using GameEnums;

namespace UI.UnitCard.Valu
{
  using Unit = GameData.JsonObject.Unit;
  public class ValuUnitCard : MonoBehaviour
  {
	  [SerializeField]
	  Material m_kGrayScaleMaterial = null;
	  [SerializeField]
	  UnitThumbnail m_kUnitThumbnail = null;
	  [SerializeField]
	  UnitCardFrameColorSetter m_kUnitCardFrameColorSetter = null;
	  [SerializeField]
	  Transform m_kRarityBackgroundPanel = null;
	  [SerializeField]
	  Transform m_kRegionIconPanel = null;
	  [SerializeField]
	  Transform m_kActiveSkillIconPanel = null;
	  [SerializeField]
	  public UnitSpecialtyIcon m_kUnitSpecialtyIcon = null;
	  [SerializeField]
	  UnitLevel m_kUnitLevel = null;
	  [SerializeField]
	  UnitSkinNameText m_kUnitSkinNameText = null;
	  [SerializeField]
	  UnitShortNameText m_kUnitShortNameText = null;

	  
	  /// <summary>
	  /// Every object created by the Set methods; Clear destroys these objects and empties the
	  /// list.
	  /// </summary>
	  List<GameObject> m_listClearObjects = new List<GameObject>();
	  /// <summary>
	  /// Images whose material SetCardColorScale swaps; the frame step adds two, the other image
	  /// steps add one each.
	  /// </summary>
	  List<Image> m_listGrayScaleTargets = new List<Image>();

	  /// <summary>
	  /// Assigned in Initialize before any Set method loads an asset through it.
	  /// </summary>
	  IUnityAssetService s_kAssetService = null;

	  GradeName unitGradeName;

	  public void Initialize(Unit kUnitInfo)
	  {
			int nMaxLevel = Contexts.World.GetTotalUnitMaxLevel((int)kUnitInfo.rarity_s);

			// 1LV 기준
		  int nLevel = 1;

		  unitGradeName = kUnitInfo.GradeName;

		  // Must come before the Set calls below, because the background, region and skill steps
		  // load through this service. Calling Initialize again without Clear adds to both lists.
		  s_kAssetService = Contexts.Meta.AssetService;

		  SetRarityBackground(kUnitInfo.GradeName);

		  SetCardFrame((int)kUnitInfo.rarity_s);

		  SeteRegionIcon(kUnitInfo.region_s);

		  SetSpecailityIcon(kUnitInfo.Specialty);

			SetActiveSkillIcon(kUnitInfo);

		  SetThumbnail(kUnitInfo.thumbnailPrefabPath);

		  SetUnitSkinName(kUnitInfo.SkinNameTextID);

		  SetUnitShortName(kUnitInfo.FamilyNameTextID);
		  
		  UpdateLevelText(nLevel);
	  }

	  /// <summary>
	  /// Valu UnitCard Color Scale 제어
	  /// </summary>
	  /// <param name="strUnitID"></param>
	  public void UpdateCardGrayScale(string strUnitID)
	  {
		  WorldEntity kUnitLinkEntity = Contexts.World.GetHeroStatsUnitEntity(strUnitID);

		  // A value of 0 or less switches every recorded Image to the gray-scale material; any
		  // positive value, such as 3, restores the default.
		  if (kUnitLinkEntity.worldHeroStatsUnitValues.Value.get <= 0)
		  {
			  SetCardColorScale(true);
		  }
		  else
		  {
			  SetCardColorScale(false);
		  }
	  }

		public void UpdateLevelText(int nLevel)
		{
			m_kUnitLevel.SetLevelText(nLevel);
		}

		/// <summary>
		/// UnitCard Grade 배경 설정
		/// </summary>
		/// <param name="gradeName"></param>
		void SetRarityBackground(GradeName gradeName)
		{
		  // The GradeName member's name becomes the last path segment within the ui_unitcard
		  // bundle.
		  string strAssetPath = $"GradeBackground/{gradeName}";
		  GameObject kBackground = s_kAssetService.LoadAssetPrefab("ui_unitcard", strAssetPath).CreateInst(m_kRarityBackgroundPanel, false);
		  Image kImage = kBackground.GetComponent<Image>();
		  kBackground.transform.localScale = Vector3.one;

		  m_listGrayScaleTargets.Add(kImage);
		  m_listClearObjects.Add(kBackground);

	  }

	  /// <summary>
	  /// 인형 카드 프레임 설정
	  /// </summary>
	  /// <param name="nRarirty"></param>
	  void SetCardFrame(int nRarirty)
		{
			// The frame object comes from the color setter by rarity, and both its Image and the
			// jewel's Image are recorded for gray-scale switching.
			GameObject kFrameObj = m_kUnitCardFrameColorSetter.SetByRarity(nRarirty);

			Image kFrameImage = kFrameObj.GetComponent<Image>();
			// The frame prefab must have a direct child named GradeJewel, or GetComponent is
			// called on null and throws.
			Image kJewelImage = kFrameObj.transform.Find("GradeJewel").GetComponent<Image>();
			kFrameObj.transform.localScale = Vector3.one;

			m_listGrayScaleTargets.Add(kFrameImage);
			m_listGrayScaleTargets.Add(kJewelImage);
			m_listClearObjects.Add(kFrameObj);
		}

	  /// <summary>
	  /// 인형 지역 아이콘 설정
	  /// </summary>
	  /// <param name="strRegion"></param>
	  void SeteRegionIcon(string strRegion)
	  {
			string strAssetPath = GetRegionIconPath(strRegion);
		  GameObject kRegionObj = s_kAssetService.LoadAssetPrefabUI(strAssetPath).CreateInst(m_kRegionIconPanel, false);
		  Image kIconImage = kRegionObj.GetComponentInChildren<Image>(true);
		  kRegionObj.transform.localScale = Vector3.one;

		  m_listGrayScaleTargets.Add(kIconImage);
		  m_listClearObjects.Add(kRegionObj);

	  }

		/// <summary>
		/// 인형 특성 아이콘 설정
		/// </summary>
		/// <param name="eSpecailty"></param>
		void SetSpecailityIcon(GameEnums.Specialty eSpecailty)
		{
			GameObject kICon = m_kUnitSpecialtyIcon.SetSpecialty(eSpecailty);
			Image kIconImage = kICon.GetComponentInChildren<Image>(true);
			kICon.transform.localScale = Vector3.one;

			m_listGrayScaleTargets.Add(kIconImage);
			m_listClearObjects.Add(kICon);

		}

		/// <summary>
		/// Active 스킬 아이콘 설정
		/// </summary>
		/// <param name="kUnitInfo"></param>
		void SetActiveSkillIcon(Unit kUnitInfo)
		{
			string strActiveSkillAsset = GetActiveSkillIconPath(kUnitInfo);

			// Combined with GetActiveSkillIconPath, the prefab loaded from the ui bundle is
			// "UIImage/UnitSkillIcons/" followed by the default active skill's icon path.
			GameObject kActiveIconObj = s_kAssetService.LoadAssetPrefab("ui", "UIImage/"+ strActiveSkillAsset).CreateInst(m_kActiveSkillIconPanel, false);
			Image kIconImage = kActiveIconObj.GetComponent<Image>();
			kActiveIconObj.transform.localScale = Vector3.one;

			m_listGrayScaleTargets.Add(kIconImage);
			m_listClearObjects.Add(kActiveIconObj);
		}


		void SetThumbnail(string strThumbnailPath)
		{
			// UnitThumbnail destroys its previous instance before creating this one.
			GameObject kThumbnail = m_kUnitThumbnail.SetThumbnail(strThumbnailPath);
			Image kThumbnailImage = kThumbnail.GetComponent<Image>();

			m_listGrayScaleTargets.Add(kThumbnailImage);
			m_listClearObjects.Add(kThumbnail);

		}


	  void SetUnitSkinName(string strTextID)
	  {
		  m_kUnitSkinNameText.SetNameText(strTextID);
		}

	  void SetUnitShortName(string strTextID)
	  {
			m_kUnitShortNameText.SetNameText(strTextID);
	  }


	  void SetCardColorScale(bool bIsGrayScale)
	  {
			int nListCont = m_listGrayScaleTargets.Count;
			// A null material makes the Image fall back to Unity's default UI material, which
			// undoes the gray scale.
			Material kMaterial = bIsGrayScale ? m_kGrayScaleMaterial : (Material)null;
			for (int i = 0; i < nListCont; i++)
			{
				m_listGrayScaleTargets[i].material = kMaterial;
			}

		}

	  /// <summary>
	  /// 지역 Icon Path
	  /// </summary>
	  /// <param name="strRegion"></param>
	  /// <returns></returns>
		string GetRegionIconPath(string strRegion)
		{
			string strPath = $"Common/RegionIcon/{strRegion}";
			return strPath;
		}

		/// <summary>
		/// Active 스킬 아이콘
		/// </summary>
		/// <param name="kUnitInfo"></param>
		/// <returns></returns>
		string GetActiveSkillIconPath(Unit kUnitInfo)
	  {
		  return $"UnitSkillIcons/{kUnitInfo.GetDefaultActiveSkill().GetConcept().iconPath}";
	  }

	  /// <summary>
	  /// Grade Name 반환
	  /// </summary>
	  /// <returns></returns>
	  public GradeName GetUnitGradeName()
	  {
			return unitGradeName;
	  }

	  public void Clear()
	  {
			// Destroys every recorded object and empties both lists, so a later Initialize starts
			// from an empty card.
			m_listGrayScaleTargets.Clear();

			int nListCont = m_listClearObjects.Count;
			for (int i = 0; i < nListCont; i++)
			{
				Destroy(m_listClearObjects[i]);
			}

			m_listClearObjects.Clear();
		}

		void OnDestroy()
	  {
		  // Destroys the GameObject of every recorded Image, then drops all references and asks
		  // the thumbnail and specialty icon components to clear their own instances.
		  int nListCont = m_listGrayScaleTargets.Count;

		  for (int i = 0; i < nListCont; i++)
		  {
			  Destroy(m_listGrayScaleTargets[i].gameObject);
		  }

		  m_listClearObjects.Clear();
		  m_listClearObjects = null;
		  m_listGrayScaleTargets.Clear();
		  m_listGrayScaleTargets = null;

		  m_kUnitThumbnail.ClearThumbnail();
		  m_kUnitThumbnail = null;

		  m_kUnitSpecialtyIcon.Clear();
		  m_kUnitSpecialtyIcon = null;

		  m_kUnitCardFrameColorSetter = null;

		  m_kRarityBackgroundPanel = null;
		  m_kRegionIconPanel = null;
		  m_kActiveSkillIconPanel = null;
		  m_kUnitLevel = null;
		  m_kUnitSkinNameText = null;
		  m_kUnitShortNameText = null;
		  m_kGrayScaleMaterial = null;
	  }
  }
}
