/*
 * Shows a gear's region set effect: a title with the localized region name, then one line per
 * passive effect from GearRegionSetEffect for the gear's region, specialty and grade. A gear
 * without a region shows GEAR_REGION_SET_BUFF_NONE instead. In the GEAR case the text takes the
 * gear's grade color only if four checks pass, run in this order: the unit has gear in parts GA,
 * GB and GC; all three share the unit's region; each is at least the GEAR_SET_EFFECT_GRADE grade;
 * and the shown gear's grade is not above the other equipped gears'. Any failed check, and every
 * other type, leaves it gray.
 */
using FF.Types.Valu;
using GameData.JsonObject;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UI.GearDetailInfoPopup
{
    public class UIGearRegionSetEffectInfo : MonoBehaviour
    {
        #region SerializeField			

        [SerializeField] private LocalizedText m_kSetEffectText;
        #endregion

        #region Public methods

        /// <summary>
        /// COLD_GEAR and VALU_OBJ skip the unit checks, so their text stays gray.
        /// </summary>
        public void Initialize(EGearDetailInfoType ePopupType, int nUnitEntityID, Gear kGearData)
        {
            switch(ePopupType)
            {
                case EGearDetailInfoType.GEAR:
                    SetGearSetEffectTextByGear(nUnitEntityID, kGearData);
                    break;

                case EGearDetailInfoType.VALU_OBJ:
                case EGearDetailInfoType.COLD_GEAR:
                    SetGearSetEffectText(kGearData);
                    break;

            }

        }
        #endregion

        #region Private methods

        private void SetGearSetEffectTextByGear(int nUnitEntityID, Gear kGearData)
        {
            if(string.IsNullOrEmpty(kGearData.region))
            {
                SetEffectTextColor(false);
                m_kSetEffectText.SetText("GEAR_REGION_SET_BUFF_NONE");
                return;
            }

            WorldEntity unitEntity = Contexts.World.GetEntityWithId(nUnitEntityID);   

            // The later checks look up gear entities by the three part guids. They run only after
            // this check confirms all three guids are non-empty.
            if(unitEntity == null || !IsEquipedAllPartGear(unitEntity))
            {
                SetEffectTextColor(false);
                SetEffectText(kGearData);
                return;
            }

            // All three parts and the unit must share one Region.
            if(!IsAllPartSameRegion(unitEntity))
            {
                SetEffectTextColor(false);
                SetEffectText(kGearData);
                return;
            }   

            if(!IsRequireGradeSetEffect(unitEntity))
            {
                SetEffectTextColor(false);
                SetEffectText(kGearData);
                return;
            }


            // Reached only when all earlier checks pass; this last one compares grades among the
            // equipped gear.
            if(IsRegionSetEffectOn(unitEntity,kGearData))
            {
                // The gear's own grade chooses the active color.
                SetEffectTextColor(true,kGearData.grade);
                SetEffectText(kGearData);
            }
            else
            {
                SetEffectTextColor(false);
                SetEffectText(kGearData);
            }

       
        }

        private void SetGearSetEffectText(Gear kGearData)
        {
            SetEffectTextColor(false);

            if(string.IsNullOrEmpty(kGearData.region))
            {
                m_kSetEffectText.SetText("GEAR_REGION_SET_BUFF_NONE");
                return;
            }

            SetEffectText(kGearData);
        }

        /// <summary>
        /// Lines are joined with "\n" and no trailing newline, so a title plus two effects gives
        /// three lines.
        /// </summary>
        private void SetEffectText(Gear kGearData)
        {
            GearRegionSetEffect regionSetEffect = Contexts.GameData.GetGearRegionSetEffect(kGearData.region, kGearData.Specialty, kGearData.grade);
            string              regionText      = Contexts.Meta.TextService.Get("UNIT_REGION_" + kGearData.region);

            List<string>        texts           = new List<string>();

            // The title key takes the localized region name as its argument.
            texts.Add(Contexts.Meta.TextService.Get("GEAR_REGION_SET_BUFF_TITLE", regionText));

            foreach(PassiveEffect pe in regionSetEffect.Effects)
            {
                texts.Add(pe.GetEffectTextFull());
            }

            m_kSetEffectText.text.text = string.Join("\n", texts.ToArray());
        }

        /// <summary>
        /// nGrade is read only when bIsActiveColor is true. It is turned into a GradeName to pick a
        /// color from the grade color list.
        /// </summary>
        private void SetEffectTextColor(bool bIsActiveColor, int nGrade = -1)
        {
            if(bIsActiveColor)
                m_kSetEffectText.text.color = Contexts.Meta.GetGradeColorList().GetColorForGrade(GameEnums.GradeConvert.GearGradeToName(nGrade));
            else
                m_kSetEffectText.text.color = Color.gray;
                
        }


        /// <summary>
        /// A part counts as equipped when its gearGuid is non-empty.
        /// </summary>
        private bool IsEquipedAllPartGear(WorldEntity kUnitEntity)
        {
            string gearAGuid     = kUnitEntity.worldUnitGearPartGA.gearGuid;
            string gearBGuid     = kUnitEntity.worldUnitGearPartGB.gearGuid;
            string gearCGuid     = kUnitEntity.worldUnitGearPartGC.gearGuid;

            return !string.IsNullOrEmpty(gearAGuid) && !string.IsNullOrEmpty(gearBGuid) && !string.IsNullOrEmpty(gearCGuid);
        }

        private bool IsAllPartSameRegion(WorldEntity kUnitEntity)
        {
            string gearAGuid     = kUnitEntity.worldUnitGearPartGA.gearGuid;
            string gearBGuid     = kUnitEntity.worldUnitGearPartGB.gearGuid;
            string gearCGuid     = kUnitEntity.worldUnitGearPartGC.gearGuid;

            Gear gearAData = Contexts.World.GetEntityWithWorldGearGuid(gearAGuid).worldGDGear.GDGear;
            Gear gearBData = Contexts.World.GetEntityWithWorldGearGuid(gearBGuid).worldGDGear.GDGear;
            Gear gearCData = Contexts.World.GetEntityWithWorldGearGuid(gearCGuid).worldGDGear.GDGear;

            // The three gear regions and the unit's Region must all be equal.
            return gearAData.Region == gearBData.Region && 
                   gearAData.Region == gearCData.Region && 
                   gearAData.Region == kUnitEntity.worldGDUnit.GDUnit.Region;
        }

        private bool IsRequireGradeSetEffect(WorldEntity kUnitEntity)
        {
            string gearAGuid     = kUnitEntity.worldUnitGearPartGA.gearGuid;
            string gearBGuid     = kUnitEntity.worldUnitGearPartGB.gearGuid;
            string gearCGuid     = kUnitEntity.worldUnitGearPartGC.gearGuid;

            Gear gearAData = Contexts.World.GetEntityWithWorldGearGuid(gearAGuid).worldGDGear.GDGear;
            Gear gearBData = Contexts.World.GetEntityWithWorldGearGuid(gearBGuid).worldGDGear.GDGear;
            Gear gearCData = Contexts.World.GetEntityWithWorldGearGuid(gearCGuid).worldGDGear.GDGear;

            List<Gear> gears = new List<Gear>{ gearAData,gearBData,gearCData};
            bool bReturn = true;
            // Any part whose GradeName is below this threshold makes the result false.
            GameEnums.GradeName gradeName = GameEnums.GradeConvert.GearGradeToName(Contexts.GetConstant<int>("GEAR_SET_EFFECT_GRADE"));
            
            for(int i = 0; i < gears.Count; i++)
            {
                if (gradeName > gears[i].GradeName)
                {
                    bReturn = false;
                    break;
                }
            }

            return bReturn;
        }

        private bool IsRegionSetEffectOn(WorldEntity kUnitEntity, Gear kCurrnetGearData)
        {
            string gearAGuid     = kUnitEntity.worldUnitGearPartGA.gearGuid;
            string gearBGuid     = kUnitEntity.worldUnitGearPartGB.gearGuid;
            string gearCGuid     = kUnitEntity.worldUnitGearPartGC.gearGuid;

            Gear gearAData = Contexts.World.GetEntityWithWorldGearGuid(gearAGuid).worldGDGear.GDGear;
            Gear gearBData = Contexts.World.GetEntityWithWorldGearGuid(gearBGuid).worldGDGear.GDGear;
            Gear gearCData = Contexts.World.GetEntityWithWorldGearGuid(gearCGuid).worldGDGear.GDGear;

            List<Gear> gears = new List<Gear>{ gearAData,gearBData,gearCData};

            bool bReturn = true;

            // Every entry whose id matches the shown gear is dropped, so a part holding gear with
            // the same id is not compared either.
            gears = gears.Where(kGearData => kGearData.id != kCurrnetGearData.id).ToList();

            for(int i = 0; i < gears.Count; i++)
            {
                // The effect is on only if the shown gear's grade is not above any remaining
                // grade. Shown 3 against 3 and 4 is true; shown 4 against 3 and 4 is false.
                if(kCurrnetGearData.grade > gears[i].grade)
                {
                    bReturn = false;
                    break;
                }
            }

            return bReturn;
        }

        void OnDestroy()
		{
            m_kSetEffectText = null;
		}
        #endregion
    }
}
