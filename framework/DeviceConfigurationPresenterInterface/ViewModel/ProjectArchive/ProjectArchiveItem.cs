namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ProjectArchive
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// One archive of the project: when it was made, its file in the archive folder and its description.
    /// </summary>
    public class ProjectArchiveItem : INotifyPropertyChanged
    {
        private string description;

        public ProjectArchiveItem(DateTime date, string fileName, string description)
        {
            Date = date;
            FileName = fileName;
            Description = description;
        }

        public DateTime Date { get; private set; }

        public string FileName { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// One line of text; line breaks become spaces.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                string text = (value ?? string.Empty).Replace("\r", " ").Replace("\n", " ");
                if (text != description)
                {
                    description = text;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Description)));
                }
            }
        }
    }
}
