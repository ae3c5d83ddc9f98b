// Stand-in for the ISaGRAF engine's resource (the controller program of the project): names its variables.
namespace ISaGRAF.Acf.Control
{
    /// <summary>
    /// The resource of the open Micro800 project.
    /// </summary>
    public interface IAcfResource
    {
        string Name { get; }
    }
}
