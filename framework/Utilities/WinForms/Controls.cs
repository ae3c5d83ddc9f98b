namespace TorvaZa.GarriTia.Utilities.WinForms
{
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Helpers for WinForms controls and component containers.
    /// </summary>
    public static class Controls
    {
        /// <summary>
        /// Removes every component of type T from the container and disposes it.
        /// </summary>
        public static void RemoveAndDisposeAll<T>(this IContainer container) where T : IComponent
        {
            if (container == null)
            {
                return;
            }

            foreach (T component in container.Components.OfType<T>().ToArray())
            {
                container.Remove(component);
                component.Dispose();
            }
        }

        /// <summary>
        /// The nearest parent of the control that is a T, or null.
        /// </summary>
        public static T GetAncestor<T>(this Control control) where T : Control
        {
            Control parent = control == null ? null : control.Parent;
            while (parent != null && !(parent is T))
            {
                parent = parent.Parent;
            }

            return (T)parent;
        }
    }
}
