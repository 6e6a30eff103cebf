/*
 * Base for icon data objects; each subclass returns, from GetIconType, a string naming the kind of
 * icon that shows it.
 */
namespace UI.IconInfos
{
    public abstract class IconInfo
    {
        public abstract string GetIconType();
    }
}
