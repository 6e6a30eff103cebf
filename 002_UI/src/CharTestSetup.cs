using Spine;
using Spine.Unity;
using UnityEngine;
using System.Collections.Generic;
using Entitas;
using GameData.JsonObject;
using Sirenix.OdinInspector;
using Views;
using Views.Battle.Units;
#if UNITY_EDITOR
using Sirenix.Utilities.Editor;
#endif

public class CharTestSetup : MonoBehaviour
{
    protected SkeletonMecanim skeletonAnimator;
    // Use this for initialization
    void Start()
    {
        skeletonAnimator = GetComponent<SkeletonMecanim>();

        var testMapPartCos = new Dictionary<string, string>();
        testMapPartCos.Add("body", "maid_def");
        testMapPartCos.Add("weapon", "maid_def");
        testMapPartCos.Add("eff", "001");

        GenerateUnitSkin(testMapPartCos);
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    private void GenerateUnitSkin(Dictionary<string, string> mapPartCos)
    {
        Skin newUnitSkin = new Skin("UnitSkinGenerated");
        var data = skeletonAnimator.skeletonDataAsset.GetSkeletonData(false);
        foreach (var partCos in mapPartCos)
        {
            string key = partCos.Key + ":" + partCos.Value;
            UnitSkin.AddSkinEntries(data.FindSkin(key), newUnitSkin);
        }
        Skeleton skeleton = skeletonAnimator.skeleton;
        skeleton.SetSkin(newUnitSkin);
        skeleton.SetSlotsToSetupPose();
        skeletonAnimator.Translator.Apply(skeleton);
    }

}
