/*
 * Draws one row of the chat server list. `Init` stores the server and a click callback, builds the
 * label from a localized template with the current language name and the channel number, then
 * calls `SetTag`. `SetTag` highlights the row when it matches the channel status of the "lang"
 * category.
 */
using FF.GameOpera.JsonObject;
using FENVOLIA.Backend.Chat;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ChattingServerRow : MonoBehaviour
{
    public Text textChannelNo;
    public GameObject HereTag;
    public Image selectedImage;

    private ChatServer chatServer;

    private UnityAction<ChatServer> clickCB;

    public void Init(ChatServer chatServer, UnityAction<ChatServer> clickCB)
    {
        this.chatServer = chatServer;
        this.clickCB = clickCB;

        // Converts the local language code to a text ID, then to its localized language name.
        var lagngugeText = Contexts.Meta.TextService.Get(GameEnums.LangCodeConvert.ToTextID(Contexts.Meta.LocalConfigService.GetLanguage()));
        textChannelNo.text = Contexts.Meta.TextService.Get("CHAT_CHANNEL_NAME_LANG", lagngugeText, chatServer.channelNo);

        SetTag();
    }

    protected void OnDisable()
    {
        CleanUp();
    }

    protected void OnDestroy()
    {
        CleanUp();
    }

    public void CleanUp()
    {
        
    }

    private void SetTag()
    {
        // Both markers are reset first, so a reused row doesn't keep an old highlight.
        HereTag.SetActive(false);
        selectedImage.enabled = false;
        ChannelStatus channelStatus = Contexts.Start.Chat.GetChannelStatusForCategory("lang");

        if (channelStatus != null)
        {
            var lang = Contexts.Meta.LocalConfigService.GetLanguageCode();
            // The row is selected only if channel number and type match the status, and the type
            // also equals the local language code.
            if(channelStatus.ServerInfo.channelNo == chatServer.channelNo && channelStatus.ServerInfo.type == chatServer.type && lang == chatServer.type)
            {
                selectedImage.enabled = true;
            }
        }
    }
}
