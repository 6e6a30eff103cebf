namespace UI {
    /// <summary>
    /// The mailbox button opens the mailbox window, as the mailbox shortcut does.
    /// </summary>
    public partial class MailBoxEntryPoint {
        void OnClick() {
            FF.UIOpener.OpenMenuUI("ui_mailbox", "Mailbox");
        }
    }
}
