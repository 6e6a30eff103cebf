using System;
using System.Collections.Generic;
using System.Linq;
using FENVOLIA.Backend;
using FF;
using FF.GameLog.LogData;
using Meta.AscensionServiceComponents;

namespace Meta
{
    /// <summary>
    /// The ascension service (IAscensionService): finds the unit sets an ascension can use from the game data's recipes
    /// (UnitAscend: a base unit and one material per filter), and ascends sets through "unit/ascendV2", logging each
    /// set as char_upgrade.
    /// </summary>
    public class AscensionService : IAscensionService
    {
        /// <summary>Quick: the bases with the most recipe units owned first, each with its weakest fitting materials.</summary>
        public IEnumerable<AscendableUnitSet> GetQuickAscendableUnitSets(IEnumerable<int> unitEids)
        {
            return FindSets(unitEids, new M1BaseUnitComparer(), Comparer<WorldEntity>.Create((x, y) => new MaterialUnitComparer().Compare(y, x)));
        }

        /// <summary>Recommended: the strongest bases first, each with its strongest fitting materials.</summary>
        public IEnumerable<AscendableUnitSet> GetRecommandAscendableUnitSets(IEnumerable<int> unitEids)
        {
            return FindSets(unitEids, new BaseUnitComparer(), new MaterialUnitComparer());
        }

        public IEnumerable<int> GetMaterialUnitEids(IEnumerable<AscendableUnitSet> ascendableUnitSets)
        {
            return ascendableUnitSets.SelectMany(set => set.MaterialUnitEids);
        }

        public bool IsGrownUnitInMaterialUnits(IEnumerable<AscendableUnitSet> ascendableUnitSets)
        {
            return GetMaterialUnitEids(ascendableUnitSets).Any(eid => Contexts.World.GetEntityWithId(eid).IsUnitLevelGrownUp());
        }

        public void Ascend(AscendableUnitSet ascendableUnitSet, Action<FF.Res.UnitAscendV2> callback)
        {
            Ascend(new[] { ascendableUnitSet }, callback);
        }

        public void Ascend(IEnumerable<AscendableUnitSet> ascendableUnitSets, Action<FF.Res.UnitAscendV2> callback)
        {
            string Guid(int eid) => Contexts.World.GetEntityWithId(eid).worldUnitGuid.Value;
            var param = new FF.Param.UnitAscendV2
            {
                infos = ascendableUnitSets.Select(set => new FF.Param.UnitAscendV2.AscendInfo
                {
                    baseUnitGuid = Guid(set.BaseUnitEid),
                    matUnitGuids = set.MaterialUnitEids.Select(Guid).ToList(),
                }).ToList(),
            };
            // the units as they were, read before the answer changes them
            var logs = param.infos.Select(info =>
            {
                var log = new char_upgrade();
                log.SetOldCharData(info);
                return log;
            }).ToList();

            UIOpener.OpenLoadingUI("unit/ascendV2");
            Contexts.Start.Server.CallSeqNoAPI("unit/ascendV2", param, l3FuncRes =>
            {
                UIOpener.CloseLoadingUI("unit/ascendV2");
                var res = FuncHelper.FuncResFromL3Res<FF.Res.UnitAscendV2>(l3FuncRes);
                if (!res.IsOK)
                    return;

                Contexts.World.ApplyChanges(res);
                for (int i = 0; i < logs.Count; i++)
                {
                    var baseUnitE = Contexts.World.GetEntityWithWorldUnitGuid(param.infos[i].baseUnitGuid);
                    if (baseUnitE != null)
                        logs[i].SetCurCharData(baseUnitE);
                    var result = res.results?.FirstOrDefault(r => r.baseUnitGuid == param.infos[i].baseUnitGuid);
                    if (result?.disassemValus != null)
                        logs[i].SetRewardData(result.disassemValus);
                    logs[i].Success(true);
                    FF.GameLog.GameLog.Log(logs[i]);
                }
                callback?.Invoke(res);
            });
        }

        /// <summary>
        /// Each base (in baseOrder) that has a recipe takes, for each of the recipe's material filters, the first unit
        /// (in materialOrder) that fits it; a unit goes into one set only, and a base short of a material makes no set.
        /// </summary>
        static IEnumerable<AscendableUnitSet> FindSets(IEnumerable<int> unitEids, IComparer<WorldEntity> baseOrder, IComparer<WorldEntity> materialOrder)
        {
            var units = unitEids.Select(eid => Contexts.World.GetEntityWithId(eid)).Where(e => e != null).ToList();
            var used = new HashSet<int>();
            var sets = new List<AscendableUnitSet>();
            foreach (var baseUnitE in units.Where(e => e.worldGDUnit.GDUnit.IsAscendBase).OrderBy(e => e, baseOrder).ToList())
            {
                if (used.Contains(baseUnitE.id.Value))
                    continue;
                var materials = new List<int>();
                foreach (var filter in baseUnitE.worldGDUnit.GDUnit.AscendRecipe.MatUnitFilters)
                {
                    var material = units.Where(e => e != baseUnitE && !used.Contains(e.id.Value) && !materials.Contains(e.id.Value)
                            && filter != null && filter.Units.Contains(e.worldGDUnit.GDUnit))
                        .OrderBy(e => e, materialOrder).FirstOrDefault();
                    if (material == null)
                    {
                        materials = null;
                        break;
                    }
                    materials.Add(material.id.Value);
                }
                if (materials == null)
                    continue;
                used.Add(baseUnitE.id.Value);
                used.UnionWith(materials);
                sets.Add(new AscendableUnitSet { BaseUnitEid = baseUnitE.id.Value, MaterialUnitEids = materials });
            }
            return sets;
        }
    }
}
