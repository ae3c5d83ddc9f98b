// Stand-in for the ISaGRAF engine's resource of the open project: the controller program, its name and the variables
// it declares, as the host registers it with the bridge.
namespace ISaGRAF.Acf.Control
{
    using System.Collections.Generic;

    /// <summary>
    /// A resource with the variables given.
    /// </summary>
    public class AcfResource : IAcfResource
    {
        public AcfResource(string name, params AcfVariable[] variables)
        {
            Name = name;
            Variables = variables;
        }

        public string Name { get; private set; }

        public IEnumerable<IAcfVariable> Variables { get; private set; }
    }
}
