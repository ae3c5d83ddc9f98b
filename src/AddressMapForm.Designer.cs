namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    partial class AddressMapForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MBSrvDataGridView = new TorvaZa.GarriTia.CCWUIAutoProvider.CommonDataGridView();
            this.variableNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModbusAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UsedAddressRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modbusServerMappingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.MBCtxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MBSrvDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modbusServerMappingBindingSource)).BeginInit();
            this.MBCtxMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.listBox1);
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(598, 183);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Modbus Server Settings";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(6, 6);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(178, 95);
            this.listBox1.TabIndex = 8;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(51, 127);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "Save";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Address";
            this.dataGridViewTextBoxColumn1.HeaderText = "Address";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "VariableName";
            this.dataGridViewTextBoxColumn2.HeaderText = "Variable";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 200;
            // 
            // MBSrvDataGridView
            // 
            this.MBSrvDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.MBSrvDataGridView.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.MBSrvDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.MBSrvDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MBSrvDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.variableNameDataGridViewTextBoxColumn,
            this.DataType,
            this.ModbusAddress,
            this.UsedAddressRange});
            this.MBSrvDataGridView.DataSource = this.modbusServerMappingBindingSource;
            this.MBSrvDataGridView.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.MBSrvDataGridView.Location = new System.Drawing.Point(12, 12);
            this.MBSrvDataGridView.Name = "MBSrvDataGridView";
            this.MBSrvDataGridView.RowHeadersWidth = 25;
            this.MBSrvDataGridView.Size = new System.Drawing.Size(487, 171);
            this.MBSrvDataGridView.TabIndex = 12;
            this.MBSrvDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.MBSrvDataGridView_CellMouseClick);
            this.MBSrvDataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.MBSrvDataGridView_CellBeginEdit);
            this.MBSrvDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.MBSrvDataGridView_ColumnHeaderMouseClick);
            this.MBSrvDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.MBSrvDataGridView_CellMouseDown);
            this.MBSrvDataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.MBSrvDataGridView_CellMouseUp);
            this.MBSrvDataGridView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.MBSrvDataGridView_CellMouseEnter);
            this.MBSrvDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.MBSrvDataGridView_CellEndEdit);
            this.MBSrvDataGridView.MouseLeave += new System.EventHandler(this.MBSrvDataGridView_MouseLeave);
            this.MBSrvDataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.MBSrvDataGridView_CellMouseDoubleClick);
            this.MBSrvDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.MBSrvdataGridView_DataError);
            this.MBSrvDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MBSrvDataGridView_KeyDown);
            this.MBSrvDataGridView.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.MBSrvdataGridView_DataBindingComplete);
            // 
            // variableNameDataGridViewTextBoxColumn
            // 
            this.variableNameDataGridViewTextBoxColumn.DataPropertyName = "VariableName";
            this.variableNameDataGridViewTextBoxColumn.HeaderText = "Variable Name";
            this.variableNameDataGridViewTextBoxColumn.Name = "variableNameDataGridViewTextBoxColumn";
            this.variableNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.variableNameDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.variableNameDataGridViewTextBoxColumn.Width = 150;
            // 
            // DataType
            // 
            this.DataType.DataPropertyName = "VariableDatTypeShownGUI";
            this.DataType.HeaderText = "Data Type";
            this.DataType.Name = "DataType";
            this.DataType.ReadOnly = true;
            this.DataType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.DataType.Width = 110;
            // 
            // ModbusAddress
            // 
            this.ModbusAddress.DataPropertyName = "ModbusAddress";
            this.ModbusAddress.HeaderText = "Address";
            this.ModbusAddress.MaxInputLength = 6;
            this.ModbusAddress.Name = "ModbusAddress";
            this.ModbusAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ModbusAddress.Width = 80;
            // 
            // UsedAddressRange
            // 
            this.UsedAddressRange.HeaderText = "Addresses Used";
            this.UsedAddressRange.Name = "UsedAddressRange";
            this.UsedAddressRange.ReadOnly = true;
            this.UsedAddressRange.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.UsedAddressRange.Width = 128;
            // 
            // modbusServerMappingBindingSource
            // 
            this.modbusServerMappingBindingSource.AllowNew = true;
            this.modbusServerMappingBindingSource.DataSource = typeof(TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.ModbusServerMapping);
            // 
            // MBCtxMenu
            // 
            this.MBCtxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.MBCtxMenu.Name = "MBCtxMenu";
            this.MBCtxMenu.Size = new System.Drawing.Size(106, 26);
            this.MBCtxMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MBCtxMenu_ItemClicked);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            // 
            // AddressMapForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MBSrvDataGridView);
            this.Name = "AddressMapForm";
            this.Size = new System.Drawing.Size(509, 194);
            this.MouseEnter += new System.EventHandler(this.AddressMapForm_MouseEnter);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MBSrvDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modbusServerMappingBindingSource)).EndInit();
            this.MBCtxMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource modbusServerMappingBindingSource;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button button1;
        private TorvaZa.GarriTia.CCWUIAutoProvider.CommonDataGridView MBSrvDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn variableNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ModbusAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn UsedAddressRange;
        private System.Windows.Forms.ContextMenuStrip MBCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
    }
}
