/*
 * One snapshot row. A touch raises SnapshotInstSelected with the row itself, and selection is
 * stored only as the active flag of the Selected object.
 */
using UnityEngine;
using UnityEngine.UI;
using UI;

public class SnapshotInstUI : MonoBehaviour
{
    public GameObject Selected;
    public Text NameText;
    public Text DateText;
    public Button InstTouch;

    public SnapshotInstSelectEvent SnapshotInstSelected;

    private void OnEnable()
    {
        InstTouch.onClick.AddListener(() => 
        { 
            SnapshotInstSelected.Invoke(this); 
        });
    }

    private void OnDisable()
    {
    }

    public void Init(string name, string date)
    {
        NameText.text = name;
        DateText.text = date;
    }

    public void SetSelected(bool selected)
    {
        Selected.SetActive(selected);
    }

    public bool IsSelected()
    {
        // IsSelected reads that object's flag directly, so it reflects SetSelected and anything
        // else that toggles the object.
        return Selected.activeSelf;
    }
}
