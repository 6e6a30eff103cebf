/*
 * Fills a UI Text once at startup. If the meta font service exists, it first swaps in a font
 * chosen by FontType. It then looks up the text for TextID and passes it through
 * LocalizedText.Josa.Replace when the language is Korean. Finally it hands the result to SetText,
 * which turns literal backslash-n pairs into line breaks.
 */
using UnityEngine;
using UnityEngine.UI;

// 미리 생성해두고, 추후에 텍스트만 변경하기 위한 txt
[RequireComponent(typeof(Text))]
public class BuiltInText : MonoBehaviour
{
    public string TextID;
    public string FontType = "main";
    Text _text;

    void Awake()
    {
        _text = GetComponent<Text>();
    }

    void Start()
    {
        if(Contexts.Meta.hasMetaFontService)
        {
            var service = Contexts.sharedInstance.meta.metaFontService.instance;
            // If FontType does not name a FontTypes value, the Text keeps its current font.
            if (System.Enum.TryParse(FontType, out Meta.FontService.FontTypes result))
            {
                _text.font = service.Get(result);
            }
        }

        // With no TextID, the text is left for callers of SetText to fill.
        if (string.IsNullOrEmpty(TextID))
            return;

        var Text = Contexts.Meta.TextService.GetText(TextID);

        if (Contexts.Meta.LocalConfigService.IsLanguageKorean())
            Text = LocalizedText.Josa.Replace(Text);

        SetText(Text);
    }

    public void SetText(string text)
    {
        // Null or empty input leaves the previous text in place.
        if (string.IsNullOrEmpty(text))
            return;

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // @"\n" is the two characters backslash and n, not a newline; e.g. a\nb in the data
        // becomes a, a line break, b, and no trailing break is added after the last piece.
        var values = text.Split(new[] { @"\n" }, System.StringSplitOptions.None);

        for (int i = 0; i < values.Length; i++)
        {
            sb.Append(values[i]);
            if (i < values.Length - 1)
                sb.AppendLine();
        }

        _text.text = sb.ToString();
    }
}
