/*
 * Loads hero stat tables into the World context as pairs of components: a key component with a
 * primary entity index, and a Values component holding a row type from FF.Res.Hero.Stats. Each
 * index gives a generated lookup by key, and two entities sharing a key under the same component
 * make that index throw. Each index is named after its component, so key fields that share a name
 * across components, such as Grade or Faction, never collide. None of these components has an
 * Event attribute, so loading or replacing rows notifies no listener.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using static FF.Res.Hero.Stats;
using World;

namespace World.HeroStats
{
    [World]
    public class ItemCatComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Category;
    }

    [World]
    public class ItemCatValuesComponent : IComponent
    {
        /// <summary>
        /// ItemCat and most other Values types are nested in Stats and reached through the using
        /// static directive.
        /// </summary>
        public ItemCat.Values Value;
    }

    [World]
    public class RegionComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string RegionID;
    }

    [World]
    public class RegionValuesComponent : IComponent
    {
        public Region.Values Value;
    }

    [World]
    public class GradeComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string GradeName;
    }

    [World]
    public class GradeValuesComponent : IComponent
    {
        public Grade.Values Value;
    }

    [World]
    public class SpecialtyComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Specialty;
    }

    [World]
    public class SpecialtyValuesComponent : IComponent
    {
        public Specialty.Values Value;
    }

    [World]
    public class FactionComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Faction;
    }

    [World]
    public class FactionValuesComponent : IComponent
    {
        public Faction.Values Value;
    }

    [World]
    public class UnitComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string UnitID;
    }

    [World]
    public class UnitValuesComponent : IComponent
    {
        /// <summary>
        /// Written fully qualified, unlike most Values types here that resolve through the using
        /// static directive.
        /// </summary>
        public FF.Res.Hero.Stats.Unit.Values Value;
    }

    [World]
    public class UnitLvComponent : IComponent
    {
        /// <summary>
        /// The only int key among these tables: the lookup takes a level number, for example 5, and
        /// returns the entity indexed with that level.
        /// </summary>
        [PrimaryEntityIndex]
        public int level;
    }

    [World]
    public class UnitLvValuesComponent : IComponent
    {
        public UnitLv.Values Value;
    }

    [World]
    public class FamilyComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string FamilyID;
    }

    [World]
    public class FamilyValuesComponent : IComponent
    {
        public Family.Values Value;
    }

    [World]
    public class FamGrComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string FamGr;
    }

    [World]
    public class FamGrValuesComponent : IComponent
    {
        public FamGr.Values Value;
    }

    [World]
    public class FamGrFacComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string FamGrFac;
    }

    [World]
    public class FamGrFacValuesComponent : IComponent
    {
        public FamGrFac.Values Value;
    }

    [World]
    public class RelicComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string RelicID;
    }

    [World]
    public class RelicValuesComponent : IComponent
    {
        /// <summary>
        /// Also fully qualified, like Unit.Values above.
        /// </summary>
        public FF.Res.Hero.Stats.Relic.Values Value;
    }

    [World]
    public class RegionFamComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Region;
    }

    [World]
    public class RegionFamValuesComponent : IComponent
    {
        public RegionFam.Values Value;
    }

    [World]
    public class RegionGrComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string RegionGr;
    }

    [World]
    public class RegionGrValuesComponent : IComponent
    {
        public RegionGr.Values Value;
    }

    [World]
    public class FacFamComponent : IComponent
    {
        /// <summary>
        /// This field is also named Faction, but FacFam has its own index, so the same faction
        /// string can key entities in both tables.
        /// </summary>
        [PrimaryEntityIndex]
        public string Faction;
    }

    [World]
    public class FacFamValuesComponent : IComponent
    {
        public FacFam.Values Value;
    }

    [World]
    public class GradeSetComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Grade;
    }

    [World]
    public class GradeSetValuesComponent : IComponent
    {
        public GradeSet.Values Value;
    }

    [World]
    public class FamSetComponent : IComponent
    {
        /// <summary>
        /// The key field is named Grade, as in GradeSet, yet the two indices stay separate.
        /// </summary>
        [PrimaryEntityIndex]
        public string Grade;
    }

    [World]
    public class FamSetValuesComponent : IComponent
    {
        public FamSet.Values Value;
    }
}
