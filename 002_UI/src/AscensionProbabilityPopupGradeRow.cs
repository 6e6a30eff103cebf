/*
 * Shows one grade header: a half-scale grade icon loaded from Common/GradeIcon/<grade>, the
 * localized grade name and a percentage. The previous icon is destroyed first, so repeated calls
 * keep a single icon. If the prefab is missing, the slot stays empty but the texts still update.
 */
using Utilities;
using UnityEngine;
using UI;
using UI.Inventory;
using UI.Icons;
using UnityEngine.SceneManagement;
using Meta;
using UnityEngine.UI;
using GameData.JsonObject;
using GameEnums;

public class AscensionProbabilityPopupGradeRow : MonoBehaviour
{
    public Transform GradeIconSlot;
    GameObject GradeIcon;
    public LocalizedText GradeText;
    public UnityEngine.UI.Text ProbText;

    public void Initialize(GradeName grade, double rate)
    {
        if(GradeIcon != null)
        {
            Destroy(GradeIcon);
        }
        string path = $"Common/GradeIcon/{grade}";
        var prefab = Contexts.Meta.AssetService.LoadAssetPrefabUI(path);
        if(prefab!=null)
        {
            GradeIcon = prefab.CreateInst(GradeIconSlot);
            GradeIcon.transform.localScale = Vector3.one*0.5f;
        }
        GradeText.SetText(Contexts.Meta.TextService.Get(GradeConvert.ToTextID(grade)));
        // Keeps at most two decimals: 7.5 shows "7.5%", 33.3333 shows "33.33%" and 50 shows "50%".
        ProbText.text = $"{rate:0.##}%";
    }
}
