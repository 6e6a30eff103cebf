/*
 * Lets a log source supply its message text and its timestamp, both as strings.
 */
namespace Battle.Logger {
    public interface ILoggerInterface {
        string GetText();
        string GetTimestamp();
    }
}
