/*
 * None is 0, so an unset TimeState reads as None.
 */
namespace Start.ContOpen {
    public enum TimeState {
        None = 0,
        Pre,
        Active,
        Post,
    }
}
