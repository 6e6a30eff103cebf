/*
 * Grade header row: it swaps in the grade icon prefab at half scale, then sets the localized grade
 * name and the group rate as a percentage with up to two decimals.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using FF.Types.Valu;
using UnityEngine;
using UnityEngine.UI;

public class GachaProbabilityPopupGradeRow : MonoBehaviour
{
    public Transform GradeIconSlot;
    private GameObject GradeIcon;

    public LocalizedText GradeText;
    public Text ProbText;
    
    public void Initialize(GameEnums.GradeName grade, double rate)
    {
        // The previous icon is destroyed first, so calling Initialize again on the same row never
        // stacks icons; if the asset is missing, the slot stays empty.
        if (GradeIcon != null) Destroy(GradeIcon);

        var iconName = $"Common/GradeIcon/{grade}";
        var asset = Contexts.Meta.AssetService.LoadAssetPrefabUI(iconName);
        
        if (asset != null)
        {
            GradeIcon = asset.CreateInst(GradeIconSlot);
            GradeIcon.transform.localScale = Vector3.one * 0.5f;
        }
        
        GradeText.SetText(Contexts.Meta.TextService.Get(GameEnums.GradeConvert.ToTextID(grade)));
        ProbText.text = $"{rate:0.##}%";
    }
}
