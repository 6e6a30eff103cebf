/*
 * Collects one entry per distinct achievement group from the Asmt rows of the achieve, featachi,
 * storybook and nbachi types. Each entry keeps the type of the first row seen for its group.
 * GameDataSO builds a fresh helper after its tables load and exposes the list through
 * AchieveGroups.
 */
using System.Collections.Generic;

namespace GameData
{
    public class AsmtHelper
    {
        public class AchiGroup
        {
            public string groupID;
            public GameEnums.AsmtType type;

            public AchiGroup(string groupID, GameEnums.AsmtType type)
            {
                this.groupID = groupID;
                this.type = type;
            }
        }

        private readonly List<AchiGroup> _achiGroups;
        public List<AchiGroup> AchieveGroups => _achiGroups;
        
        public AsmtHelper()
        {
            _achiGroups = new List<AchiGroup>();
        }

        public void BuildCache(JsonObject.IGameData gameData)
        {
            // Holds the group IDs already added, so a group that repeats across rows or types
            // yields a single entry whose type comes from its first row in table order.
            var achiGroupSet = new HashSet<string>();
            foreach (var asmt in gameData.GetList<JsonObject.Asmt>())
            {
                if (asmt.Type == GameEnums.AsmtType.achieve
                    || asmt.Type == GameEnums.AsmtType.featachi
                    || asmt.Type == GameEnums.AsmtType.storybook
                    || asmt.Type == GameEnums.AsmtType.nbachi) 
                {
                    if (!achiGroupSet.Contains(asmt.achiGroup))
                    {
                        achiGroupSet.Add(asmt.achiGroup);
                        _achiGroups.Add(new AchiGroup(asmt.achiGroup, asmt.Type));
                    }
                }
            }
        }
    }
}
