/*
 * Server range row: shows the range of numbers for its index, toggles a selection image, and
 * passes its index to the callback on click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ServerListRow : MonoBehaviour
{
    public Text textRow;
    public Image selectedImage;

    private int listIdx;
    private UnityAction<int> clickCB;

    #region Util

    public void Init(int listIdx, int divideServer, UnityAction<int> clickCB)
    {
        this.listIdx = listIdx;
        this.clickCB = clickCB;

        // Example: divideServer 20 and listIdx 1 give 1 ~ 20.
        int from = divideServer * (listIdx-1) + 1;
        int to = divideServer * listIdx;

        textRow.text = string.Format("{0} ~ {1}", from, to);
    }

    public void CleanUp()
    {
    }

    public void IsSelected(bool isSelected)
    {
        selectedImage.enabled = isSelected;
    }
    #endregion

    public void OnClick()
    {
        if (clickCB!=null)
        {
            clickCB(listIdx);
        }
    }
}
