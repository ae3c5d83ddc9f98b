namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;

    /// <summary>
    /// Tells whether the container became visible or hidden.
    /// </summary>
    public class VisibilityChangedEventArgs : EventArgs
    {
        public VisibilityChangedEventArgs(bool isVisible)
        {
            IsVisible = isVisible;
        }

        public bool IsVisible { get; private set; }
    }

    /// <summary>
    /// A WinForms control that hosts a WPF feature page, so that the host's WinForms editor can show it.
    /// </summary>
    public class WPFControlContainer : UserControl
    {
        private readonly ElementHost host;

        public WPFControlContainer()
        {
            AutoScroll = true;
            host = new ElementHost { Dock = DockStyle.Fill };
            Controls.Add(host);
        }

        public event EventHandler<VisibilityChangedEventArgs> OnVisibilityChanged;

        /// <summary>
        /// The scale from WPF units (1/96 inch) to the pixels of this container.
        /// </summary>
        public SizeF ContainerScaleFactor
        {
            get
            {
                using (Graphics graphics = CreateGraphics())
                {
                    return new SizeF(graphics.DpiX / 96f, graphics.DpiY / 96f);
                }
            }
        }

        public void AddControl(System.Windows.Controls.UserControl control)
        {
            host.Child = control;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            OnVisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(Visible));
        }
    }
}
