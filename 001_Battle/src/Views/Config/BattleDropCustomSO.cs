/*
 * Drop movement settings plus an effect prefab path, which is read with ".prefab" removed. Each
 * asset is loaded from "Battle/Config/DropCustom/" followed by the given path.
 */
using UnityEngine;

namespace Views.Config
{
	[CreateAssetMenu(fileName = "New BattleDropCustomSO", menuName = "ProjectFF/BattleDropCustomSO", order = 2)]
	public class BattleDropCustomSO : BattleDropMovementSO
	{
		public const string EffectPathBase = AssetBasePath + "TypeB/Effects";
		
		
		[Header("이펙트 Prefab")]
		[SerializeField]
		private string EffectPrefabPathExt;
		public string EffectPrefabPath => RemovePrefabExt(EffectPrefabPathExt);
		
		
		public static  BattleDropCustomSO GetStaticFromPath(string soPath)
		{
			return Contexts.Meta.AssetService.GetStaticSO<BattleDropCustomSO>("so", $"Battle/Config/DropCustom/{ soPath }");
		}
	}
}
