/*
 * Base component for help-popup entries. It fills the title and description texts and shows a
 * numbered background child. If the main battle has been lost, it moves that battle to its end
 * state.
 */
using UnityEngine;
using UI;
using UnityEngine.UI;

public class BaseHelp : MonoBehaviour
{
    [SerializeField]
    protected Text item_Title;
    [SerializeField]
    protected Text item_Desc;
    protected HelpPopup _helpPanel;

    protected void SetTitle(string title)
    {
        item_Title.text = title;
    }

    protected void SetDes(string des)
    {
        item_Desc.text = des;
    }

    protected virtual void DestroyItem() { }

    protected void ShowBg(int index)
    {
        // The index is zero-based but the child names start at 1, so index 0 activates "Bg_1".
        string path_Bg = "Bg_" + (index + 1);
        transform.Find(path_Bg).gameObject.SetActive(true);
    }

    protected void CloseBattleRes()
    {
        var mgrE = Contexts.BattleManager("MainBattle").btlMgrStateEntity;
        // Only a battle in the defeat state is changed; in any other state this does nothing.
        if (!mgrE.isBtlMgrStateDefeat) return;

        mgrE.ReplaceBtlMgrStateTransition(
            GameEnums.BattleState.Failed,
            GameEnums.BattleState.End,
            1.5f
        );
    }
}
