namespace TormeTo.ViewModel
{
    /// <summary>
    /// A file attached to a relayed e-mail: its bytes and the name it is sent under.
    /// </summary>
    public class attachmentObject
    {
        public byte[] Attachments { get; set; }
        public string AttachmentsName { get; set; }
    }
}
