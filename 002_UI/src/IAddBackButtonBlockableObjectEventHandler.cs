/*
 * Unity event handler that registers objects able to block the back button.
 */
using FF;
using UnityEngine.EventSystems;

public interface IAddBackButtonBlockableObjectEventHandler : IEventSystemHandler
{
    void AddBackButtonBlockableObject(IBackButtonBlockableObject backButtonBlockableObject);
}
