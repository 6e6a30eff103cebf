/*
 * Builds a combined Spine skin from a body skin and optional costume skins found in the skeleton
 * data, adding each one into a single new skin in order.
 */
using System.Collections.Generic;
using Spine;
using Spine.Unity;

namespace Views
{
    public static class UnitSkin
    {
        public static Skin CreateSkin(SkeletonData skeletonData, string bodySkinID, string bodySuffix, List<string> cosSkins = null)
        {
            Skin realSkin = new Skin("UnitSkinGenerated");

            // Body skin names join a prefix, the id and the suffix, e.g. id 01 and suffix base
            // give body:01_base; a name that is not found yields null and is skipped.
            Skin bodySkin = skeletonData.FindSkin("body:" + bodySkinID + "_" + bodySuffix);
            AddSkinEntries(bodySkin, realSkin);

            if (cosSkins != null)
            {
                foreach (string cossID in cosSkins)
                {
                    Skin skin = skeletonData.FindSkin(cossID);
                    AddSkinEntries(skin, realSkin);
                }
            }

            return realSkin;
        }

        public static void AddSkinEntries(Skin source, Skin destination)
        {
            if (source == null || destination == null)
            {
                return;
            }

            destination.AddSkin(source);
        }
    }
}
