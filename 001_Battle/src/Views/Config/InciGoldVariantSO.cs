/*
 * Holds a list of named variants, each with an integer min and max bound, loaded from one shared
 * asset for callers to choose from.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Views.Config {
  [CreateAssetMenu(fileName = "New InciGoldVariantSO", menuName = "ProjectFF/InciGoldVariantSO")]
  public class InciGoldVariantSO : AssetSOBase {
    [Serializable]
    public class VarianRange {
      public int min;
      public int max;
      public string variant;
    }

    public List<VarianRange> Variants;

    public static InciGoldVariantSO GetStatic() {
      return Contexts.Meta.AssetService.GetStaticSO<InciGoldVariantSO>(
        WhichAsset.so, "Battle/Config/InciGoldVariant");
    }
  }
}
