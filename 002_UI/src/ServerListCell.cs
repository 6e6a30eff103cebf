/*
 * Button for one range of servers. Row 0 shows the localized recommended label, any other row
 * shows the range of server numbers it covers, and a click passes the row index to the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ServerListCell : MonoBehaviour
{
    public Text textRow;
    public LocalizedText lTextRow;
    public Image selectedImage;

    private int listIdx;
    private UnityAction<int> clickCB;

    #region Util

    public void Init(int listIdx, int divideServer, UnityAction<int> clickCB)
    {
        this.listIdx = listIdx;
        this.clickCB = clickCB;

        // 추천 서버 목록
        if (listIdx == 0)
        {
            lTextRow.SetText("SERVER_CHANGE_RECOMMEND");
            return;
        }

        // Example: divideServer 10 and listIdx 2 give 11 ~ 20.
        int from = divideServer * (listIdx-1) + 1;
        int to = divideServer * listIdx;

        textRow.text = string.Format("{0} ~ {1}", from, to);
    }

    public void CleanUp()
    {
        IsSelected(false);
    }

    public void IsSelected(bool isSelected)
    {
        // The image's current state stands for the previous selection, so the text colour changes
        // only when selection actually flips.
        if (selectedImage.enabled != isSelected)
        {
            if (isSelected)
            {
                textRow.color = new Color32(228, 176, 106, 255);
            }
            else
            {
                textRow.color = new Color32(255, 255, 255, 255);
            }
        }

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
