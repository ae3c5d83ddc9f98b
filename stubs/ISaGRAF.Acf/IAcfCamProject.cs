// Stand-in for the ISaGRAF engine's project object: the open controller project and its document.
namespace ISaGRAF.Acf
{
    /// <summary>
    /// The open controller project of the IEC engine.
    /// </summary>
    public interface IAcfCamProject
    {
        /// <summary>
        /// The project document; it raises the document events (e.g. ISaGRAF.Acf.Core.Authoring.IAcfNotifyDocumentChange).
        /// </summary>
        object Document { get; }
    }
}
