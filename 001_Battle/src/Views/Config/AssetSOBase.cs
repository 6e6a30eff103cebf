/*
 * Base for the config assets. It provides a root asset path and RemovePrefabExt, which turns
 * "Dead/a.prefab" into "Dead/a" and leaves any other path unchanged.
 */
using Sirenix.OdinInspector;

namespace Views.Config
{
	public abstract class AssetSOBase : SerializedScriptableObject
	{
		public const string AssetBasePath = "Assets/Editor/Resources/";
		
		
		// 파일 경로에서 .prefab을 날리는 함수
		public static string RemovePrefabExt(string path)
		{
			if (!path.EndsWith(".prefab"))
			{
				return path;
			}
			return path.Substring(0, path.Length - ".prefab".Length);
		}
	}
}
