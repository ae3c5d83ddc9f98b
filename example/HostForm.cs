namespace HostExample
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;
    using RA.CCW.Micro800.Globalization;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.CCWUtilities;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;
    using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages;
    using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.ArchiveManagerUI;
    using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DataProtectionUI;
    using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionUI;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The device tree of the open project, the page of the chosen node, the diagnose tool window and the other windows
    /// that the IDE opens from its menus (axis status, archive manager, project export and import, data protection).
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
            var diagnose = new ToolStripSplitButton("Diagnose");
            diagnose.ButtonClick += (sender, e) => ShowDiagnoseWindow();
            diagnose.DropDownItems.Add("Controller", null, (sender, e) => ShowDiagnoseWindow(DiagnosePortType.PortController));
            diagnose.DropDownItems.Add("Faults", null, (sender, e) => ShowDiagnoseWindow(DiagnosePortType.Fault));
            diagnose.DropDownItems.Add("Network ports", null, (sender, e) => ShowDiagnoseWindow(DiagnosePortType.PortStd));
            var toolBar = new ToolStrip(diagnose) { GripStyle = ToolStripGripStyle.Hidden };
            toolBar.Items.Add("Axis status", null, (sender, e) => NewWindow("Axis Status", new MotionPageCreator().GetMotionStatusControl()).Show());
            toolBar.Items.Add("Archive manager", null, (sender, e) => ArchiveManagerCreator.ShowArchiveManagerWindow());
            toolBar.Items.Add("Export", null, (sender, e) => ArchiveManagerCreator.ExecuteExportOperation());
            toolBar.Items.Add("Import", null, (sender, e) => ArchiveManagerCreator.ExecuteImportOperation());
            toolBar.Items.Add("Data protection", null, (sender, e) => new DataProtectionPageCreator().ShowDataProtectionWindow());
            Controls.Add(pagePanel);
            Controls.Add(deviceTree);
            Controls.Add(toolBar);
            MainWindowWrapper.SetMainWindow(this);

            RefreshDeviceTree(true);
            deviceTree.AfterSelect += (sender, e) => ShowPage((DeviceInfoTreeTag)e.Node.Tag);
            DeviceInfo.Instance.ConfigurationRefreshed += (sender, e) => RefreshDeviceTree(true);
            // After the edit is done, as the page that made it may be replaced.
            DeviceInfo.Instance.EditedConfigurationChanged += (sender, e) => BeginInvoke((Action)(() => RefreshDeviceTree(false)));
            FeaturePagesUIFactory.EvtInvokeSpecificView += SelectNode;
            ICCWBridgeManager bridge = CCWSingleton.Instance.GetCCWBridgeManager();
            bridge.Subscribe(CCWBridgeManagerConstants.ShowDiagnoseWindow, ShowDiagnoseWindow);
            bridge.Subscribe(CCWBridgeManagerConstants.CCWAxisNodeLabelChanged, () => RelabelAxisNode(CCWBridgeManagerConstants.CCWAxisNodeLabelChanged, SuperTDBConstants.CAT_Axis));
            bridge.Subscribe(CCWBridgeManagerConstants.CCWFBAxisNodeLabelChanged, () => RelabelAxisNode(CCWBridgeManagerConstants.CCWFBAxisNodeLabelChanged, SuperTDBConstants.CAT_FBAxis));
        }

        /// <summary>
        /// Builds the tree again from the configuration: always after a project opened or undo/redo, else only when an
        /// edit added or removed a node or changed a slot's module; else the nodes only take their new labels (a renamed data set).
        /// The node of the same path stays selected.
        /// </summary>
        private void RefreshDeviceTree(bool always)
        {
            TreeNode controller = FillDeviceTree();
            if (!always && Shape(controller) == Shape(deviceTree.Nodes[0]))
            {
                foreach (var pair in AllNodes(deviceTree.Nodes[0].Nodes).Zip(AllNodes(controller.Nodes), Tuple.Create))
                {
                    pair.Item1.Text = pair.Item2.Text;
                }

                return;
            }

            string selected = deviceTree.SelectedNode == null ? null : PathOf(deviceTree.SelectedNode);
            deviceTree.Nodes.Clear();
            deviceTree.Nodes.Add(controller);
            controller.Expand();
            deviceTree.SelectedNode = AllNodes(deviceTree.Nodes).FirstOrDefault(n => PathOf(n) == selected);
            if (deviceTree.SelectedNode == null)
            {
                ShowPage(null);
            }
        }

        /// <summary>
        /// The paths of the nodes of the tree, with the module of each plug-in node.
        /// </summary>
        private static string Shape(TreeNode root)
        {
            return string.Join(";", AllNodes(root.Nodes).Select(n => PathOf(n) + "#" + (n.Tag is DeviceInfoTreeTagUP ? ((DeviceInfoTreeTagUP)n.Tag).PhysicalID : 0)));
        }

        /// <summary>
        /// The categories and labels from the root to the node; a data set stands by its index, so a renamed one keeps its path.
        /// </summary>
        private static string PathOf(TreeNode node)
        {
            var tag = node.Tag as DeviceInfoTreeTag;
            var dataSet = node.Tag as DeviceInfoTreeTagDataSet;
            string own = (tag == null ? string.Empty : tag.Category + ":") + (dataSet == null ? node.Text : dataSet.ID.ToString());
            return node.Parent == null ? own : PathOf(node.Parent) + "/" + own;
        }

        private TreeNode FillDeviceTree()
        {
            var controller = new TreeNode("Controller");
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
            Add(controller, SuperTDBConstants.CAT_RemoteLCD, "Remote LCD");
            if (SuperTDB.Instance.IsMicro810)
            {
                Add(controller, SuperTDBConstants.CAT_LCDModule, "LCD Module");
            }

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
                AddMotion(Add(controller, SuperTDBConstants.CAT_Motion, "Motion"));
            }

            if (SuperTDB.Instance.IsDNP3Supported)
            {
                Add(controller, SuperTDBConstants.CAT_DNP3_Slave, "DNP3 Slave");
                Add(controller, SuperTDBConstants.CAT_DNP3ObjectMapping, "DNP3 Object Mapping");
                TreeNode prototypes = AddNode(controller, new DeviceInfoTreeTagDataSet(SuperTDBConstants.CAT_DNP3DataSetPrototype, "DNP3 Data Set Prototypes", true, 0));
                foreach (DataSetPrototypeItem item in DeviceInfo.Instance.Objects.OfType<DataSetPrototypeMapObject>().SelectMany(m => m.PrototypeTable))
                {
                    AddNode(prototypes, new DeviceInfoTreeTagDataSet(SuperTDBConstants.CAT_DNP3DataSetPrototype, item.Name, false, item.Index));
                }

                TreeNode descriptors = AddNode(controller, new DeviceInfoTreeTagDataSet(SuperTDBConstants.CAT_DNP3DataSetDescriptor, "DNP3 Data Set Descriptors", true, 0));
                foreach (DataSetDescriptorItem item in DeviceInfo.Instance.Objects.OfType<DataSetDescriptorMapObject>().SelectMany(m => m.DescriptorTable))
                {
                    AddNode(descriptors, new DeviceInfoTreeTagDataSet(SuperTDBConstants.CAT_DNP3DataSetDescriptor, item.Name, false, item.Index));
                }
            }

            TreeNode plugIns = Add(controller, SuperTDBConstants.CAT_UP, "Plug-In Modules");
            foreach (UPModuleObject module in DeviceInfo.Instance.Objects.OfType<UPModuleObject>())
            {
                string label = string.Format("Slot {0}", module.Slot + 1);
                TreeNode slot = AddNode(plugIns, new DeviceInfoTreeTagUP(SuperTDBConstants.CAT_UPInstance, label, module.Slot, module.PhysicalID));
                AddNode(slot, new DeviceInfoTreeTagUP(SuperTDBConstants.CAT_UPGeneral, "General", module.Slot, module.PhysicalID));
                if (module.PhysicalID == (ushort)PhysicalModuleID.UP_HSC)
                {
                    AddNode(slot, new DeviceInfoSelectedStates.DeviceInfoTreeTagCounters(SuperTDBConstants.CAT_HscInstructionCounters, PresentationAndUIRes.CounterZeroNodeText, module.Slot, PresentationAndUIRes.CounterZeroNodeText));
                    AddNode(slot, new DeviceInfoSelectedStates.DeviceInfoTreeTagCounters(SuperTDBConstants.CAT_HscInstructionCounters, PresentationAndUIRes.CounterOneNodeText, module.Slot, PresentationAndUIRes.CounterOneNodeText));
                }
            }

            Add(controller, SuperTDBConstants.CAT_ExpansionIO, "Expansion Modules");
            return controller;
        }

        private void AddMotion(TreeNode motion)
        {
            CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
            foreach (CIPMotion.Axis axis in cipMotion == null ? new List<CIPMotion.Axis>() : cipMotion.ConfiguredAxis)
            {
                var axisTag = new DeviceInfoTreeTagAxis(SuperTDBConstants.CAT_Axis, axis.Name, axis.LogicalId, true);
                TreeNode axisNode = AddNode(motion, axisTag);
                AddNode(axisNode, new DeviceInfoTreeTagAxisConfig(SuperTDBConstants.CAT_MotionAxisGeneral, "General", axisTag));
                AddNode(axisNode, new DeviceInfoTreeTagAxisConfig(SuperTDBConstants.CAT_MotionAxisMotorLoad, "Motor and Load", axisTag));
                AddNode(axisNode, new DeviceInfoTreeTagAxisConfig(SuperTDBConstants.CAT_MotionAxisLimits, "Limits", axisTag));
                AddNode(axisNode, new DeviceInfoTreeTagAxisConfig(SuperTDBConstants.CAT_MotionAxisDynamics, "Dynamics", axisTag));
                AddNode(axisNode, new DeviceInfoTreeTagAxisConfig(SuperTDBConstants.CAT_MotionAxisHoming, "Homing", axisTag));
            }

            CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
            foreach (FBAxis axis in cipFBMotion == null ? new List<FBAxis>() : cipFBMotion.Axes)
            {
                var axisTag = new DeviceInfoTreeTagAxis(SuperTDBConstants.CAT_FBAxis, axis.Name, axis.LogicalId, true);
                TreeNode axisNode = AddNode(motion, axisTag);
                AddNode(axisNode, new DeviceInfoTreeTagAxisConfig(SuperTDBConstants.CAT_FBMotionAxisGeneral, "General", axisTag));
                AddNode(axisNode, new DeviceInfoTreeTagAxisConfig(SuperTDBConstants.CAT_FBMotionAxisMotorLoad, "Motor and Load", axisTag));
                AddNode(axisNode, new DeviceInfoTreeTagAxisConfig(SuperTDBConstants.CAT_FBMotionAxisLimits, "Limits", axisTag));
            }
        }

        /// <summary>
        /// Relabels the node of the axis whose logical id the bridge holds under the message's key.
        /// </summary>
        private void RelabelAxisNode(string message, Guid category)
        {
            object logicalId = CCWSingleton.Instance.GetCCWBridgeManager().GetValue(message);
            TreeNode node = AllNodes(deviceTree.Nodes).FirstOrDefault(n =>
                n.Tag is DeviceInfoTreeTagAxis && ((DeviceInfoTreeTagAxis)n.Tag).Category == category && Equals(((DeviceInfoTreeTagAxis)n.Tag).AxisLogicalId, logicalId));
            CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
            CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
            string name = category == SuperTDBConstants.CAT_Axis
                ? cipMotion.ConfiguredAxis.Where(a => Equals(a.LogicalId, logicalId)).Select(a => a.Name).FirstOrDefault()
                : cipFBMotion.Axes.Where(a => Equals(a.LogicalId, logicalId)).Select(a => a.Name).FirstOrDefault();
            if (node != null && name != null)
            {
                node.Text = name;
            }
        }

        private static TreeNode Add(TreeNode parent, Guid category, string label)
        {
            return AddNode(parent, new DeviceInfoTreeTag(category, label));
        }

        private static TreeNode AddNode(TreeNode parent, DeviceInfoTreeTag tag)
        {
            TreeNode node = parent.Nodes.Add(tag.Label);
            node.Tag = tag;
            return node;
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
                // An axis link carries the logical id of the axis in slot.
                var axisTag = n.Tag as DeviceInfoTreeTagAxis ?? (n.Tag is DeviceInfoTreeTagAxisConfig ? ((DeviceInfoTreeTagAxisConfig)n.Tag).Parent : null);
                return tag != null && tag.Category == category && (!slot.HasValue || (upTag == null || upTag.Slot == slot.Value) && (axisTag == null || axisTag.AxisLogicalId == slot.Value));
            });
            if (node != null)
            {
                deviceTree.SelectedNode = node;
            }
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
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
            var diagnose = new ElementHost { Child = factory.GetDiagnoseControl() };
            Form window = NewWindow(factory.GetToolWindowFeatureCaption(), diagnose);
            diagnose.VisibleChanged += (sender, e) => factory.ChangedVisibility(diagnose.Visible);
            window.Show();
        }

        /// <summary>
        /// Chooses what the diagnose window shows (the controller, its faults or the network ports) and shows it.
        /// </summary>
        private void ShowDiagnoseWindow(DiagnosePortType portType)
        {
            CommonDiagnoseFunction.SetCommPortType(portType, PPICDConstants.COMMSChannelID_INVALID);
            ShowDiagnoseWindow();
        }

        /// <summary>
        /// A tool window owned by the main window, filled with <paramref name="content"/>; not shown yet. The content's
        /// VisibleChanged tells it when the window is shown and closed (WinForms tells a child only that its parent shows).
        /// </summary>
        private Form NewWindow(string caption, Control content)
        {
            var window = new Form { Text = caption, Width = 700, Height = 600, Owner = this };
            content.Dock = DockStyle.Fill;
            window.Controls.Add(content);
            window.FormClosing += (sender, e) => content.Hide();
            return window;
        }
    }
}
