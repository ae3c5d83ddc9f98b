namespace HostExample
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;
    using TorvaZa.GarriTia.CCWUtilities;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The device tree of the open project, the page of the chosen node, and the diagnose tool window.
    /// </summary>
    internal class HostForm : Form
    {
        private readonly TreeView deviceTree = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false };
        private readonly Panel pagePanel = new Panel { Dock = DockStyle.Fill };

        public HostForm()
        {
            Text = "Device configuration";
            Width = 1100;
            Height = 750;
            var diagnoseButton = new Button { Text = "Diagnose", Dock = DockStyle.Top };
            diagnoseButton.Click += (sender, e) => ShowDiagnoseWindow();
            Controls.Add(pagePanel);
            Controls.Add(deviceTree);
            Controls.Add(diagnoseButton);
            MainWindowWrapper.SetMainWindow(this);

            FillDeviceTree();
            deviceTree.AfterSelect += (sender, e) => ShowPage((DeviceInfoTreeTag)e.Node.Tag);
            FeaturePagesUIFactory.EvtInvokeSpecificView += SelectNode;
        }

        private void FillDeviceTree()
        {
            TreeNode controller = deviceTree.Nodes.Add("Controller");
            Add(controller, SuperTDBConstants.CAT_General, "General");
            Add(controller, SuperTDBConstants.CAT_Memory, "Memory");
            Add(controller, SuperTDBConstants.CAT_Startup, "Startup/Faults");
            Add(controller, SuperTDBConstants.CAT_Serial, "Serial Port");
            Add(controller, SuperTDBConstants.CAT_USB, "USB Port");
            Add(controller, SuperTDBConstants.CAT_Ethernet, "Ethernet");
            Add(controller, SuperTDBConstants.CAT_AddressMapping, "Modbus Mapping");
            Add(controller, SuperTDBConstants.CAT_Interrupts, "Interrupts");
            Add(controller, SuperTDBConstants.CAT_RTC, "Real Time Clock");
            Add(controller, SuperTDBConstants.CAT_EmbeddedIO, "Embedded I/O");
            Add(controller, SuperTDBConstants.CAT_SDCard, "Memory Module");
            if (SuperTDB.Instance.IsDatalogSupported)
            {
                Add(controller, SuperTDBConstants.CAT_Datalog, "Data Log");
            }

            if (SuperTDB.Instance.IsRecipeSupported)
            {
                Add(controller, SuperTDBConstants.CAT_Recipe, "Recipe");
            }

            if (SuperTDB.Instance.IsMotionSupported)
            {
                Add(controller, SuperTDBConstants.CAT_Motion, "Motion");
            }

            if (SuperTDB.Instance.IsDNP3Supported)
            {
                Add(controller, SuperTDBConstants.CAT_DNP3_Slave, "DNP3 Slave");
                Add(controller, SuperTDBConstants.CAT_DNP3ObjectMapping, "DNP3 Object Mapping");
            }

            Add(controller, SuperTDBConstants.CAT_UP, "Plug-In Modules");
            Add(controller, SuperTDBConstants.CAT_ExpansionIO, "Expansion Modules");
            controller.Expand();
        }

        private static void Add(TreeNode parent, Guid category, string label)
        {
            parent.Nodes.Add(new TreeNode(label) { Tag = new DeviceInfoTreeTag(category, label) });
        }

        private void ShowPage(DeviceInfoTreeTag tag)
        {
            pagePanel.Controls.Clear();
            if (tag == null)
            {
                return;
            }

            UserControl page = FeaturePagesUIFactory.GetUserControl(tag);
            if (page != null)
            {
                page.Dock = DockStyle.Fill;
                pagePanel.Controls.Add(page);
            }
        }

        private void SelectNode(Guid category, ushort? slot)
        {
            TreeNode node = AllNodes(deviceTree.Nodes).FirstOrDefault(n =>
            {
                var tag = n.Tag as DeviceInfoTreeTag;
                var upTag = n.Tag as DeviceInfoTreeTagUP;
                return tag != null && tag.Category == category && (!slot.HasValue || upTag == null || upTag.Slot == slot.Value);
            });
            if (node != null)
            {
                deviceTree.SelectedNode = node;
            }
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        private void ShowDiagnoseWindow()
        {
            var factory = new DiagnosePageCreatorFactory();
            var window = new Form { Text = factory.GetToolWindowFeatureCaption(), Width = 700, Height = 600, Owner = this };
            window.Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = factory.GetDiagnoseControl() });
            window.VisibleChanged += (sender, e) => factory.ChangedVisibility(window.Visible);
            window.Show();
        }
    }
}
