/*
 * Rebuilds a row of star prefab instances under this transform to match a given count. It keeps a
 * list of the created stars so the next call can remove them.
 */
using System.Collections.Generic;
using Meta;
using UnityEngine;
using UnityEngine.UI;


namespace UI.Unit
{
    public class RarityStarPanel : MonoBehaviour
    {
        List<GameObject> _stars = new List<GameObject>();

        
        public void SetStarCount(int count)
        {   
            // Old stars are removed first, so a count of 0 or less just empties the panel.
            for (int i = _stars.Count - 1; i >= 0; i--)
            {
                Destroy(_stars[i]);
            }
            _stars.Clear();

            var path = $"Images/Stars/rarity_star";
            var starPrefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", path);
            for (int i = 0; i < count; ++i)
            {
                GameObject inst = starPrefabAsset.CreateInst(transform, false);
                LayoutElement layoutElement = inst.GetComponent<LayoutElement>();
                // Each star gets the panel's height as its minimum width and height. With a panel
                // 40 units high and a count of 3, three stars of 40 by 40 are laid out.
                float height = GetComponent<RectTransform>().rect.height;
                layoutElement.minWidth = height;
                layoutElement.minHeight = height;
                _stars.Add(inst);
            }
        }
    }
}
