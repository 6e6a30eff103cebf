/*
 * Adds a stack count label and a region effect object to the shared gear icon, filled either
 * directly or from a ValuObj of category GER.
 */
using FF.Types;
using FF.Types.Valu;
using UI.IconComponent;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.Icons
{
    public class GearIcon : GearIconBase, IValuIcon
    {
        public Text     CountText;
        public GameObject RegionEffect;

        public int    Count         { get; protected set; }
        public bool   RegionEffectOn    { get; protected set; }
        public void Init(string gearID, int count = 0, bool regionEffectOn = false, string buffSrc = null)
        {
            base.Init(gearID);
            SetCount(count);
            SetRegionEffect(regionEffectOn);
            SetBuffSrc(buffSrc);
        }

        public void InitWithValu(ValuObj valuObj)
        {
            if (valuObj.Category != Category.GER)
                throw new FFException(string.Format("setting {0} with {1}", GetType(), valuObj));

            // A ValuObj never turns the region effect on, because both InitWithValu and SetValuObj
            // pass false.
            Init(valuObj.GER.gearID, valuObj.GER.count, false, valuObj.GetPropBuffSrc());
        }
        public void SetValuObj(ValuObj valuObj)
        {
            AssertInitialized();

            if (valuObj.Category != Category.GER)
                throw new FFException(string.Format("setting {0} with {1}", GetType(), valuObj));

            // SetGearID skips reloading the art when the ID is unchanged, so a refresh that only
            // changes the count stays cheap.
            SetGearID(valuObj.GER.gearID);
            SetCount(valuObj.GER.count);
            SetRegionEffect(false);
            SetBuffSrc(valuObj.GetPropBuffSrc());
        }
        public void SetCount(int count)
        {
            AssertInitialized();

            Count = count;
            // A count of exactly 1 leaves the label empty, so a single gear shows no number; 0
            // shows "0" and 3 shows "3".
            CountText.text = Count == 1 ? string.Empty : string.Format("{0}", Count);
        }
        public void SetRegionEffect(bool effectOn)
        {
            AssertInitialized();

            RegionEffectOn = effectOn;
            RegionEffect.SetActive(effectOn);
        }
    }
}
