namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI.DataSet
{
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Class to handle column width synchronization from one datagrid to another.
    /// </summary>
    public class DataGridColumnWidthSynchronizer
    {
        /// <summary>
        /// Recommended pattern for attached properties
        /// </summary>
        public static readonly DependencyProperty SynchronizeWidthWithProperty =
            DependencyProperty.RegisterAttached(
                "SynchronizeWidthWith",
                typeof(DataGrid),
                typeof(DataGridColumnWidthSynchronizer),
                new PropertyMetadata(null, SynchronizeWidthWithChanged));

        /// <summary>
        /// The layout handler made for each target grid, so that it can be taken off its source again.
        /// </summary>
        private static readonly ConditionalWeakTable<DataGrid, EventHandler> Handlers = new ConditionalWeakTable<DataGrid, EventHandler>();

        /// <summary>
        /// This DependecyPropertyChanged handler is supposed to be called from Source side when
        /// source data gridView sets its width. the huge lambda expression will be only executed
        /// when "Width" property of columns is changed.
        /// </summary>
        /// <param name="d">Source Datagrid</param>
        /// <param name="dpce">DependencyPropertyChangedEventArgs</param>
        private static void SynchronizeWidthWithChanged(DependencyObject d, DependencyPropertyChangedEventArgs dpce)
        {
            // The property is set on the target grid, and its value is the source grid whose
            // widths are copied.
            if (!(d is DataGrid target))
            {
                return;
            }

            // The handler made for this target before is taken off its old source.
            if (dpce.OldValue is DataGrid oldSource && Handlers.TryGetValue(target, out EventHandler oldHandler))
            {
                oldSource.LayoutUpdated -= oldHandler;
                Handlers.Remove(target);
            }

            if (!(dpce.NewValue is DataGrid source))
            {
                return;
            }

            EventHandler handler = Handler;
            Handlers.Add(target, handler);
            source.LayoutUpdated += handler;

            // This is the nested handeler
            void Handler(object sender, EventArgs e)
            {
                // The dictionary is rebuilt on every layout pass. Of two source columns with the
                // same header text, the first is used.
                var sourceColumns =
                    (from col in source.Columns
                     where col.Header != null
                     group col by col.Header.ToString()).ToDictionary(group => group.Key, group => group.First());

                foreach (var targetColumn in target.Columns)
                {
                    var headerText = targetColumn.Header?.ToString();
                    // Columns are matched by header text, and target columns with no matching
                    // source header keep their own width.
                    if (headerText != null && sourceColumns.ContainsKey(headerText))
                    {
                        // The actual rendered width is copied as a fixed width, so star sizing on
                        // the target column is replaced.
                        targetColumn.Width = sourceColumns[headerText].ActualWidth;
                    }
                }
            }
        }

        /// <summary>
        /// Set the synchronized DataGrid
        /// </summary>
        /// <param name="element">The dependency object to set the attached property value on.</param>
        /// <param name="value">The value of the attached property being set.</param>
        public static void SetSynchronizeWidthWith(DependencyObject element, DataGrid value)
        {
            element.SetValue(SynchronizeWidthWithProperty, value);
        }

        /// <summary>
        /// Used to retrieve the value from SynchronizeWidthWithProperty.
        /// </summary>
        /// <param name="element">DependencyObject</param>
        /// <returns>returns object type</returns>
        public static DataGrid GetSynchronizeWidthWith(DependencyObject element)
        {
            return (DataGrid)element.GetValue(SynchronizeWidthWithProperty);
        }
    }
}
