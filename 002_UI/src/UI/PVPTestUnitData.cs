namespace UI.TestBattle
{
    /// <summary>
    /// One unit chosen for a PVP test battle: its GD unit id and level. PVPTestStarter creates a
    /// world unit from each entry.
    /// </summary>
    public class PVPTestUnitData
    {
        public string unitID;
        public int unitLv;

        public PVPTestUnitData(string unitID, int unitLv)
        {
            this.unitID = unitID;
            this.unitLv = unitLv;
        }
    }
}
