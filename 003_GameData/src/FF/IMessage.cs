/*
 * Contract for a message: its type, per-language title, body, image and link, its attachments, and
 * the NoRcvAll flag.
 */
namespace FF
{

	using System.Collections.Generic;
	using FF.Types;
	using FF.Types.Valu;

	public interface IMessage
	{
        // // メッセージの種類を取得する
        string       GetMessageFromType();

        // // 言語別のメッセージは、そのコードに合う文字列を返す
        string GetMessageTitle(string langCode);
        /// <summary>
        /// Like the title, each of these takes a language code, so every text can vary by language.
        /// </summary>
        string GetMessageBody(string langCode);
        string GetMessageImageURL(string langCode);
        string GetMessageLinkURL(string langCode);

        // // 添付品を持っているかどうか
        bool   HasMessageValu();
        // // 添付品を返す
        IEnumerable<ValuObj> GetMessageValus();

        /// <summary>
        /// Separate from the attachment checks; an implementation answers it on its own.
        /// </summary>
        bool IsMessageNoRcvAll();
	}
}
