/*
 * Pairs a full name with a short name for an interrupt type group; ToString returns the full name,
 * so formatting the object as text shows it.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    internal class InterruptTypeGroup
    {
        public string FullName { get; private set; }
        public string Name { get; private set; }
        public InterruptTypeGroup(string fullName, string name)
        {
            FullName = fullName;
            Name = name;
        }

        public override string ToString()
        {
            return FullName;
        }
    }    
}
