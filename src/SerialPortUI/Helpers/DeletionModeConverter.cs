/*
 * Converts an ASCII deletion mode to a list position and back by swapping the numeric values of
 * Ignore and SimulateCRT, while SimulateDeletePrinter keeps its own value. ConvertBack applies the
 * same swap, so a round trip returns the stored mode.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Data;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using RA.CCW.Micro800.Globalization;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SerialPortUI.Helpers
{
    class DeletionModeConverter : ObservableCollection<string>, IValueConverter
    {
        public DeletionModeConverter()
        {
            this.Add(PresentationAndUIRes.ASCIIDriverEDeletionModeCrtRangeValue);
            this.Add(PresentationAndUIRes.ASCIIDriverEDeletionModeIgnoreRangeValue);
            this.Add(PresentationAndUIRes.ASCIIDriverEDeletionModePrinterRangeValue);
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (null == value)
            {
                return null;
            }

            // The bound value must be a boxed byte, while the returned position is an int. A value
            // outside the three modes shows at the position numbered like Ignore, which
            // ConvertBack reads as SimulateCRT.
            switch ((byte)value)
            {
                case (int)ASCIIComDriverObject.eDeletionMode.Ignore:
                    return (int)ASCIIComDriverObject.eDeletionMode.SimulateCRT;
                case (int)ASCIIComDriverObject.eDeletionMode.SimulateCRT:
                    return (int)ASCIIComDriverObject.eDeletionMode.Ignore;
                case (int)ASCIIComDriverObject.eDeletionMode.SimulateDeletePrinter:
                    return (int)ASCIIComDriverObject.eDeletionMode.SimulateDeletePrinter;
                default:
                    return (int)ASCIIComDriverObject.eDeletionMode.Ignore;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (null == value)
            {
                return null;
            }

            // The position arrives as a boxed int. The cases use the same numbers as Convert, so
            // the swap undoes itself, and unknown positions become SimulateCRT, in line with
            // Convert's fallback.
            switch ((int)value)
            {
                case (int)ASCIIComDriverObject.eDeletionMode.Ignore:
                    return ASCIIComDriverObject.eDeletionMode.SimulateCRT;
                case (int)ASCIIComDriverObject.eDeletionMode.SimulateCRT:
                    return ASCIIComDriverObject.eDeletionMode.Ignore;
                case (int)ASCIIComDriverObject.eDeletionMode.SimulateDeletePrinter:
                    return ASCIIComDriverObject.eDeletionMode.SimulateDeletePrinter;
                default:
                    return ASCIIComDriverObject.eDeletionMode.SimulateCRT;
            }
        }
    }
}
