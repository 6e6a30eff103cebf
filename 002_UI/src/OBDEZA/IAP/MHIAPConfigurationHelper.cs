/*
 * Registers each in-app row whose platform matches the current build with the Unity IAP
 * configuration builder, each as a consumable keyed by its in-app ID and mapped to its store
 * product ID for the row's store name.
 */
using System.Collections.Generic;
using GameData;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.Purchasing;

namespace OBDEZA.IAP
{
    public static class MHIAPConfigurationHelper
    {
        public static void PopulateConfigurationBuilder(
            ref ConfigurationBuilder builder,
            DataTable<InApp> dTableInApp
        )
        {
            List<InApp> dInAppForCurrentBuild = dTableInApp.GetRows().FindAll(
                e => e.platform == Build.InAppPlatform
            );

            foreach (var dInApp in dInAppForCurrentBuild)
            {
                IDs ids = new IDs();
                ids.Add(dInApp.productID, new string[] { dInApp.UnityStore });
                builder.AddProduct(dInApp.inAppID, ProductType.Consumable, ids);
            }
        }
    }
}
