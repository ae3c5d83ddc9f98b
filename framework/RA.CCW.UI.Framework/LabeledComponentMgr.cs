namespace RA.CCW.UI.Framework
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Binds a caption and a value control of a page to one property descriptor (at one index): it shows
    /// the descriptor's caption and value, follows the changes its presenter reports, and writes the edits back.
    /// </summary>
    public class LabeledComponentMgr : Component
    {
        private PropDescriptor propDesc;
        private string labelTextFormat = "{0}";
        private int index;

        public LabeledComponentMgr()
        {
        }

        public LabeledComponentMgr(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>
        /// Raised when the value shown changes, by an edit on the page or by the presenter.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        public PropDescriptor PropDesc
        {
            get
            {
                return propDesc;
            }

            set
            {
                if (propDesc == value)
                {
                    return;
                }

                Unhook();
                propDesc = value;
                if (propDesc != null && propDesc.Owner != null)
                {
                    propDesc.Owner.ValueChanged += Owner_ValueChanged;
                }

                UpdateLabel();
                UpdateDisplay();
            }
        }

        /// <summary>
        /// The format of the caption; {0} is the descriptor's text.
        /// </summary>
        public string LabelTextFormat
        {
            get
            {
                return labelTextFormat;
            }

            set
            {
                labelTextFormat = value;
                UpdateLabel();
            }
        }

        /// <summary>
        /// The index of the value within an indexed descriptor (the channel).
        /// </summary>
        public int Index
        {
            get
            {
                return index;
            }

            set
            {
                index = value;
                UpdateDisplay();
            }
        }

        /// <summary>
        /// The value of the descriptor at Index; null without a descriptor.
        /// </summary>
        protected object CurrentValue
        {
            get { return propDesc == null ? null : propDesc.GetValue(index); }
        }

        protected virtual void UpdateLabel()
        {
        }

        protected virtual void UpdateDisplay()
        {
        }

        protected void OnValueChanged(ValueChangedEventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Writes an edit of the page into the descriptor.
        /// </summary>
        protected void CommitValue(object value)
        {
            if (propDesc != null && !propDesc.IsReadOnly)
            {
                propDesc.SetValue(index, value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Unhook();
            }

            base.Dispose(disposing);
        }

        private void Unhook()
        {
            if (propDesc != null && propDesc.Owner != null)
            {
                propDesc.Owner.ValueChanged -= Owner_ValueChanged;
            }
        }

        private void Owner_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (e.NewValue != null && e.NewValue.PropDesc == propDesc && (!(propDesc is IndexedPropDescriptor) || e.NewValue.Index == index))
            {
                UpdateDisplay();
                OnValueChanged(e);
            }
        }
    }
}
