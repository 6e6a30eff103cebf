namespace World.Message {
    /// <summary>
    /// Message type names are lowercase.
    /// </summary>
    public enum MsgType {
        mailto1,
        mailnoti,
    }  
}
