/*
 * Shows the title object for the configured language. Start maps each supported SystemLanguage to
 * its object, hides them all, then shows the one for LocalConfigService's language. When the
 * language has no entry, no title object is shown.
 */
using FFScene;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleLangauge : MonoBehaviour
{
    public GameObject Korean;
    public GameObject English;
    public GameObject Japanse;
    public GameObject Chinese;
    public GameObject German;
    public GameObject French;
    public GameObject Thai;
    private Dictionary<SystemLanguage, GameObject> _languageTitle = new Dictionary<SystemLanguage, GameObject>();

    // Start is called before the first frame update
    void Start()
    {
        _languageTitle.Add(SystemLanguage.Korean, Korean);
        _languageTitle.Add(SystemLanguage.English, English);
        _languageTitle.Add(SystemLanguage.Japanese, Japanse);
        _languageTitle.Add(SystemLanguage.ChineseSimplified, Chinese); // chi_simp 
        // Both Chinese variants map to the same object, so either setting shows it.
        _languageTitle.Add(SystemLanguage.ChineseTraditional, Chinese);
        _languageTitle.Add(SystemLanguage.German, German);
        _languageTitle.Add(SystemLanguage.French, French);
        _languageTitle.Add(SystemLanguage.Thai, Thai); // " ไทย"

        // All titles are hidden first, so at most one ends up visible.
        foreach (var item in _languageTitle)
        {
            item.Value.SetActive(false);
        }

        var currentLang = Contexts.Meta.LocalConfigService.GetLanguage();
        // An unmapped language, for example SystemLanguage.Spanish, leaves every title hidden.
        if (_languageTitle.ContainsKey(currentLang))
        {
            _languageTitle[currentLang].SetActive(true);
        }
    }

}
