// Stand-in for the IDE's navigation target description: the place a go-to command asks a page to show.
namespace RA.CCW.Framework.Types
{
    /// <summary>
    /// A navigation target passed by the IDE navigation service.
    /// </summary>
    public interface INavigationContext
    {
    }
}
