/*
 * Classifies passive-effect use types by comparing their numeric enum values with fixed first and
 * last members, and reduces a region-restricted use type to one without a region. The static
 * constructor builds a table from each use type whose name ends in a specialty name to the
 * matching S_ use type. StripRegion reads that table for combined region and specialty types. The
 * range checks depend on the enum's numeric order, so reordering PsvEffUseType members changes the
 * results.
 */
using System.Collections.Generic;
using GameEnums;
using GameData.JsonObject;


namespace GameEnums
{
    public static class PsvEffUseTypeConvert
    {

        #region consts

        /// <summary>
        /// The range tests below name the enum members directly, so changing these constants alone
        /// does not move the ranges they use.
        /// </summary>
        public const PsvEffUseType PsvEffUseTypeRegionPartyFirst = PsvEffUseType.R_ROYAL;
        public const PsvEffUseType PsvEffUseTypeRegionPartyLast = PsvEffUseType.NO_R_GOLDEN;

        public const PsvEffUseType PsvEffUseTypeRegionPartySpecialtyFirst = PsvEffUseType.RS_ROYAL_TNK;
        public const PsvEffUseType PsvEffUseTypeRegionPartySpecialtyLast = PsvEffUseType.RS_OUTLAW_SPT;

        #endregion

        #region static fileds & props

        private static readonly Dictionary<Specialty, PsvEffUseType> _specialtyToUseType;
        /// <summary>
        /// Maps a use type ending in TNK, FLEX or SPT to the S_ use type for that specialty, for
        /// example RS_DEL_FLEX to S_FLEX.
        /// </summary>
        private static readonly Dictionary<PsvEffUseType, PsvEffUseType> _useTypeSpecialty;

        #endregion

        #region func

        public static bool IsPartyUseType(this PsvEffUseType useType)
        {
            return (IsRegionUseType(useType)
                || IsSpecialtyUseType(useType)
                || useType == PsvEffUseType.PARTY_ALL);
        }

        public static bool IsSpecialtyUseType(this PsvEffUseType useType)
        {
            return (useType == PsvEffUseType.S_FLEX
                || useType == PsvEffUseType.S_SPT
                || useType == PsvEffUseType.S_TNK);
        }

        public static bool IsRegionUseType(this PsvEffUseType useType)
        {
            // A use type counts if it falls in either inclusive range, R_ROYAL..NO_R_GOLDEN or
            // RS_ROYAL_TNK..RS_OUTLAW_SPT. Membership depends on numeric position, not on the
            // name.
            return ((int)PsvEffUseType.R_ROYAL <= (int)useType && (int)useType <= (int)PsvEffUseType.NO_R_GOLDEN
                || (int)PsvEffUseType.RS_ROYAL_TNK <= (int)useType && (int)useType <= (int)PsvEffUseType.RS_OUTLAW_SPT);
        }

        #endregion

        #region cstor

        static PsvEffUseTypeConvert()
        {
            _specialtyToUseType = new Dictionary<Specialty, PsvEffUseType>();
            _specialtyToUseType.Add(Specialty.TNK, PsvEffUseType.S_TNK);
            _specialtyToUseType.Add(Specialty.FLEX, PsvEffUseType.S_FLEX);
            _specialtyToUseType.Add(Specialty.SPT, PsvEffUseType.S_SPT);

            _useTypeSpecialty = new Dictionary<PsvEffUseType, PsvEffUseType>();
            var psvEffUseTypes = System.Enum.GetValues(typeof(PsvEffUseType));
            var specialties = new Specialty[] { Specialty.TNK, Specialty.FLEX, Specialty.SPT };
            foreach (PsvEffUseType psvEffUseType in psvEffUseTypes)
            {
                foreach (Specialty specialty in specialties)
                    if (psvEffUseType.ToString().EndsWith(specialty.ToString()))
                        _useTypeSpecialty[psvEffUseType] = _specialtyToUseType[specialty];
            }
        }

        #endregion

        public static PsvEffUseType StripRegion(PsvEffUseType useType)
        {
            // Every use type in the single-region range, including the NO_R_ exclusions, loses its
            // region completely and becomes PARTY_ALL.
            if ((int)PsvEffUseType.R_ROYAL <= (int)useType && (int)useType <= (int)PsvEffUseType.NO_R_GOLDEN)
                return PsvEffUseType.PARTY_ALL;
            // Combined types keep only their specialty, so RS_PORT_TNK becomes S_TNK. The indexer
            // throws KeyNotFoundException if a member in this range has no specialty suffix.
            if ((int)PsvEffUseType.RS_ROYAL_TNK <= (int)useType && (int)useType <= (int)PsvEffUseType.RS_OUTLAW_SPT)
                return _useTypeSpecialty[useType];

            // Use types outside both ranges are returned unchanged.
            return useType;
        }

    }
}
