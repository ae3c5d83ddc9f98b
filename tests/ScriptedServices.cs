namespace Micro800Tests
{
    using System.Collections.Generic;
    using ISaGRAF.Acf.Control;
    using ISaGRAF.Workbench.Aam.Dictionary;
    using RA.CCW.UI.Framework.DialogServices;
    using RA.CCW.UI.Framework.VariableSelectors;

    /// <summary>
    /// The IDE's dialog service as a test scripts it: keeps the errors shown and answers the file dialogs with
    /// <see cref="ChosenFile"/>.
    /// </summary>
    internal class ScriptedDialogService : IDialogService, SDialogService
    {
        /// <summary>
        /// The error messages shown, oldest first.
        /// </summary>
        public IList<string> Errors { get; } = new List<string>();

        public string ChosenFile { get; set; }

        public void ShowError(string message)
        {
            Errors.Add(message);
        }

        public string ShowOpenFileDialog(string filter)
        {
            return ChosenFile;
        }

        public string ShowSaveFileDialog(string filter)
        {
            return ChosenFile;
        }
    }

    /// <summary>
    /// The IDE's variable selector as a test scripts it: answers with <see cref="Pick"/>.
    /// </summary>
    internal class ScriptedVariableSelector : IWbVariableSelectorManagerEx
    {
        public AcfVariable Pick { get; set; }

        public object ShowSelectionDialog(IAcfResource resource, object filter, bool allowElements, WbVisibleGridType visibleGrids)
        {
            return Pick;
        }
    }
}
