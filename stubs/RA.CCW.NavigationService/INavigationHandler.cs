// Stand-in for the IDE navigation service's handler contract: a page that can show a go-to target implements it.
namespace RA.CCW.NavigationService
{
    using RA.CCW.Framework.Types;

    /// <summary>
    /// A page that the IDE navigation service asks to show a navigation target.
    /// </summary>
    public interface INavigationHandler
    {
        bool CanHandleNavigation(INavigationContext context);

        void HandleNavigation(INavigationContext context);
    }
}
