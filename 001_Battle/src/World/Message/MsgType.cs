namespace World.Message {
    /// <summary>
    /// Message type names are lowercase.
    /// </summary>
    public enum MsgType {
        mailto1,
        mailnoti,
        GENERAL = mailto1,
        NOTI = mailnoti,
        MSG_MAIL = mailto1,
        LOW = mailto1,
        MSG_NOTICE = mailnoti,
        GLOBAL = mailnoti,
    }  
}
