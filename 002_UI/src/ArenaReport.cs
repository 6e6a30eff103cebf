/*
 * Shows the arena battle report list. Start asks for the reports, and InstantiateCell adds one
 * active ArenaReportCell for each report, skipping any whose other player's UID contains "abyss#"
 * and clearing the empty flag only when a cell is made.
 */
using FF;
using FF.Res;
using GameData.JsonObject;
using FENVOLIA.Backend;
using FF.Types;
using UI;
using UnityEngine;
using UI.Icons;
using UI.Village.Office;
using UnityEngine.UI;
using Utilities;

public partial class ArenaReport : T2MenuUI
{
    public GameObject ReportCell;
    public Transform Content;
    public GameObject Empty;

    private bool isEmpty = true;
    
    protected override void Start()
    {
        base.Start();
        CallQueryReport();
    }
    
    private void InstantiateCell(FF.Res.ArenaReport report)
    {
        if (report.othPlGaUID.Contains("abyss#"))
        {
            return;
        }
        
        isEmpty = false;
        var cell = Instantiate(ReportCell, Content);
        cell.SetActive(true);
        cell.GetComponent<ArenaReportCell>().RefreshInfo(report);
    }
}
