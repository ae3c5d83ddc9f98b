// Stand-in for the ISaGRAF engine's document change notification: the document tells when it was saved.
namespace ISaGRAF.Acf.Core.Authoring
{
    using System;

    /// <summary>
    /// A project document that raises an event when it is saved.
    /// </summary>
    public interface IAcfNotifyDocumentChange
    {
        event EventHandler<AcfDocumentSavedEventArgs> DocumentSaved;
    }

    /// <summary>
    /// Data of the document-saved event.
    /// </summary>
    public class AcfDocumentSavedEventArgs : EventArgs
    {
        public AcfDocumentSavedEventArgs(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }
}
