namespace UI.Badge {
    /// <summary>
    /// NULL is a real member meaning no badge, not a null reference.
    /// </summary>
    public enum BadgeType {
        Cont,
        Alert,
        NULL
    }
}
