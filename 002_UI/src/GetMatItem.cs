/*
 * A help entry for a needed resource. It fills title and description and creates a ChildMatItem
 * for every resource in the popup's group. It also shows a background chosen by its index. The
 * button toggles a path panel that slides between two heights, showing or hiding the popup's
 * shared mask.
 */
using UnityEngine;
using UI;
using DG.Tweening;
using UnityEngine.UI;

public class GetMatItem : BaseHelp
{
    public Button playAniBtn;
    public GameData.JsonObject.Resource needResource;

    private bool isOpen = false;

    [SerializeField]
    public GameObject matPathPanel;

    [SerializeField]
    public GameObject childMatItem;
    public Transform childMatParent;

    private int maskIndex;

    public void Initialize(GameData.JsonObject.Resource resource, HelpPopup helpPanel, int index)
    {
        needResource = resource;
        _helpPanel = helpPanel;
        maskIndex = index;
        // Each call adds one more listener, so one click toggles once per Initialize call.
        playAniBtn.onClick.AddListener(PlayDoTween);


        SetTitle(needResource.ItemName);
        SetDes(needResource.Des);
        matPathPanel.SetActive(false);

        GetCurMatGroup();
        ShowBg();
    }

    private void PlayDoTween()
    {
        isOpen = !isOpen;
        // Opening shows the panel and mask at once, before the slide. Closing waits 0.4 seconds,
        // the tween's length, so they hide only after the slide back.
        float delay = isOpen ? 0 : .4f;
        // Invoke finds the method by its string name, so renaming MatPanelActive breaks this call
        // without a compile error.
        Invoke("MatPanelActive", delay);
        // The shared mask is moved to this entry's sibling index, which places it in this entry's
        // position in the draw order.
        _helpPanel.maskImg.transform.SetSiblingIndex(maskIndex);
        int posY = isOpen ? -226 : -96;
        playAniBtn.transform.Find("DownImg").gameObject.SetActive(!isOpen);
        playAniBtn.transform.Find("UpImg").gameObject.SetActive(isOpen);
        matPathPanel.transform.DOLocalMoveY(posY, .4f);
    }

    private void MatPanelActive()
    {
        _helpPanel.maskImg.SetActive(isOpen);
        matPathPanel.SetActive(isOpen);
    }

    public void GetCurMatGroup()
    {
        // Filters by the popup's groupId, not by this resource, so entries in the same popup get
        // the same child list; an empty match adds no children.
        var curTypeMat = Contexts.GameData.GetList<GameData.JsonObject.Resource>().FindAll(e => e.ResGroup == _helpPanel.groupId);

        for (int i = 0; i < curTypeMat.Count; i++)
        {
            // The childMatItem template is cloned and explicitly activated, so the template itself
            // can stay inactive.
            var mat = GameObject.Instantiate(childMatItem, childMatParent);
            mat.SetActive(true);
            mat.GetComponent<ChildMatItem>().Initialize(curTypeMat[i], i, _helpPanel);
        }
    }

    private void ShowBg()
    {
        // Unlike BaseHelp.ShowBg, the index is used without +1 and under "Item_Bg", and a missing
        // child is skipped instead of throwing.
        string path_Bg = "Item_Bg/Bg_" + maskIndex;
        var btn = transform.Find(path_Bg);
        if (btn)
        {
            btn.gameObject.SetActive(true);
        }
    }
}
