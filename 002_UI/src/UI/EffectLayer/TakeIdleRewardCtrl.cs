/*
 * Flies reward icons from a start point to on-screen targets such as the gold counter, diamond
 * counter, hero icon or inventory. It listens for ITakeIdleRewardEventHandler calls on the
 * EventManager while enabled, and each call becomes a series of staggered "ship" objects taken
 * from SPAPool. Each ship is given a start position, a target position, a delay and move timings
 * from the TakeIdleRewardEffectSO config. A ship deinitialises itself and goes back to the pool in
 * its completion callback. Start and target positions are read live from the objects passed to
 * SetLocationObjs, so that call has to come before any drops for the ships to aim anywhere but the
 * world origin.
 */
using FF;
using FF.Types.Valu;
using UI.Asset;
using UnityEngine;
using ValuObj = FF.Types.Valu.ValuObj;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace UI.EffectLayer
{
    public class TakeIdleRewardCtrl : MonoBehaviour, ITakeIdleRewardEventHandler
    {
        /// <summary>
        /// Inven is an alias with the same value as Inventory. Crystal has no case in
        /// GetTargetLocPos, so ships sent there fly to Vector3.zero.
        /// </summary>
        public enum TargetLoc
        {
            HeroIcon, ValuGold, Inventory, ValuDiamond,
            Crystal,
            Inven = Inventory,
        }

        /// <summary>
        /// rect.rect.center is in the RectTransform's local space and is measured from the pivot,
        /// so TransformPoint returns the world position of the rect's visual centre whatever the
        /// pivot is. A destroyed or unset object gives Vector3.zero.
        /// </summary>
        private static Vector3 GetRectCenterPos(GameObject go)
        {
            if (!go)
                return Vector3.zero;

            RectTransform rect = go.GetComponent<RectTransform>();
            return rect.TransformPoint(rect.rect.center);
        }

        private GameObject _goHeroIconLoc;
        private GameObject _goValuGoldLoc;
        private GameObject _goValuDiamondLoc;
        private GameObject _goInventoryLoc;
        private GameObject _goChestBoxLoc;

        /// <summary>
        /// These are recomputed on every read, so ships aim at wherever the anchor objects sit at
        /// spawn time, even after a layout change.
        /// </summary>
        private Vector3 HeroIconPos { get { return GetRectCenterPos(_goHeroIconLoc); } }
        private Vector3 ValuGoldPos { get { return GetRectCenterPos(_goValuGoldLoc); } }
        private Vector3 ValuDiamondPos { get { return GetRectCenterPos(_goValuDiamondLoc); } }
        private Vector3 InventoryPos { get { return GetRectCenterPos(_goInventoryLoc); } }
        private Vector3 ChestBoxPos { get { return GetRectCenterPos(_goChestBoxLoc); } }

        /// <summary>
        /// Stores the anchor objects behind the position properties. chestBoxLoc is the default
        /// origin for both ship kinds, and the other four are destinations.
        /// </summary>
        public void SetLocationObjs(GameObject heroIconLoc, GameObject valuGoldLoc, GameObject valuDiamondLoc, GameObject invenLoc, GameObject chestBoxLoc)
        {
            _goHeroIconLoc = heroIconLoc;
            _goValuGoldLoc = valuGoldLoc;
            _goValuDiamondLoc = valuDiamondLoc;
            _goInventoryLoc = invenLoc;
            _goChestBoxLoc = chestBoxLoc;
        }

        /// <summary>
        /// Maps a target to its anchor's centre. The chest box is only an origin and is not a
        /// TargetLoc.
        /// </summary>
        public Vector3 GetTargetLocPos(TargetLoc tl)
        {
            switch (tl)
            {
                case TargetLoc.HeroIcon: return HeroIconPos;
                case TargetLoc.ValuGold: return ValuGoldPos;
                case TargetLoc.Inventory: return InventoryPos;
                case TargetLoc.ValuDiamond: return ValuDiamondPos;
                default: return Vector3.zero;
            }
        }

        //// MonoBehaviour's override-able methods
        // ////////////////////////////////////////

        private void OnEnable()
        {
            // Registering on gameObject ties event delivery to the enabled state, so drops raised
            // while this is disabled produce no ships.
            FF.GameInst.EventManager.StartListening<ITakeIdleRewardEventHandler>(gameObject);
        }

        private void OnDisable()
        {
            FF.GameInst.EventManager.StopListening<ITakeIdleRewardEventHandler>(gameObject);
        }

        //// ITakeIdleRewardEventHandler's methods
        // ///////////////////////////////////////////////////////////////////////

        public void EnqueueValuIconDrops(List<ValuObj> valuObjs)
        {
            var effectSO = Views.Config.TakeIdleRewardEffectSO.GetStatic();

            // drop
            float perIconDelay = 0.0f;
            // Every value goes to Inventory, and the delays grow by IconGap per item: with IconGap
            // 0.2 the delays are 0, 0.2, 0.4 and so on.
            foreach (var valuObj in valuObjs)
            {
                AddValuIconShip(valuObj, perIconDelay, TargetLoc.Inventory);
                perIconDelay += effectSO.IconGap;
            }
        }

        /// <summary>
        /// Sends one curved image ship per counted unit, from startPos or from the chest box when
        /// startPos is Vector3.zero.
        /// </summary>
        public void EnqueueIconImageDrops(List<ValuObj> valuObjs, Vector3 startPos)
        {
            // per image info
            var effectSO = Views.Config.TakeIdleRewardEffectSO.GetStatic();

            // drop
            float groupStartDelay = 0.0f;
            foreach (var valuObj in valuObjs)
            {
                // Only CRN and UNT values produce ships. Any other category is skipped and does
                // not advance groupStartDelay.
                if (valuObj.Category == Category.CRN || valuObj.Category == Category.UNT)
                {
                    string assetbundleName = valuObj.GetIconThumbnailAssetBundleName();
                    string iconImagePath = valuObj.GetIconThumbnailPath();

                    long DROP_LIMIT = 1000;
                    // Caps the ships per value at 1000, so a count of 50000 still spawns 1000
                    // images.
                    long dropItemNumLimited = System.Math.Min(DROP_LIMIT, valuObj.GetCount());

                    TargetLoc targetLoc;
                    // Gold flies to the gold counter, diamond and FIREGEM to the diamond counter,
                    // other currencies to the inventory, and units to the hero icon.
                    switch (valuObj.Category)
                    {
                        case Category.CRN:
                            if (valuObj.CRN.Type == CrnType.gold)
                                targetLoc = TargetLoc.ValuGold;
                            else if (valuObj.CRN.Type == CrnType.diamond || valuObj.CRN.Type == CrnType.FIREGEM)
                                targetLoc = TargetLoc.ValuDiamond;
                            else
                                targetLoc = TargetLoc.Inventory;
                            break;

                        case Category.UNT:
                            targetLoc = TargetLoc.HeroIcon;
                            break;

                        default:
                            targetLoc = TargetLoc.Inventory;
                            break;
                    }

                    float perImageDelay = groupStartDelay;

                    // Images inside a value are spaced by ImageGap, and each value starts
                    // ImageGroupGap after the previous one. For counts 3 and 2 with ImageGap 0.1
                    // and ImageGroupGap 0.5, the delays are 0, 0.1, 0.2, then 0.5, 0.6. Groups
                    // overlap when ImageGroupGap is smaller than count times ImageGap.
                    for (int i = 0; i < dropItemNumLimited; ++i)
                    {
                        AddIconImageShip(assetbundleName, iconImagePath, perImageDelay, targetLoc, startPos);
                        perImageDelay += effectSO.ImageGap;
                    }

                    groupStartDelay += effectSO.ImageGroupGap;
                }
            }
        }

        public void EnqueueIconImageDrops(List<ValuObj> valuObjs)
        {
        }


        Vector3 GetStartPosition()
        {
            return ChestBoxPos;
        }

        /// <summary>
        /// A value ship always starts at the chest box centre and moves in a straight line over
        /// IconMoveTime once startDelay has passed.
        /// </summary>
        private void AddValuIconShip(ValuObj valuObj, float startDelay, TargetLoc targetLoc)
        {
            // create ship.gameobject (Instantiate)
            var spaShip = SPAPool.GetUI("Common/EffectLayer/TakeIdleRewardValuIconShip", transform);
            var valuIconShip = spaShip.GetComponent<TakeIdleRewardValuIconShip>();
            valuIconShip.InitValuIconShip(valuObj);
            spaShip.gameObject.SetActive(true);

            // set ship's start position
            spaShip.transform.position = GetStartPosition();

            // setup : targetloc, tweeningtime(under SO), movement
            var effectSO = Views.Config.TakeIdleRewardEffectSO.GetStatic();
            valuIconShip.SetupLinearMovement(targetLoc,
                GetTargetLocPos(targetLoc),
                startDelay,
                effectSO.IconMoveTime,
                () =>
                {
                    // Runs when the movement ends. The ship is deinitialised before it goes back
                    // to the pool, so a reused instance starts clean.
                    valuIconShip.DeinitValuIconShip();
                    SPAPool.Return(ref spaShip);
                });
        }

        /// <summary>
        /// An image ship flies a curve with waypoints placed by the SO's depth and width rates and
        /// scales from StartScale to EndScale. A startPos of Vector3.zero means no start was given,
        /// and the ship falls back to the chest box.
        /// </summary>
        private void AddIconImageShip(string assetbundleName, string iconImagePath, float startDelay, TargetLoc targetLoc, Vector3 startPos)
        {
            // create ship.gameobject (Instantiate)
            var spaShip = SPAPool.GetUI("Common/EffectLayer/TakeIdleRewardIconImageShip", transform);
            var iconImageShip = spaShip.GetComponent<TakeIdleRewardIconImageShip>();
            iconImageShip.InitIconImageShip(assetbundleName, iconImagePath);
            spaShip.gameObject.SetActive(true);

            // set ship's start position
            spaShip.transform.position = startPos == Vector3.zero ? GetStartPosition() : startPos;

            // setup : targetloc, tweeningtime(under SO), movement
            var effectSO = Views.Config.TakeIdleRewardEffectSO.GetStatic();
            iconImageShip.SetupCurveMovement(targetLoc,
                GetTargetLocPos(targetLoc),
                startDelay,
                effectSO.ImageMoveTime,
                effectSO.CurveMovementWayPointAreaMinDepthRate,
                effectSO.CurveMovementWayPointAreaMaxDepthRate,
                effectSO.CurveMovementWayPointAreaWidthRate,
                effectSO.StartScale,
                effectSO.EndScale,
                () =>
                {
                    iconImageShip.DeinitIconImageShip();
                    SPAPool.Return(ref spaShip);
                });
        }
    }
}
