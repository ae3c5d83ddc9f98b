namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The settings of the controller's embedded inputs and outputs: the input filters (per pair of inputs),
    /// the input latches with their event-input edge, and the gain and offset of the analog channels.
    /// </summary>
    [Serializable]
    public class EmbeddedIOObject : CIPObject
    {
        private readonly List<InputFilter> inputFilters = new List<InputFilter>();
        private readonly List<InputLatch> inputLatches = new List<InputLatch>();
        private readonly List<AnalogChannel> analogInputs = new List<AnalogChannel>();
        private readonly List<AnalogChannel> analogOutputs = new List<AnalogChannel>();

        /// <param name="digitalInputs">The number of embedded digital inputs (a filter per pair).</param>
        /// <param name="latches">The number of inputs that can be latched.</param>
        /// <param name="analogInputCount">The number of embedded analog inputs.</param>
        /// <param name="analogOutputCount">The number of embedded analog outputs.</param>
        public EmbeddedIOObject(int digitalInputs, int latches, int analogInputCount, int analogOutputCount)
            : base(SuperTDBConstants.GUID_EmbeddedIO, 0)
        {
            DigitalInputCount = digitalInputs;
            for (int i = 0; i < digitalInputs; i += 2)
            {
                inputFilters.Add(new InputFilter(i + "-" + (i + 1)));
            }

            for (int i = 0; i < latches; i++)
            {
                inputLatches.Add(new InputLatch(i));
            }

            for (int i = 0; i < analogInputCount; i++)
            {
                analogInputs.Add(new AnalogChannel(i));
            }

            for (int i = 0; i < analogOutputCount; i++)
            {
                analogOutputs.Add(new AnalogChannel(i));
            }
        }

        public int DigitalInputCount { get; private set; }

        public IList<InputFilter> InputFilters
        {
            get { return inputFilters; }
        }

        public IList<InputLatch> InputLatches
        {
            get { return inputLatches; }
        }

        public IList<AnalogChannel> AnalogInputs
        {
            get { return analogInputs; }
        }

        public IList<AnalogChannel> AnalogOutputs
        {
            get { return analogOutputs; }
        }

        /// <summary>
        /// The filter time of a pair of inputs.
        /// </summary>
        [Serializable]
        public class InputFilter
        {
            public InputFilter(string inputs)
            {
                Inputs = inputs;
                FilterTime = "DC 8 ms";
            }

            /// <summary>The pair of inputs, e.g. "0-1".</summary>
            public string Inputs { get; private set; }

            public string FilterTime { get; set; }
        }

        /// <summary>
        /// The latch of one input and the edge its event input interrupt reacts to.
        /// </summary>
        [Serializable]
        public class InputLatch
        {
            public InputLatch(int input)
            {
                Input = input;
                RisingEdge = true;
            }

            public int Input { get; private set; }

            public bool Enabled { get; set; }

            /// <summary>True: the rising edge; false: the falling edge.</summary>
            public bool RisingEdge { get; set; }
        }

        /// <summary>
        /// The gain and offset of one analog channel.
        /// </summary>
        [Serializable]
        public class AnalogChannel
        {
            public AnalogChannel(int channel)
            {
                Channel = channel;
                Gain = 1.0;
            }

            public int Channel { get; private set; }

            public double Gain { get; set; }

            public double Offset { get; set; }
        }
    }
}
