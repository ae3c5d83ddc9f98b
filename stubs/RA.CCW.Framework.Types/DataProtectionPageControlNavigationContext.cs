// Stand-in for the IDE's go-to target inside the data protection window: the item the window is asked to show.
namespace RA.CCW.Framework.Types
{
    /// <summary>
    /// Navigation target in the data protection window.
    /// </summary>
    public class DataProtectionPageControlNavigationContext : INavigationContext
    {
        public DataProtectionPageControlNavigationContext(string itemName)
        {
            ItemName = itemName;
        }

        public string ItemName { get; private set; }
    }
}
