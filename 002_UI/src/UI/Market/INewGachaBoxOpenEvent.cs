/*
 * Event interface signalling that gacha card opening has finished.
 */
using UnityEngine.EventSystems;

namespace UI.Market
{

    public interface INewGachaBoxOpenEvent : IEventSystemHandler
    {
        void CardOpenFinished();
    }
}
