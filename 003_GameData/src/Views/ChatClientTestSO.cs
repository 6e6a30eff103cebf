/*
 * ScriptableObject asset holding one chat message string, with a constant giving its default asset
 * path.
 */
using UnityEngine;

namespace Views
{
	[CreateAssetMenu(fileName = "New ChatClientTestSO", menuName = "ChatClientTestSO")]
	public class ChatClientTestSO : ScriptableObject
	{
		public const string DefaultPath = "SOs/ChatClientTestSO";
		public string ChatMessageToSend;

		public static ChatClientTestSO GetStatic()
		{
			return null;
		}
	}
}
