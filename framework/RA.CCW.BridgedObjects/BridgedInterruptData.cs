namespace RA.CCW.BridgedObjects
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The user interrupt data of the controller configuration: interrupt groups, the interrupt types
    /// (one per interrupt instance), the configured entries and the programs (POUs) an entry may run.
    /// </summary>
    public class BridgedInterruptData
    {
        public const string INTERRUPT_GROUP_UFR = "UFR";
        public const string INTERRUPT_GROUP_EII = "EII";
        public const string INTERRUPT_GROUP_HSC = "HSC";
        public const string INTERRUPT_GROUP_STI = "STI";
        public const string INTERRUPT_GROUP_UPMUI = "UPMUI";

        /// <summary>
        /// One configured interrupt: its instance, type name, program and parameter values.
        /// </summary>
        [Serializable]
        public class InterruptEntry
        {
            public int InterruptInstance { get; set; }

            public string InterruptType { get; set; }

            public string AssignedPou { get; set; }

            /// <summary>
            /// Number of the program run by the interrupt; 0 = none.
            /// </summary>
            public long PouNumber { get; set; }

            /// <summary>
            /// The parameter values joined by "," in the order of the type's fields.
            /// </summary>
            public string Value { get; set; }

            /// <summary>
            /// Copies this entry into <paramref name="target"/>, or into a new entry when it is null.
            /// </summary>
            public InterruptEntry CopyTo(InterruptEntry target)
            {
                InterruptEntry copy = target ?? new InterruptEntry();
                copy.InterruptInstance = InterruptInstance;
                copy.InterruptType = InterruptType;
                copy.AssignedPou = AssignedPou;
                copy.PouNumber = PouNumber;
                copy.Value = Value;
                return copy;
            }

            public override bool Equals(object obj)
            {
                var other = obj as InterruptEntry;
                return other != null
                    && other.InterruptInstance == InterruptInstance
                    && other.InterruptType == InterruptType
                    && other.AssignedPou == AssignedPou
                    && other.PouNumber == PouNumber
                    && other.Value == Value;
            }

            public override int GetHashCode()
            {
                return InterruptInstance.GetHashCode() ^ PouNumber.GetHashCode();
            }
        }

        /// <summary>
        /// One interrupt the controller offers (e.g. "STI0"): its instance number, group and parameter fields.
        /// </summary>
        [Serializable]
        public class InterruptType
        {
            private readonly string group;

            public InterruptType(int number, string name, string group, IEnumerable<string> fieldNames)
            {
                Number = number;
                Name = name;
                this.group = group;
                Fields = new List<Fields>();
                foreach (string fieldName in fieldNames)
                {
                    Fields.Add(new Fields(fieldName));
                }
            }

            public int Number { get; private set; }

            public string Name { get; private set; }

            public List<Fields> Fields { get; private set; }

            public string GetGroup()
            {
                return group;
            }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// A parameter field of an interrupt type (AS, MV, MN, MH, ML, IS, SP, ENABLED, PE, LS, EX).
        /// </summary>
        [Serializable]
        public class Fields
        {
            public Fields(string name)
            {
                Name = name;
            }

            public string Name { get; private set; }
        }

        /// <summary>
        /// A program of the project that an interrupt may run.
        /// </summary>
        [Serializable]
        public class PouEntry
        {
            public PouEntry(long pouNumber, string name)
            {
                PouNumber = pouNumber;
                Name = name;
            }

            public long PouNumber { get; private set; }

            public string Name { get; private set; }

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
