namespace UI.GearUpgrade
{
    /// <summary>
    /// Gear upgrade window. It holds the gear being upgraded and the materials picked for it, and
    /// tells whether the upgrade can go ahead.
    /// </summary>
    public class GearUpgradeMenu : T1MenuUI
    {
        public EGearUpgradeMenuState State { get; private set; } = EGearUpgradeMenuState.NONE;

        private GearUpgradeContainer _container;
        private int _gearEntityID = -1;

        public void Initialize(int gearEntityID)
        {
            _gearEntityID = gearEntityID;
            _container = new GearUpgradeContainer();
            _container.Initialize(gearEntityID);
            _container.UpdateMaterialList();
            State = EGearUpgradeMenuState.READY;
        }

        public int GetGearEntityID()
        {
            return _gearEntityID;
        }

        public GearUpgradeContainer GetContainer()
        {
            return _container;
        }

        /// <summary>
        /// Ready when at least one material is picked and the gear is below its top step.
        /// </summary>
        public bool IsReadyToUpgrade()
        {
            return _container != null && _container.SelectedMaterialCount > 0 && !_container.IsGearMaxUpgrade;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_container != null)
            {
                _container.CleanUp();
                _container = null;
            }
        }
    }
}
