/*
 * A base step that polls IsVillageOpened every frame until it returns true, then calls
 * FocusBuilding once and proceeds. An exception from either call aborts the section with its
 * message and ends the coroutine.
 */
using System.Collections;

namespace FF.Tutorial.TutorialSections
{
    public abstract class FocusBuildingSection : TutorialSection
    {
        protected abstract bool IsVillageOpened();
        protected abstract void FocusBuilding();

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        protected IEnumerator ProceedAsync()
        {
            while (true)
            {
                // C# forbids yield return inside a try block that has a catch clause, so the
                // result is stored in ret and the frame wait happens outside the try.
                bool ret;
                try
                {
                    ret = IsVillageOpened();
                }
                catch (System.Exception e)
                {
                    TriggerAbortedEvent(e.Message);
                    yield break;
                }
                if(ret) break;

                yield return null;
            }

            try
            {
                FocusBuilding();
            }
            catch(System.Exception e)
            {
                TriggerAbortedEvent(e.Message);
                yield break;
            }

            TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
        }
    }
}
