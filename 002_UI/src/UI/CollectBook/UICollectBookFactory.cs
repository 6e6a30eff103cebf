/*
 * Maps each collect-book type to the concrete page class that handles it, passing the type on so
 * the page can report it back. Types without a case, including NONE, leave the result null, and
 * the caller must avoid or check for them.
 */
using UnityEngine;

namespace UI.CollectBook
{
    public class UICollectBookFactory
    {
        //---------------------------------------------------------------------
        public UICollectBookFactory()
        {
        }

        //---------------------------------------------------------------------
        public void Initialize()
        {

        }

        //---------------------------------------------------------------------
        public UICollectBook CreateCollectBook(ECollectBookType eType)
        {
            UICollectBook kCollectBook = null;
            // Each call builds a new instance; keeping one per type is up to the caller,
            // UICollectBookContainer.
            switch (eType)
            {
                // Adding a page type means adding both an enum member and a case here; without the
                // case, lookups for that type get null.
                case ECollectBookType.COLLECT_BOOK_MAIN_ENTRY:
                    kCollectBook = new UICollectBookMainEntry(eType);
                    break;

                case ECollectBookType.UNIT_COLLECT_BOOK:
                    kCollectBook = new UICollectBookUnit(eType);
                    break;

                case ECollectBookType.UNIT_COLLECT_BOOK_TREE:
                    kCollectBook = new UICollectBookUnitTree(eType);
                    break;


                case ECollectBookType.GEAR_COLLECT_ENTRY:
		            kCollectBook = new UICollectBookGearEntry(eType);
                    break;

                case ECollectBookType.GEAR_COLLECT_BOOK:
                    kCollectBook = new UICollectBookGear(eType);
                    break;

                case ECollectBookType.RELIC_COLLECT_BOOK:
                    kCollectBook = new UICollectBookRelic(eType);
                    break;

                case ECollectBookType.MONSTER_COLLECT_BOOK:
                    kCollectBook = new UICollectBookMonster(eType);
                    break;
            }

            return kCollectBook;
        }

        //---------------------------------------------------------------------
        public void Destory()
        {
        }
    }
}
