/*
 * Pools Icon prefabs keyed by type name and loads each one from the ui_icon bundle on demand.
 * Get(ValuObj) maps the value's category to a prefab name, fetches a pooled icon, fills it through
 * IValuIcon.InitWithValu and marks it for return. PreReturn cleans an icon and hands back its type
 * as the pool key. Icons taken this way must be returned rather than destroyed, or Icon.OnDestroy
 * throws.
 */
using FF.Types.Valu;
using Meta;
using UnityEngine;
using Utilities;

namespace UI.Icons
{
    public class IconPool : GameObjectPool<string, Icon>
    {
        public static new IconPool Instance { get { return BaseInstance as IconPool; } }

        protected override Icon Create(string type, Transform newParent = null, bool worldPositionStays = false)
        {
            // A null type is loaded with an empty name instead of failing on null.
            PrefabAsset prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_icon", type??"");
            if (prefabAsset == null)
                throw new FFException("prefab " + "Icons/" + type + " not found.");

            var icon = prefabAsset.CreateInst(newParent ? newParent : transform, worldPositionStays).GetComponent<Icon>();
            if (!icon)
                throw new FFException(type + " doesn't have Icon component.");
            
            return icon;
        }

        public static string GetIconType(ValuObj valuObj)
        {
            switch (valuObj.Category)
            {
                case Category.UNT:
                    return "UnitIcon";
                case Category.RLC:
                    return "RelicIcon";
                case Category.CRN:
                    return "CurrencyIcon";
                case Category.ITM:
                    return "ItemIcon";
                case Category.HXP:
                    return "HeroXPIcon";
                case Category.GER:
                    return "GearIcon";
                default:
                    // Only these six categories have icons; any other category throws instead of
                    // returning a name.
                    throw new FFException(string.Format("IconType not defined for Valu Category {0}", valuObj.Category));
            }
        }
        
        public Icon Get(ValuObj valuObj, Transform newParent = null, bool worldPositionStays = false)
        {
            string iconType = GetIconType(valuObj);
            if (string.IsNullOrEmpty(iconType))
                throw new FFException(string.Format("No IconType defined for {0}", valuObj));
            Icon icon = Get(iconType, newParent, worldPositionStays);
            if(!icon)
                throw new FFException("Failed to create " + iconType + " Icon");
            if(!(icon is IValuIcon valuIcon))
                throw new FFException(string.Format("{0} is not IValuIcon", icon.GetType()));
            if(!(valuIcon is Icon icon0))
                throw new FFException(string.Format("{0} doesn't extend Icon", valuIcon.GetType()));
            // Initialisation happens after the type checks, so a prefab without IValuIcon is
            // rejected before any data is applied.
            valuIcon.InitWithValu(valuObj);
            icon0.ToBeReturnedToPool = true;
            return icon0;
        }

        /// <summary>An icon of the type (the prefab name and pool key) as its class T.</summary>
        public T Get<T>(string type, Transform newParent = null, bool worldPositionStays = false) where T : Icon
        {
            // A plain cast, so if the pooled Icon is not a T, this throws InvalidCastException.
            return (T)Get(type, newParent, worldPositionStays);
        }

        protected override string PreReturn(Icon icon)
        {
            // The type is read before CleanUp so that the icon goes back under its prefab key.
            string type = icon.GetIconType();
            icon.CleanUp();
            // Clearing the flag lets a pooled icon be destroyed later without tripping OnDestroy's
            // pool check; CleanUp has already cleared IsInitialized.
            icon.ToBeReturnedToPool = false;
            return type;
        }
    }

    /// <summary>
    /// IconPool.Return called on the pool itself: IconPool.Instance.Return(icon) gives the icon back to the pool.
    /// </summary>
    public static class IconPoolEx
    {
        public static void Return(this IconPool pool, Icon icon)
        {
            IconPool.Return(icon);
        }
    }
}
