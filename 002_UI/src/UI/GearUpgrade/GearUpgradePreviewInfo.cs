using System;

namespace UI.GearUpgrade
{
    /// <summary>
    /// Running preview of a gear upgrade while materials are picked: the points the picked
    /// materials add, the total the calculator reached and the upgrade step that total leads to.
    /// Step requirements are the gear grade's GearUpgradePointReq points, counted from step 0.
    /// </summary>
    public class GearUpgradePreviewInfo
    {
        private int m_nGearEntityID;
        private int m_nGearGrade;

        public int PreviewStackedPoint { get; private set; }
        public int PreviewCalculateStackedPoint { get; set; }
        public int PreviewNextUpgradeStep { get; private set; }

        public void Initialize(int nGearEntityID)
        {
            m_nGearEntityID = nGearEntityID;
            m_nGearGrade = Contexts.World.GetEntityWithId(nGearEntityID).worldGDGear.GDGear.grade;
            PreviewStackedPoint = 0;
            PreviewCalculateStackedPoint = 0;
            PreviewNextUpgradeStep = 0;
        }

        /// <summary>
        /// Points needed from step 0 to reach nUpgradeStep; step 0 needs none.
        /// </summary>
        public int GetRequireUpgradeStepPoint(int nUpgradeStep)
        {
            if (nUpgradeStep <= 0)
                return 0;
            return Contexts.GameData.GetGearUpgradePointReq(m_nGearGrade, nUpgradeStep).point;
        }

        /// <summary>
        /// The gear keeps its points counted from its current step; this adds the points of the
        /// steps it has already passed, so the result is counted from step 0.
        /// </summary>
        public int CalculateUpdateStatckedPoint(int nGearUpgradeStep, int nGearUpgradeStackedPoint)
        {
            return GetRequireUpgradeStepPoint(nGearUpgradeStep) + nGearUpgradeStackedPoint;
        }

        /// <summary>
        /// The preview never shows less than the requirement of a step already passed.
        /// </summary>
        public void CorrectPreviewCalculateStackedPoint(int nPassedUpgradeStep)
        {
            PreviewCalculateStackedPoint = Math.Max(PreviewCalculateStackedPoint, GetRequireUpgradeStepPoint(nPassedUpgradeStep));
        }

        public void IncreasePreviewStackedPoint(int nPoint)
        {
            PreviewStackedPoint += nPoint;
        }

        public void DecreasePreviewStackedPoint(int nPoint)
        {
            PreviewStackedPoint = Math.Max(0, PreviewStackedPoint - nPoint);
        }

        public void SetPreviewNextUpgradeStep(int nUpgradeStep)
        {
            PreviewNextUpgradeStep = nUpgradeStep;
        }

        public void CleanUp()
        {
            m_nGearEntityID = 0;
            m_nGearGrade = 0;
            PreviewStackedPoint = 0;
            PreviewCalculateStackedPoint = 0;
            PreviewNextUpgradeStep = 0;
        }
    }
}
