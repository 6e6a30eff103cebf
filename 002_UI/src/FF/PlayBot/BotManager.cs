/*
 * MonoBehaviour that drives play bots. On Start it registers itself as GameInst.BotManager,
 * survives scene loads, and adds the bot script named in the local config's launchScript. Other
 * code reports progress through Step, which forwards each step ID, its data and a callback to
 * every added script in the order they were added.
 */
using System.Collections.Generic;
using FENVOLIA.Unity.PlayBot;
using FF.PlayBot.BotScripts;
using UnityEngine;

namespace FF.PlayBot
{
    public class BotManager : MonoBehaviour
    {
        /// <summary>
        /// Created in Start, so SetupLaunch, AddAutoEnterScript and Step all rely on Start having
        /// run first.
        /// </summary>
        List<BotScript> _scripts;

        void Start()
        {
            // Registers itself globally, so other code can report steps through
            // GameInst.BotManager; it stays past the first scene, whose later scenes report the launch's steps.
            GameInst.BotManager = this;
            DontDestroyOnLoad(gameObject);
            _scripts = new List<BotScript>();
            SetupLaunch();
        }

        public void SetupLaunch()
        {
            // Only the exact name "AutoEnterScript" is recognised. An empty, whitespace or unknown
            // value adds no script, and Step then reaches nothing.
            string launchScript = Contexts.Meta.LocalConfigService.LocalConfig.playBot.launchScript;
            if (string.IsNullOrWhiteSpace(launchScript) == false)
            {
                if (launchScript == "AutoEnterScript")
                {
                    AddAutoEnterScript();
                }
            }
        }

        public void AddAutoEnterScript()
        {
            // The script is added as a component on this same object, so it persists across scene
            // loads along with the manager.
            AutoEnterScript script = gameObject.AddComponent<AutoEnterScript>();
            _scripts.Add(script);
        }

        /// <summary>
        /// data and cbBotStep default to null and are passed through unchanged, so each script
        /// decides whether it needs them.
        /// </summary>
        public void Step(string stepID, BotStepData data = null, CBBotStep cbBotStep = null)
        {
            foreach (BotScript script in _scripts)
            {
                script.OnStep(stepID, data, cbBotStep);
            }
        }
    }
}
