// Stand-in for the IDE's go-to target inside a feature page: the page name and up to two levels of detail.
namespace RA.CCW.Framework.Types
{
    /// <summary>
    /// Navigation target on a feature page: <see cref="PageName"/> names the page, the levels name the item on it.
    /// </summary>
    public class Micro800FeaturePageControlNavigationContext : INavigationContext
    {
        public Micro800FeaturePageControlNavigationContext(string pageName, string level1, string level2)
        {
            PageName = pageName;
            Level1 = level1;
            Level2 = level2;
        }

        public string PageName { get; private set; }

        public string Level1 { get; private set; }

        public string Level2 { get; private set; }
    }
}
