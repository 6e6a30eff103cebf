/*
 * Watches each frame for stacked hero experience and, once every registered checker agrees, asks
 * the world context to level the hero up, showing a loading UI while the request is outstanding.
 * Start fills the checker list with the battle UI, its progress map manager and this component
 * itself, and others can join later. When the response arrives, the hero growth is written to the
 * world context, and the level-up popup opens only if the level rose.
 */
using System.Collections.Generic;
using UnityEngine;
using UI.MainLobby;

namespace UI
{
    public partial class AccountLevelUpDetector : MonoBehaviour, IAccountLevelUpCheckable
    {
        	
		/// <summary>
		/// Every entry must report IsPossibleAccountLevelUp true before a request is sent;
		/// duplicates are kept and are simply asked twice.
		/// </summary>
		private List<IAccountLevelUpCheckable> m_listDetectTargets = new List<IAccountLevelUpCheckable>();
        
        private WorldContext s_kWorldContext;
        
        private UIBattle s_kUIBattle;
        
        private ProgressMapManager m_kProgressMapManager;
        
        
        private void Start()
        {
            Initialize();
        }
        
        /// <summary>
        /// Runs from Start, so UIBattle.Instance must already exist by then; the references are
        /// cached before the list is filled because the list holds them.
        /// </summary>
        private void Initialize()
        {
            s_kWorldContext = Contexts.World;
            s_kUIBattle = UIBattle.Instance;
            m_kProgressMapManager = UIBattle.Instance.GetProgressMapManager;
            
            RegistDetectTargets();
        }
        
        private void RegistDetectTargets()
        {
            m_listDetectTargets.Add(s_kUIBattle);
            m_listDetectTargets.Add(m_kProgressMapManager);
            m_listDetectTargets.Add(this);
        }

        /// <summary>
        /// Adds a further gate after Start; OnDestroy sets the list to null, so this must not be
        /// called after destruction.
        /// </summary>
        public void RegistDetectTarget(IAccountLevelUpCheckable chackable)
        {
            m_listDetectTargets.Add(chackable);
        }
        
        private void Update()
        {
            if (!s_kWorldContext.HasHeroExpStacked())
            {
                return;
            }
            
            if (IsReadyToLevelUp())
            {
                // The callback closes the loading UI under the same key before handling the
                // response, and the loading UI is opened only when the call returns true.
                bool bRequest = s_kWorldContext.CallLevelUpHero(delegate (FF.Res.FieldLevelUpHero res)
                {
                    FF.UIOpener.CloseLoadingUI("CallLevelUpHero");
                    OnResponseLevelUpHero(res);
                });
                if (bRequest)
                {
                    FF.UIOpener.OpenLoadingUI("CallLevelUpHero");
                }
            }
        }
        
        /// <summary>
        /// Stops at the first refusal; for example, if the second of three targets returns false,
        /// the third is never asked. An empty list yields true.
        /// </summary>
        public bool IsReadyToLevelUp()
        {
            for (var i = 0; i < m_listDetectTargets.Count; i++)
            {
                if (!m_listDetectTargets[i].IsPossibleAccountLevelUp())
                {
                    return false;
                }
            }
            
            return true;
        }
        
        private void OnResponseLevelUpHero(FF.Res.FieldLevelUpHero kLevelUpData)
        {
            // These are read before UpdateHeroGrowth, so they still hold the values from before
            // the response; for example, old level 5 and newLv 7 open the popup showing 5 to 7,
            // while newLv 5 opens nothing.
            int nOldLevel = s_kWorldContext.worldHeroGrowthLevel.Value;
            int nOldExp = s_kWorldContext.worldHeroGrowthExp.Value;
            int nOldExpStacked = s_kWorldContext.worldHeroGrowthExpStacked.Value;
            
            int nNewLevel = kLevelUpData.heroGrowth.newLv;
            int nNewExp = kLevelUpData.heroGrowth.newExp;
            
            s_kWorldContext.UpdateHeroGrowth(kLevelUpData.heroGrowth);
            
            if (nNewLevel > nOldLevel)
            {
                OpenAccountLevelUpPopup(nOldLevel, nNewLevel, kLevelUpData.addValuResults);
            }
        }
        
        private void OpenAccountLevelUpPopup(int nOldLevel, int nNewLevel, List<FF.Res.AddValuResult> listAddValuResults)
        {
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "AccountLevelUpPopup",
                (GameObject go) =>
                {
                    go.GetComponent<AccountLevelUpPopup>().Init(nOldLevel, nNewLevel, listAddValuResults);
                });
        }

        /// <summary>
        /// Because this component registers itself as a target, level-up also waits until
        /// NotPendingNetwork returns true.
        /// </summary>
        public bool IsPossibleAccountLevelUp()
        {
            return NotPendingNetwork();
        }
        
        private void OnDestroy()
        {
            s_kWorldContext = null;
            s_kUIBattle = null;
            m_kProgressMapManager = null;
            
            m_listDetectTargets.Clear();
            m_listDetectTargets = null;
        }
    }
}
