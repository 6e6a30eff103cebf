using UnityEngine;

namespace UI.Market
{
    /// <summary>
    /// A sub-menu entry of a market tab: the sub-category it selects and the panel of its
    /// entries, which CloseCategory folds away.
    /// </summary>
    public class ControlSubCategory : MonoBehaviour
    {
        public Market.SubTabType SubCategory = Market.SubTabType.None;
        public GameObject CategoryPanel;

        public void CloseCategory()
        {
            if (CategoryPanel != null)
            {
                CategoryPanel.SetActive(false);
            }
        }
    }
}
