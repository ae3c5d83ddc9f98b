namespace RA.CCW.UI.Framework.Components
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A flow layout panel that can take the focus (a click or Focus() selects it), so that the mouse wheel
    /// scrolls it.
    /// </summary>
    public class SelectableFlowLayoutPanel : FlowLayoutPanel
    {
        public SelectableFlowLayoutPanel()
        {
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }
    }
}
