/*
 * Battle-finish payload with added-value results, next zone, a victory flag, hero exp added, a
 * mail-sent flag, and an idle-stack update that reuses FieldUpdateIdleStack's nested type.
 */
using System.Collections.Generic;
using UnityEngine;
using FF.Types.Valu;

namespace FF.Res
{
	[System.Serializable]
	public class FieldFinishBattle: FuncResBase
	{
        public List<AddValuResult> addValuResults;
        public int nextZone;
        public bool victory;

        public int heroExpAdded;

        public bool clearRewMailSent;

        public FieldUpdateIdleStack.IdleStackUpdate idleStackUpdate;
	}
}
