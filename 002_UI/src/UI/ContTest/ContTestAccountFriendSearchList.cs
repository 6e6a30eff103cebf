/*
 * Runs a test friend search from a typed keyword and lists the matching players. A blank keyword
 * only shows a toast, and no request is sent. When the search result comes back, any old rows are
 * cleared and one row is built for each returned player, tagged with that player's ID.
 */
using FF;
using FF.Res;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
    public class ContTestAccountFriendSearchList : ContTestWindowBase
    {
        public InputField KeywordInputField = null;
        public GameObject SearchResultRows = null;

        public void OnSearchButtonPressed()
        {
            var keyword = this.KeywordInputField.text;
            if (string.IsNullOrWhiteSpace(keyword))
            {
                UIOpener.OpenToastMessage("[ContTest] 검색할 키워드를 입력하세요.");
                return;
            }
           
            Contexts.World.CallFriendSearch(keyword, (res) => {
                UpdateUserRows(res.plInfos);
            });
        }
        private void UpdateUserRows(List<PlayerInfo> plInfos)
        {
            // Copying the children into a list first means the loop does not walk the live
            // hierarchy while rows are being destroyed.
            foreach (var trans in this.SearchResultRows.transform.Cast<Transform>().ToList())
            {
                GameObject.Destroy(trans.gameObject);
            }
            // An empty result leaves the container with no rows.
            foreach (var plInfo in plInfos)
            {
                GameObject obj = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Account/FriendRecoListRow").CreateInst(this.SearchResultRows.transform, false);
                var cont = obj.GetComponent<ContTestAccountFriendRecoListRow>();
                // Each row gets only the player's ID.
                cont.SetPlGaUID(plInfo.plGaUID);
            }
        }
    }
}
