/*
 * Hides its subsection until the Embassy window is visible, then picks the next section and shows
 * the subsection. If the embassy is ready to open the region point receive popup, the next section
 * is the first entry of NextTutorialSections; otherwise it is the second, so the list needs two
 * entries. OnClickNextButton opens that popup when ready, then advances.
 */
using System.Collections;

namespace FF.Tutorial.TutorialSections.Tut015
{ 
    using UI;

    public class AboutEmbassySection : TutorialSection
    {
        public UnityEngine.GameObject Subsection;

        private TutorialSection _nextTutorialSection;

        public override void Proceed()
        {

            StartCoroutine(ProceedAsync());
        }

        private IEnumerator ProceedAsync()
        {
            Subsection.SetActive(false);

            // Polls once per frame; nothing else happens until the window appears.
            while(!_toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<Embassy>())
            {
                yield return null;
            }
           
            var embassy = _toolkit.GetBattleSceneUI().transform.Find("BattleSceneUI/MenuWinBase/Embassy").GetComponent<Embassy>();
            
            _nextTutorialSection = (embassy.IsReadyToOpenReceiveRegionPoint()) ? NextTutorialSections[0] : NextTutorialSections[1];

            Subsection.SetActive(true);
        }

        public void OnClickNextButton()
        {
            var embassy = _toolkit.GetBattleSceneUI().transform.Find("BattleSceneUI/MenuWinBase/Embassy").GetComponent<Embassy>();
            // Readiness is checked again at click time, separately from the choice of next section
            // made earlier.
            if (embassy.IsReadyToOpenReceiveRegionPoint())
                embassy.OpenReceiveRegionPointPopup();

            TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return _nextTutorialSection;
        }
    }
}
