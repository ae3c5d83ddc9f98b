// Stand-in for an engine variable of the resource: a name and an elementary type, as the variable selector hands it out.
namespace ISaGRAF.Acf.Control
{
    using System;
    using ISaGRAF.Acf.Control.Imperative;

    /// <summary>
    /// A variable of the resource; as a picked access it is the whole variable, with its own data type.
    /// </summary>
    [Serializable]
    public class AcfVariable : IAcfVariable, IAcfDataType, IAcfVariableAccess
    {
        public AcfVariable(string name, AcfStandardDataType type)
        {
            Name = name;
            StandardDataType = type;
        }

        public string Name { get; private set; }

        public AcfStandardDataType StandardDataType { get; private set; }

        public IAcfDataType DataType
        {
            get { return this; }
        }

        public IAcfVariable Variable
        {
            get { return this; }
        }
    }
}
