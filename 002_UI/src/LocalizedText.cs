/*
 * Keeps a sibling Text filled with localized text. Initialize runs once: it caches the Text,
 * assigns the font named by FontType and fetches TextID from the text service, and it is reached
 * from Awake or from any earlier use of the text property. Awake and OnEnable subscribe
 * OnLoadTextFinished to the service's load event a single time so the text refreshes after a
 * reload, and OnDestroy removes that subscription. SetText formats the text through the service
 * and, for Korean, lets Josa pick the particle after each word; static helpers build stat text IDs
 * and look up value formats.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

[RequireComponent(typeof(Text))]
[DisallowMultipleComponent]
public class LocalizedText : MonoBehaviour
{
	public string FontType = "main";
	public string TextID;

	private Text _text;
	private string _debugObjectPath;

	/// <summary>
	/// Guards against subscribing twice when both Awake and OnEnable run, and tells OnDestroy
	/// whether there is anything to remove.
	/// </summary>
	private bool _onLoadFinishedRegistered;

	public Text text
    {
		get { return GetTextComponent(); }
    }

	public void SetText(string textID)
    {
		SetText(textID, null);
    }

	public void SetText(string textID, params object[] values)
    {
		if (!Contexts.Meta.hasMetaTextService)
        {
			// Without a text service, the raw ID is shown as it is.
			UnityEngine.Debug.LogWarning($"Meta context does not have text service.");
			GetTextComponent().text = textID;
			return;
        }

		// A null values array selects the plain lookup, which is what the one-argument SetText
		// passes.
		string text = values == null ? Contexts.Meta.TextService.Get(textID) : Contexts.Meta.TextService.Get(textID, values);

		// 언어가 한국어인 경우는 조사처리를 해준다.
		if (Contexts.Meta.LocalConfigService.IsLanguageKorean())
        {
			text = LocalizedText.Josa.Replace(text);
        }

		GetTextComponent().text = text;
    }

	public void SetActiveSkillNameText(string activeSkillID)
    {
		var gd = Contexts.Meta.GD.Get<GameData.JsonObject.UnitActiveSkill>(activeSkillID);
		SetText(gd.GetConcept().NameTextID);
	}

	public void SetActiveSkillDescText(string activeSkillID)
    {
		var gd = Contexts.Meta.GD.Get<GameData.JsonObject.UnitActiveSkill>(activeSkillID);

		// Fixed slots for the description's format arguments: 0-6 hold the skill's own values, 7-9
		// stay zero, and effect pairs start at 10; unused slots are passed as 0.
		float[] val = new float[100];
		val[0] = (float)gd.triggerPct_s;
		val[1] = (float)gd.valueA_s;
		val[2] = (float)gd.valueB_s;
		val[3] = (float)gd.valueC_s;
		val[4] = (float)gd.valueD_s;
		val[5] = (float)gd.valueE_s;
		val[6] = (float)gd.valueF_s;

		var activeSkillEffect = Contexts.GameData.GetList<GameData.JsonObject.UnitActiveSkillEffect>().Where(gdActiveSkillE => gdActiveSkillE.categoryID_s == activeSkillID);
		if (activeSkillEffect != null)
        {
			int valIndex = 10;
			foreach (var item in activeSkillEffect)
			{
				// The check runs before each pair is written, so pairs land at 10-11 up to 30-31.
				// That allows at most eleven effects, and any further ones are ignored.
				if (valIndex > 30)
					break;

				val[valIndex++] = (float)item.duration_s;
				val[valIndex++] = (float)item.value_s;
			}
		}

        SetText(gd.GetConcept().DescTextID, val.Cast<object>().ToArray());
	}

    public void SetSynergyDescText(List<ObscuredString> synergyEffectIDs)
    {
		var sb = new System.Text.StringBuilder();

        foreach (ObscuredString synergyEffectID in synergyEffectIDs)
        {
			// Each effect of each synergy becomes one line, and the joined text is handed to
			// SetText as its ID.
			foreach (var effect in Contexts.GameData.Get<GameData.JsonObject.SynergyEffect>((string)synergyEffectID).Effects)
            {
				sb.AppendLine(effect.GetEffectTextFull());
            }
        }

		SetText(sb.ToString());
	}

	public static string GetStatTypeTextID(GameEnums.StatTypeEnum statType)
    {
		// An enum value X yields the ID STAT_TYPE_X.
		return string.Format("STAT_TYPE_{0}", statType.ToString());
    }

    public static string GetGearStatValuFormatText(GameEnums.StatTypeEnum statType, GameEnums.StatApplyTypeEnum statApplyType)
    {
		string strStatType = statType.ToString();
		string strStatApplyType = statApplyType.ToString();

		// Matches a row by the enum names of both the stat and the apply type.
		var gdItem = Contexts.GameData.GetList<GameData.JsonObject.PassiveEffect_STAT_ValueFormat>().Find(item => item.stat.Equals(strStatType) && item.applyType.Equals(strStatApplyType));

		// Without a matching row, the value is printed bare through the plain {0} format.
		if (gdItem == null)
			return "{0}";
		
		return gdItem.valueFormat;
    }

	private void TryRegisterOnLoadFinished()
    {
		// If the service is missing at Awake, the next OnEnable tries again.
		if (!_onLoadFinishedRegistered && Contexts.Meta.hasMetaTextService)
        {
			Contexts.sharedInstance.meta.metaTextService.instance.OnLoadFinished += this.OnLoadTextFinished;
			_onLoadFinishedRegistered = true;
		}
	}
	
	void Awake()
    {
		Initialize();

		TryRegisterOnLoadFinished();
	}
	
	void OnEnable()
    {
		TryRegisterOnLoadFinished();
	}

	void OnDestroy()
    {
		if (_onLoadFinishedRegistered)
		{
			// If the service is gone by this point, the flag stays set and no unsubscribe happens.
			if (Contexts.Meta.hasMetaTextService)
            {
				Contexts.sharedInstance.meta.metaTextService.instance.OnLoadFinished -= this.OnLoadTextFinished;
				_onLoadFinishedRegistered = false;
			}
		}
	}

	protected void OnLoadTextFinished()
    {
        // Unity's overloaded bool check is false once the component is destroyed. The object path
        // and TextID cached in Initialize identify which component still had a handler.
        if (!this)
        {
            throw new FFException("OnLoadTextFinished called for destroyed Component? Path=" + _debugObjectPath + " TextID=" + TextID);
        }
		
		if (!string.IsNullOrEmpty(TextID))
        {
			SetText(TextID);
        }
	}

	public void ForceUpdateText()
    {
		if (!string.IsNullOrEmpty(TextID))
        {
			SetText(TextID);
		}
	}

	Text GetTextComponent()
    {
		// Calling Initialize here lets callers use the Text before Awake has run.
		Initialize();

		return _text;
	}

	private void Initialize()
    {
		// _text doubles as the run-once flag. It is set before the SetText below, so the nested
		// call through GetTextComponent returns here at once.
		if (_text != null)
        {
			return;
        }
		
		_text = GetComponent<Text>();
		_debugObjectPath = FENVOLIA.Unity.MonoUtil.GetObjectPath(transform);

		if (Contexts.Meta.hasMetaFontService)
        {
            Meta.FontService fontService = Contexts.sharedInstance.meta.metaFontService.instance;
			Meta.FontService.FontTypes fontType;
			// A FontType that does not parse to a FontTypes name leaves the Text's existing font
			// in place.
			if (System.Enum.TryParse(FontType, out fontType))
            {
				_text.font = fontService.Get(fontType);
			}
		}

		if (Contexts.Meta.hasMetaTextService)
        {
            if (!string.IsNullOrEmpty(TextID))
            {
                SetText(TextID);
            }
		}
	}

    // 조사 처리 ( 한국어 only - 다른국가에는 사용 불가 )
    public static class Josa
    {
        // 조사처리하는데 사용될 정규식        
        private static System.Text.RegularExpressions.Regex _josaRegex = new System.Text.RegularExpressions.Regex("\\(이\\)가|\\(와\\)과|\\(을\\)를|\\(은\\)는|\\(아\\)야|\\(이\\)여|\\(으\\)로|\\(이\\)라");
        

        /// <summary>
        /// josa1 is used after a syllable with a final consonant, and josa2 otherwise.
        /// </summary>
        private class JosaPair
        {
            public string josa1 { get; private set; }   // 받침이 있는 경우
            public string josa2 { get; private set; }   // 받침이 없는 경우

            public JosaPair(string josa1, string josa2)
            {
                this.josa1 = josa1;
                this.josa2 = josa2;
            }
        }

        // 정규식에 걸린 패턴과 조사쌍을 mapping 시켜주는 dictionary
        private static Dictionary<string, JosaPair> _josaPatternPairs = new Dictionary<string, JosaPair>() {
            {"(이)가", new JosaPair("이", "가")},
            {"(와)과", new JosaPair("과", "와")},
            {"(을)를", new JosaPair("을", "를")},
            {"(은)는", new JosaPair("은", "는")},
            {"(아)야", new JosaPair("아", "야")},
            {"(이)여", new JosaPair("이여", "여")},
            {"(으)로", new JosaPair("으로", "로")},
            {"(이)라", new JosaPair("이라", "라")}
        };

        /// <summary>
        /// Copies the text between matches unchanged and replaces each pattern with one particle.
        /// 책(을)를 becomes 책을 because 책 ends in a consonant, while 갈(으)로 becomes 갈로 because a ㄹ final
        /// takes the short form for this pattern only. A matched pattern missing from
        /// _josaPatternPairs would throw, so the regex and the dictionary must list the same eight
        /// forms.
        /// </summary>
        public static string Replace(string src)
        {
            if (string.IsNullOrEmpty(src))
                return src;

            System.Text.StringBuilder sb = new System.Text.StringBuilder(src.Length);
            
            // replace 하려는 패턴을 찾아온다.
            var matches = _josaRegex.Matches(src);
            // pos is the start of the part of the source not yet copied.
            int pos = 0;

            foreach (System.Text.RegularExpressions.Match m in matches)
            {
                // mapping된 조사쌍을 찾은다 아래에서 사용됨.            
                var josaPair = _josaPatternPairs[m.Value];

                // 조사 패턴 앞에있는글자 + 제일 앞에서 패턴 앞글자까지의 문자열을 sb에 복사한다.
                sb.Append(src, pos, m.Index - pos);

                // The preceding character decides the form; a non-Hangul character counts as
                // having no final consonant, so it takes josa2.
                if (m.Index > 0)
                {
                    char lastCh = src[m.Index - 1];     // 패턴 앞글자를 알아낸다.

                    // 패턴 앞글자에 받침이 있거나 또는 (으)로의 경우에는 "으로" 패턴은 "ㄹ" 받침에 대해서만 예외이므로 ㄹ받침 예외처리
                    if (((HasJong(lastCh) && m.Value != "(으)로")) ||
                        (HasJongExceptRieul(lastCh) && m.Value == "(으)로"))
                    {
                        sb.Append(josaPair.josa1);      // josa1은 받침이 있을 때                        
                    }
                    else
                        sb.Append(josaPair.josa2);      // josa2는 받침이 없을 때
                }
                else
                {
                    // A pattern at the very start has no preceding word and falls back to the
                    // final-consonant form.
                    sb.Append(josaPair.josa1);
                }
                // 다음 replace 해야 할 bos 
                pos = m.Index + m.Length;
            }

            // 마지막 조사 패턴부터 string의 끝까지 복사한다.
            sb.Append(src, pos, src.Length - pos);

            return sb.ToString();
        }

        // 받침이 있는가?
        private static bool HasJong(char inChar)
        {
            // 완성 글자가 아니면 false
            if (inChar < '가' || inChar > '힣')
                return false;

            // '가'의 유니코드 값을 빼면 0~(en-kr)사이의 값이 나온다.
            int offset = inChar - '가';

            // 여기서 28로 나누었을때 받침이 없을 경우 0 보다 큰 경우에는 받침이 있다.
            return ((offset % 28) > 0);
        }

        // ( ㄹ받침을 예외한 조사( 우리‘으로’ , 세계‘로’) 처리가 필요함 )

        private static bool HasJongExceptRieul(char inChar)
        {
            // 완성 글자가 아니면 false
            if (inChar < '가' || inChar > '힣')
                return false;

            // '가'의 유니코드 값을 빼면 0~(en-kr)사이의 값이 나온다.
            int offset = inChar - '가';

            // 여기서 28로 나누었을때 받침이 없을 경우 0 보다 큰 경우에는 받침이 있다.
            int remain = offset % 28;

            // ㄹ 받침 제외! '가'+'ㄹ' = '갈' remain = 8 이면 한글자는 'ㄹ' , remain == 0 인 경우에는 받침이 없음
            return remain != 8 && remain != 0;
        }
    }
}
