/*
 * Creates connection test buttons, one for each pair of command and connection type. Each button
 * carries both values in its params for the shared press handler.
 */
using FF;
using FF.Res;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
    public partial class ContTestSystemConnect : ContTestWindowBase
    {
        public GameObject ConnectButtons;
        
        protected override void Start()
        {
            base.Start();

            // The command loop is the outer one, so with two connection types A and B the buttons
            // come in the order "Connect A", "Connect B", "Load A", "Load B".
            string[] cmds = new[] { "Connect", "Load" };

            foreach (string cmd in cmds)
            {
                foreach (string connType in StartContext.ConnTypes)
                {
                    var go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Account/ConnectButton")
                        .CreateInst(ConnectButtons.transform);

                    var btn = go.AddComponent<ContTestButton>();
                    btn.Params.Strs["connType"] = connType;
                    btn.Params.Strs["cmd"] = cmd;
                    btn.OnClick.AddListener(OnConnectButtonPressed);

                    var txt = go.GetComponentInChildren<Text>();
                    txt.text = $"{cmd} {connType}";
                }
            }
        }
    }
    
}
