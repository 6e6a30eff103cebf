/*
 * Pools badge dots keyed by ViewType. Create instantiates the common BadgeDot prefab, throws when
 * the prefab or its BadgeDot component is missing, and stamps the view type on the dot. PreReturn
 * reads that view type back, so each dot returns to the bucket it was taken from.
 */
using Meta;
using UnityEngine;
using Utilities;

namespace UI.Badge
{
    public class BadgeDotPool : GameObjectPool<ViewType, BadgeDot>
    {
        public static BadgeDotPool Instance
        {
            get { return BaseInstance as BadgeDotPool; }
        }

        protected override BadgeDot Create(ViewType viewType, Transform newParent = null, bool worldPositionStays = false)
        {
            PrefabAsset pa = Contexts.Meta.AssetService.LoadAssetPrefab("ui", "Common/BadgeDot");
            if (pa == null)
                throw new FFException("prefab UI/Common/BadgeDot not found.");

            BadgeDot badgeDot = pa.CreateInst(newParent ? newParent : transform, worldPositionStays).GetComponent<BadgeDot>();
            if (!badgeDot)
                throw new FFException("Common/BadgeDot doesn't have BadgeDot component.");

            badgeDot.SetViewType(viewType);

            return badgeDot;
        }

        protected override ViewType PreReturn(BadgeDot badgeDot)
        {
            return badgeDot.ViewType;
        }
    }
}
