/*
 * Lets an object report whether it currently blocks the back button.
 */
namespace FF
{
    public interface IBackButtonBlockableObject
    {
        bool IsBlockingBackButton();
    }
}
