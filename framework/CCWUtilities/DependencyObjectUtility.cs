namespace TorvaZa.GarriTia.CCWUtilities
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Walks the WPF visual tree.
    /// </summary>
    public static class DependencyObjectUtility
    {
        /// <summary>
        /// The element itself or its nearest visual ancestor of type T; null when there is none.
        /// </summary>
        public static T GetVisualTreeParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            DependencyObject current = element;
            while (current != null && !(current is T))
            {
                current = current is Visual || current is System.Windows.Media.Media3D.Visual3D
                    ? VisualTreeHelper.GetParent(current)
                    : LogicalTreeHelper.GetParent(current);
            }

            return current as T;
        }

        /// <summary>
        /// Every visual descendant of type T, depth first.
        /// </summary>
        public static IEnumerable<T> FindChildrenOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            if (element == null)
            {
                yield break;
            }

            int count = VisualTreeHelper.GetChildrenCount(element);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                T typed = child as T;
                if (typed != null)
                {
                    yield return typed;
                }

                foreach (T descendant in FindChildrenOfType<T>(child))
                {
                    yield return descendant;
                }
            }
        }
    }
}
