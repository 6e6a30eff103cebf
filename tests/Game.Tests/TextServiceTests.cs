using Meta;
using UnityEngine;
using Xunit;

// The game data's text part and every UI text key: the language's text file from the data host goes into TextService, whose
// Get follows an ID that names another ID, fills the placeholders, and hands back an unknown ID as it is.
public class TextServiceTests
{
    [Fact]
    public void TextsResolveAliasesFillValuesAndKeepUnknownIds()
    {
        var data = JsonUtility.FromJson<GameData.TextData>(
            "{\"Text\":[{\"key\":\"LEVEL\",\"value\":\"Lv.{0}\"},{\"key\":\"HERO_LEVEL\",\"value\":\"LEVEL\"},{\"key\":\"BAD\",\"value\":\"{x}\"}]}");
        var texts = new TextService();
        texts.SetupText(data);

        Assert.Equal("Lv.7", texts.Get(" HERO_LEVEL ", 7));
        Assert.Equal("TOASTMSG_MAILBOX_NO_ITEM", texts.Get("TOASTMSG_MAILBOX_NO_ITEM", 1));
        Assert.Equal("{x}", texts.Get("BAD", 1));
    }
}
