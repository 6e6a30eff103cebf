/*
 * Holds a list of encoded string ids for skill select types.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class SkillSelectTypeIDsComponent : IComponent
    {
        public List<CodeStage.AntiCheat.ObscuredTypes.ObscuredString> List;
    }
}
