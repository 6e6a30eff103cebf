using UnityEngine;

namespace UI.Market
{
    /// <summary>
    /// Marks a sub-menu button of a market tab with the sub-category it selects.
    /// </summary>
    public class ControlSubCategory : MonoBehaviour
    {
        public Market.SubTabType SubCategory = Market.SubTabType.None;
    }
}
