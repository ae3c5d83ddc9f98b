// Stand-in for the IDE project system's project export/import and edition check: saves and opens the project through the host.
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ProjectArchive
{
    using System;
    using System.IO;

    /// <summary>
    /// Exports the open project into an archive file and imports one; tells the edition of the product.
    /// </summary>
    public static class ImportExportManager
    {
        /// <summary>
        /// True only in the developer edition. This product is not the developer edition.
        /// </summary>
        public static bool IsDeveloperEdition { get; }

        /// <summary>
        /// The folder last used for an export or import.
        /// </summary>
        public static string ImportExportPath { get; set; } = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);

        /// <summary>
        /// The file of the open project (set by the host when it opens a project).
        /// </summary>
        public static string ProjectFilePath { get; set; }

        /// <summary>
        /// Writes the configuration of the open project into a file (set by the host's project system).
        /// </summary>
        public static Action<string> SaveProject { get; set; }

        /// <summary>
        /// Makes the project of a file the open project (set by the host's project system).
        /// </summary>
        public static Action<string> OpenProject { get; set; }

        /// <summary>
        /// Writes the open project into <paramref name="path"/>.
        /// </summary>
        public static void ExportProject(string path, bool includeRevisionFiles)
        {
            if (SaveProject == null)
            {
                throw new FileNotFoundException("No project is open.", ProjectFilePath);
            }

            SaveProject(path);
        }

        /// <summary>
        /// Puts the project of the file <paramref name="path"/> in place of the open one.
        /// </summary>
        public static void ImportProject(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("The archive does not exist.", path);
            }

            if (OpenProject == null)
            {
                throw new InvalidOperationException("No project system is there to open the project.");
            }

            OpenProject(path);
        }
    }
}
