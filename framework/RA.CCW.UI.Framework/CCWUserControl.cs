namespace RA.CCW.UI.Framework
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Base of the WinForms pages. When the page loads it sets its captions (InitializeControlText), takes its
    /// presenters (GetPresenters), lets the page bind to them (UpdatePresenterInfo), and passes on every value
    /// change of a presenter to HandleValueChanged.
    /// </summary>
    public class CCWUserControl : UserControl
    {
        private List<PresenterBase> presenters;

        /// <summary>
        /// The presenters of the page; null until the page is loaded.
        /// </summary>
        protected IEnumerable<PresenterBase> Presenters
        {
            get { return presenters; }
        }

        /// <summary>
        /// The first presenter of type T, or null.
        /// </summary>
        public T GetPresenter<T>() where T : PresenterBase
        {
            return presenters == null ? null : presenters.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Sets the texts of the page's controls from the resources.
        /// </summary>
        protected virtual void InitializeControlText()
        {
        }

        /// <summary>
        /// The presenters the page shows.
        /// </summary>
        protected virtual IEnumerable<PresenterBase> GetPresenters()
        {
            return Enumerable.Empty<PresenterBase>();
        }

        /// <summary>
        /// Binds the page's controls to the presenters' descriptors.
        /// </summary>
        protected virtual void UpdatePresenterInfo()
        {
        }

        /// <summary>
        /// Called when a value of a presenter changed. The label managers show the new value themselves.
        /// </summary>
        protected virtual void HandleValueChanged(PresenterBase presenter, ValueChangedEventArgs e)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                InitializeControlText();
                AttachPresenters();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DetachPresenters();
            }

            base.Dispose(disposing);
        }

        private void AttachPresenters()
        {
            DetachPresenters();
            IEnumerable<PresenterBase> found = GetPresenters() ?? Enumerable.Empty<PresenterBase>();
            presenters = found.Where(p => p != null).Distinct().ToList();
            foreach (PresenterBase presenter in presenters)
            {
                presenter.ValueChanged += Presenter_ValueChanged;
            }

            UpdatePresenterInfo();
        }

        private void DetachPresenters()
        {
            if (presenters == null)
            {
                return;
            }

            foreach (PresenterBase presenter in presenters)
            {
                presenter.ValueChanged -= Presenter_ValueChanged;
            }
        }

        private void Presenter_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            HandleValueChanged(sender as PresenterBase, e);
        }
    }
}
