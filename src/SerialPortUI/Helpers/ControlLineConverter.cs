/*
 * Maps the stored serial control line to a list position, with a separate table for each DF1 mode
 * and, in the half-duplex modes, for RS232 versus other hardware. Convert receives mode, control
 * line and hardware as three bound values and keeps mode and hardware in private properties.
 * ConvertBack reads those properties, so it relies on an earlier Convert and hands mode and
 * hardware back unchanged, altering only the control line. Positions that no table maps back yield
 * default(eControlLine), the enum member with value zero.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Data;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SerialPortUI.Helpers
{
    class ControlLineConverter : ObservableCollection<string>, IMultiValueConverter
    {
        /// <summary>
        /// Set by Convert and read by ConvertBack, so the way back picks the same table as the way
        /// in.
        /// </summary>
        private int DF1ModeInt { get; set; }
        private int DF1HardwareImplementation { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Before the page has its view model the values are not set yet: no selection.
            if (Array.Exists(values, v => !(v is int) && !(v is Enum)))
                return System.Windows.DependencyProperty.UnsetValue;
            // Boxed enum values are unboxed here as int, which works for enums whose underlying
            // type is int.
            DF1ModeInt = (int)values[0];
            int controlLineInt = (int)values[1];
            DF1HardwareImplementation = (int)values[2];
            switch (DF1ModeInt)
            {
                case (int)DF1ComDriverObject.eDF1Mode.Full:
                    return FullDuplexConvert(controlLineInt);

                case (int)DF1ComDriverObject.eDF1Mode.HDSlave:
                    return HalfDuplexSlaveConvert(controlLineInt);

                case (int)DF1ComDriverObject.eDF1Mode.HDMaster:
                    return HalfDuplexMasterConvert(controlLineInt);

                case (int)DF1ComDriverObject.eDF1Mode.RadioModem:
                    return RadioModemConvert(controlLineInt);

                // Unknown modes show position 0, and ConvertBack then leaves the control line at
                // the enum default.
                default:
                    return 0;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            object controlLine = default(SerialPortObject.eControlLine);
            // The selected position must arrive as a boxed int. The control line starts at the
            // enum default and stays there whenever the chosen helper has no case for the
            // position.
            int index = (int)value;

            switch (DF1ModeInt)
            {
                case (int)DF1ComDriverObject.eDF1Mode.Full:
                    FullDuplexConvertBack(index, ref controlLine);
                    break;

                case (int)DF1ComDriverObject.eDF1Mode.HDSlave:
                    HalfDuplexSlaveConvertBack(index, ref controlLine);
                    break;

                case (int)DF1ComDriverObject.eDF1Mode.HDMaster:
                    HalfDuplexMasterConvertBack(index, ref controlLine);
                    break;

                case (int)DF1ComDriverObject.eDF1Mode.RadioModem:
                    RadioModemConvertBack(index, ref controlLine);
                    break;
            }

            // The array order must match the order Convert reads the bound values: mode, control
            // line, hardware.
            return new object[] {DF1ModeInt, controlLine, DF1HardwareImplementation};
        }

        /// <summary>
        /// Stored 0 shows as position 1 and anything else as position 0. FullDuplexConvertBack
        /// turns position 0 into NoHandshaking and leaves position 1 at the zero default, so a
        /// stored 0 survives a round trip.
        /// </summary>
        private int FullDuplexConvert(int controlLineInt)
        {
            if (controlLineInt == 0)
                return 1;
            return 0;
        }

        private int HalfDuplexSlaveConvert(int controlLineInt)
        {
            // Only RS232 has a choice here. Every other hardware shows position 0.
            if (DF1HardwareImplementation == (int)DF1ComDriverObject.eDF1HardwareImplementation.RS232)
            {
                if (controlLineInt == 0)
                    return 1;
                return 0;
            }
            return 0;
        }

        private int HalfDuplexMasterConvert(int controlLineInt)
        {
            if (DF1HardwareImplementation == (int)DF1ComDriverObject.eDF1HardwareImplementation.RS232)
            {
                // RS232 master maps stored 1 to position 0 and 2 to position 1. Stored 0
                // and unknown values land on position 2, which ConvertBack leaves as the enum
                // default.
                if (controlLineInt == 0)
                    return 2;
                else if (controlLineInt == 1)
                    return 0;
                else if (controlLineInt == 2)
                    return 1;
                else
                    return 2;
            }

            return 0;
        }

        /// <summary>
        /// Stored 2 and 3 show as positions 0 and 1, which RadioModemConvertBack turns into
        /// DFCTSLower and DFCTSRaise. Stored 0 and unknown values show as position 2, which maps
        /// back to the zero default.
        /// </summary>
        private int RadioModemConvert(int controlLineInt)
        {
            if (controlLineInt == 0)
                return 2;
            else if (controlLineInt == 2)
                return 0;
            else if (controlLineInt == 3)
                return 1;
            else
                return 2;
        }

        private void FullDuplexConvertBack(int controlLineInt, ref object controlLineReturn)
        {
            if (controlLineInt == 0)
                controlLineReturn = SerialPortObject.eControlLine.NoHandshaking;           
        }

        /// <summary>
        /// For non-RS232 hardware the control line is left untouched at the default, matching the
        /// position 0 that HalfDuplexSlaveConvert shows.
        /// </summary>
        private void HalfDuplexSlaveConvertBack(int controlLineInt, ref object controlLineReturn)
        {
            if (DF1HardwareImplementation == (int)DF1ComDriverObject.eDF1HardwareImplementation.RS232)
            {
                if (controlLineInt == 0)
                    controlLineReturn = SerialPortObject.eControlLine.DFCTSLower;              
            }
        }

        private void HalfDuplexMasterConvertBack(int controlLineInt, ref object controlLineReturn)
        {
            if (DF1HardwareImplementation == (int)DF1ComDriverObject.eDF1HardwareImplementation.RS232)
            {
                if (controlLineInt == 0)
                    controlLineReturn = SerialPortObject.eControlLine.NoHandshaking;
                else if (controlLineInt == 1)
                    controlLineReturn = SerialPortObject.eControlLine.DFCTSLower;
            }
        }

        private void RadioModemConvertBack(int controlLineInt, ref object controlLineReturn)
        {
            if (controlLineInt == 0)
                controlLineReturn = SerialPortObject.eControlLine.DFCTSLower;
            else if (controlLineInt == 1)
                controlLineReturn = SerialPortObject.eControlLine.DFCTSRaise;
        }
    }
}
