namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EmbeddedIO
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Base of a row of an embedded I/O page: an edit is written into the embedded I/O settings when the page
    /// is editable and the value differs.
    /// </summary>
    public abstract class EmbeddedIORowViewModel : CCWViewModelBase
    {
        private readonly EmbeddedIOViewModel owner;

        protected EmbeddedIORowViewModel(EmbeddedIOViewModel owner)
        {
            this.owner = owner;
        }

        protected void Edit<T>(T value, T current, Action<T> write, [CallerMemberName] string propertyName = null)
        {
            if (owner.IsEditable && !EqualityComparer<T>.Default.Equals(value, current))
            {
                write(value);
                owner.Changed();
                OnPropertyChanged(propertyName);
            }
        }
    }
}
