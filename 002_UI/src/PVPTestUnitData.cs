namespace UI.TestBattle
{
    /// <summary>
    /// One unit picked for a PVP test battle: its unit ID and level.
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
