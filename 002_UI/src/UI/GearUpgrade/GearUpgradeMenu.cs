using System.Linq;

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

        /// <summary>
        /// The + of a material icon (its index in the material list): one more of that material is picked.
        /// </summary>
        public void OnClickMaterialPlusButton(int index)
        {
            _container.WriteSelectedMaterialGear(_container.GetMaterialEntity(index), 1);
            _container.SetSelectedCount(index, _container.GetSelectedCount(index) + 1);
            State = EGearUpgradeMenuState.MATERIAL_GEAR_SELECT;
        }

        /// <summary>
        /// The upgrade button: the picked materials (cold gear, by count) go with the gear to "gear/upgradeGearV2";
        /// the answer's changes and the gear's new step and points are applied and the picks are cleared.
        /// </summary>
        public void OnClickUpgradeButton()
        {
            if (!IsReadyToUpgrade())
                return;

            var gearE = Contexts.World.GetEntityWithId(_gearEntityID);
            var param = new FF.Param.GearUpgradeGearV2
            {
                gearGuid = gearE.worldGearGuid.Value,
                matCGs = _container.SelectedMaterialInfos.Select(kv => new FF.Param.GearUpgradeGearV2.MatColdGear
                {
                    cgID = Contexts.World.GetEntityWithId(kv.Key).worldArmoryColdGearID.Value,
                    cnt = kv.Value,
                }).ToList(),
            };
            FF.UIOpener.OpenLoadingUI("gear/upgradeGearV2");
            Contexts.Start.Server.CallSeqNoAPI("gear/upgradeGearV2", param, l3FuncRes =>
            {
                FF.UIOpener.CloseLoadingUI("gear/upgradeGearV2");
                var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.GearUpgradeGearV2>(l3FuncRes);
                if (res.IsOK)
                {
                    Contexts.World.ApplyChanges(res);
                    gearE.ReplaceWorldGearUpgrade(res.newUpgrade);
                    gearE.ReplaceWorldGearPoint(res.newPoint);
                    _container.CleanUp();
                    _container.UpdateMaterialList();
                    State = EGearUpgradeMenuState.UPGRADE_FINISH;
                }
            });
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
