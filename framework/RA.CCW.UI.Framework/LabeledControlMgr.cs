namespace RA.CCW.UI.Framework
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// A label manager with a caption label.
    /// </summary>
    public class LabeledControlMgr : LabeledComponentMgr
    {
        private Label label;

        public LabeledControlMgr()
        {
        }

        public LabeledControlMgr(IContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// The caption label; its text becomes LabelTextFormat applied to the descriptor's text.
        /// </summary>
        public Label Label
        {
            get
            {
                return label;
            }

            set
            {
                label = value;
                UpdateLabel();
            }
        }

        /// <summary>
        /// Changes the text of a value before it is shown; null shows the text as it is.
        /// </summary>
        public Func<string, string> PostProcessDisplay { get; set; }

        /// <summary>
        /// The value the control shows.
        /// </summary>
        public virtual object Value
        {
            get { return CurrentValue; }
        }

        protected override void UpdateLabel()
        {
            if (label != null && PropDesc != null)
            {
                label.Text = string.Format(LabelTextFormat ?? "{0}", PropDesc.Text);
            }
        }

        /// <summary>
        /// The text shown for a value.
        /// </summary>
        protected string DisplayText(object value)
        {
            string text = value == null ? string.Empty : value.ToString();
            return PostProcessDisplay == null ? text : PostProcessDisplay(text);
        }
    }
}
