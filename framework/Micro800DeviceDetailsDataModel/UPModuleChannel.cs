namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;

    /// <summary>
    /// The settings of one channel of a plug-in module. Which settings a module uses depends on its type:
    /// inputs (InputType, Frequency, InputState), outputs (OutputType, OutputState), thermocouple (TCType,
    /// DataUpdateRate), RTD (RTDType, DataUpdateRate), trim pot (LowerLimit, UpperLimit).
    /// </summary>
    [Serializable]
    public class UPModuleChannel
    {
        public UPModuleChannel(int index)
        {
            Index = index;
            InputType = "24V DC";
            Frequency = "1 kHz";
            InputState = "Off";
            OutputType = "0-10V";
            OutputState = "Hold Last";
            TCType = "K";
            RTDType = "Pt100";
            DataUpdateRate = "Normal";
            LowerLimit = 0;
            UpperLimit = 250;
        }

        public int Index { get; private set; }

        public string InputType { get; set; }

        public string Frequency { get; set; }

        public string InputState { get; set; }

        public string OutputType { get; set; }

        public string OutputState { get; set; }

        public string TCType { get; set; }

        public string RTDType { get; set; }

        public string DataUpdateRate { get; set; }

        public int LowerLimit { get; set; }

        public int UpperLimit { get; set; }
    }
}
