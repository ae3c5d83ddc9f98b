// Stand-in for the ISaGRAF engine's resource (the controller program of the project): names its variables.
namespace ISaGRAF.Acf.Control
{
    using System.Collections.Generic;

    /// <summary>
    /// The resource of the open Micro800 project.
    /// </summary>
    public interface IAcfResource
    {
        string Name { get; }

        /// <summary>
        /// The variables of the resource, as the variable selector lists them.
        /// </summary>
        IEnumerable<IAcfVariable> Variables { get; }
    }
}
