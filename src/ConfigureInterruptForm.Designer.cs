namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    partial class ConfigureInterruptForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label labelID;
        private System.Windows.Forms.ComboBox comboBoxID;
        private System.Windows.Forms.Label lblProgram;
        private System.Windows.Forms.ComboBox comboBoxProgram;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.ComboBox comboBoxGroup;
        private System.Windows.Forms.Label lblInterruptType;
        private System.Windows.Forms.ComboBox comboBoxEmbeddedInput;
        private System.Windows.Forms.Label lblSetPoint;
        private System.Windows.Forms.GroupBox groupBoxProps;
        private System.Windows.Forms.Label lblSetPointUnit;
        private System.Windows.Forms.Label lblEmbeddedInput;
        private System.Windows.Forms.TextBox textBoxSetPoint;
        private System.Windows.Forms.GroupBox groupBoxParams;
        private System.Windows.Forms.TableLayoutPanel layoutButtons;
        private System.Windows.Forms.TableLayoutPanel layoutEIIParameters;
        private System.Windows.Forms.TableLayoutPanel layoutAutoStart;
        private System.Windows.Forms.TableLayoutPanel layoutSTIParameters;
        private System.Windows.Forms.TableLayoutPanel layoutHSCMasks;
        private System.Windows.Forms.TableLayoutPanel layoutProperties;
        private System.Windows.Forms.CheckBox cbHighPresetMask;
        private System.Windows.Forms.CheckBox cbLowPresetMask;
        private System.Windows.Forms.CheckBox cbOverflowMask;
        private System.Windows.Forms.CheckBox cbUnderflowMask;
        private System.Windows.Forms.CheckBox cbAutoStart;
        private System.Windows.Forms.CheckBox cbFunctionEnabled;
        private System.Windows.Forms.CheckBox cbPendingUserInterrupt;
        private System.Windows.Forms.CheckBox cbLostUserInterrupt;
        private System.Windows.Forms.CheckBox cbExecutingUserInterrupt;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.Label();
            this.labelID = new System.Windows.Forms.Label();
            this.comboBoxID = new System.Windows.Forms.ComboBox();
            this.lblProgram = new System.Windows.Forms.Label();
            this.comboBoxProgram = new System.Windows.Forms.ComboBox();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.lblInterruptType = new System.Windows.Forms.Label();
            this.comboBoxEmbeddedInput = new System.Windows.Forms.ComboBox();
            this.lblSetPoint = new System.Windows.Forms.Label();
            this.groupBoxProps = new System.Windows.Forms.GroupBox();
            this.layoutProperties = new System.Windows.Forms.TableLayoutPanel();
            this.lblSetPointUnit = new System.Windows.Forms.Label();
            this.lblEmbeddedInput = new System.Windows.Forms.Label();
            this.textBoxSetPoint = new System.Windows.Forms.TextBox();
            this.groupBoxParams = new System.Windows.Forms.GroupBox();
            this.cbExecutingUserInterrupt = new System.Windows.Forms.CheckBox();
            this.cbLostUserInterrupt = new System.Windows.Forms.CheckBox();
            this.cbPendingUserInterrupt = new System.Windows.Forms.CheckBox();
            this.cbFunctionEnabled = new System.Windows.Forms.CheckBox();
            this.layoutHSCMasks = new System.Windows.Forms.TableLayoutPanel();
            this.cbOverflowMask = new System.Windows.Forms.CheckBox();
            this.cbUnderflowMask = new System.Windows.Forms.CheckBox();
            this.cbHighPresetMask = new System.Windows.Forms.CheckBox();
            this.cbLowPresetMask = new System.Windows.Forms.CheckBox();
            this.layoutEIIParameters = new System.Windows.Forms.TableLayoutPanel();
            this.layoutSTIParameters = new System.Windows.Forms.TableLayoutPanel();
            this.layoutAutoStart = new System.Windows.Forms.TableLayoutPanel();
            this.cbAutoStart = new System.Windows.Forms.CheckBox();
            this.layoutButtons = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxProps.SuspendLayout();
            this.layoutProperties.SuspendLayout();
            this.groupBoxParams.SuspendLayout();
            this.layoutHSCMasks.SuspendLayout();
            this.layoutEIIParameters.SuspendLayout();
            this.layoutSTIParameters.SuspendLayout();
            this.layoutAutoStart.SuspendLayout();
            this.layoutButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(84, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 70;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(3, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 69;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(3, 60);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 72;
            this.lblDescription.Text = "Description";
            // 
            // labelID
            // 
            this.labelID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelID.AutoSize = true;
            this.labelID.Location = new System.Drawing.Point(3, 34);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(18, 13);
            this.labelID.TabIndex = 73;
            this.labelID.Text = "ID";
            // 
            // comboBoxID
            // 
            this.comboBoxID.AccessibleName = "Interrupt ID";
            this.comboBoxID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBoxID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxID.FormattingEnabled = true;
            this.comboBoxID.Location = new System.Drawing.Point(115, 30);
            this.comboBoxID.Name = "comboBoxID";
            this.comboBoxID.Size = new System.Drawing.Size(336, 21);
            this.comboBoxID.TabIndex = 73;
            this.comboBoxID.SelectedIndexChanged += new System.EventHandler(this.comboBoxID_SelectedIndexChanged);
            // 
            // lblProgram
            // 
            this.lblProgram.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProgram.AutoSize = true;
            this.lblProgram.Location = new System.Drawing.Point(3, 87);
            this.lblProgram.Name = "lblProgram";
            this.lblProgram.Size = new System.Drawing.Size(46, 13);
            this.lblProgram.TabIndex = 72;
            this.lblProgram.Text = "Program";
            // 
            // comboBoxProgram
            // 
            this.comboBoxProgram.AccessibleName = "Program";
            this.comboBoxProgram.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBoxProgram.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProgram.FormattingEnabled = true;
            this.comboBoxProgram.Location = new System.Drawing.Point(115, 83);
            this.comboBoxProgram.Name = "comboBoxProgram";
            this.comboBoxProgram.Size = new System.Drawing.Size(336, 21);
            this.comboBoxProgram.TabIndex = 75;
            this.comboBoxProgram.SelectedIndexChanged += new System.EventHandler(this.comboBoxProgram_SelectedIndexChanged);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.AccessibleName = "Interrupt Description";
            this.textBoxDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxDescription.Location = new System.Drawing.Point(115, 57);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.Size = new System.Drawing.Size(336, 20);
            this.textBoxDescription.TabIndex = 74;
            this.textBoxDescription.TabStop = false;
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(246, 3);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 77;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // btnApply
            // 
            this.btnApply.AutoSize = true;
            this.btnApply.Location = new System.Drawing.Point(165, 3);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 76;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // comboBoxGroup
            // 
            this.comboBoxGroup.AccessibleName = "Interrupt Type";
            this.comboBoxGroup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroup.FormattingEnabled = true;
            this.comboBoxGroup.Location = new System.Drawing.Point(115, 3);
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Size = new System.Drawing.Size(336, 21);
            this.comboBoxGroup.TabIndex = 71;
            this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
            // 
            // lblInterruptType
            // 
            this.lblInterruptType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInterruptType.AutoSize = true;
            this.lblInterruptType.Location = new System.Drawing.Point(3, 7);
            this.lblInterruptType.Name = "lblInterruptType";
            this.lblInterruptType.Size = new System.Drawing.Size(73, 13);
            this.lblInterruptType.TabIndex = 78;
            this.lblInterruptType.Text = "Interrupt Type";
            // 
            // comboBoxEmbeddedInput
            // 
            this.comboBoxEmbeddedInput.AccessibleName = "Embedded Input";
            this.comboBoxEmbeddedInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEmbeddedInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEmbeddedInput.FormattingEnabled = true;
            this.comboBoxEmbeddedInput.Location = new System.Drawing.Point(115, 3);
            this.comboBoxEmbeddedInput.Name = "comboBoxEmbeddedInput";
            this.comboBoxEmbeddedInput.Size = new System.Drawing.Size(100, 21);
            this.comboBoxEmbeddedInput.TabIndex = 91;
            this.comboBoxEmbeddedInput.Visible = false;
            this.comboBoxEmbeddedInput.SelectedIndexChanged += new System.EventHandler(this.HandleItemChanged);
            // 
            // lblSetPoint
            // 
            this.lblSetPoint.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSetPoint.AutoSize = true;
            this.lblSetPoint.Location = new System.Drawing.Point(3, 9);
            this.lblSetPoint.Name = "lblSetPoint";
            this.lblSetPoint.Size = new System.Drawing.Size(50, 13);
            this.lblSetPoint.TabIndex = 84;
            this.lblSetPoint.Text = "Set Point";
            this.lblSetPoint.Visible = false;
            // 
            // groupBoxProps
            // 
            this.groupBoxProps.Controls.Add(this.layoutProperties);
            this.groupBoxProps.Location = new System.Drawing.Point(8, 7);
            this.groupBoxProps.Name = "groupBoxProps";
            this.groupBoxProps.Size = new System.Drawing.Size(474, 139);
            this.groupBoxProps.TabIndex = 104;
            this.groupBoxProps.TabStop = false;
            this.groupBoxProps.Text = "Properties";
            // 
            // layoutProperties
            // 
            this.layoutProperties.ColumnCount = 2;
            this.layoutProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.layoutProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 327F));
            this.layoutProperties.Controls.Add(this.lblInterruptType, 0, 0);
            this.layoutProperties.Controls.Add(this.labelID, 0, 1);
            this.layoutProperties.Controls.Add(this.comboBoxProgram, 1, 3);
            this.layoutProperties.Controls.Add(this.textBoxDescription, 1, 2);
            this.layoutProperties.Controls.Add(this.comboBoxGroup, 1, 0);
            this.layoutProperties.Controls.Add(this.lblDescription, 0, 2);
            this.layoutProperties.Controls.Add(this.comboBoxID, 1, 1);
            this.layoutProperties.Controls.Add(this.lblProgram, 0, 3);
            this.layoutProperties.Location = new System.Drawing.Point(12, 19);
            this.layoutProperties.Name = "layoutProperties";
            this.layoutProperties.RowCount = 5;
            this.layoutProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.layoutProperties.Size = new System.Drawing.Size(455, 114);
            this.layoutProperties.TabIndex = 0;
            // 
            // lblSetPointUnit
            // 
            this.lblSetPointUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSetPointUnit.AutoSize = true;
            this.lblSetPointUnit.Location = new System.Drawing.Point(170, 9);
            this.lblSetPointUnit.Name = "lblSetPointUnit";
            this.lblSetPointUnit.Size = new System.Drawing.Size(20, 13);
            this.lblSetPointUnit.TabIndex = 112;
            this.lblSetPointUnit.Text = "ms";
            this.lblSetPointUnit.Visible = false;
            // 
            // lblEmbeddedInput
            // 
            this.lblEmbeddedInput.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEmbeddedInput.AutoSize = true;
            this.lblEmbeddedInput.Location = new System.Drawing.Point(3, 9);
            this.lblEmbeddedInput.Name = "lblEmbeddedInput";
            this.lblEmbeddedInput.Size = new System.Drawing.Size(64, 13);
            this.lblEmbeddedInput.TabIndex = 110;
            this.lblEmbeddedInput.Text = "Input Select";
            this.lblEmbeddedInput.Visible = false;
            // 
            // textBoxSetPoint
            // 
            this.textBoxSetPoint.AccessibleName = "Set Point";
            this.textBoxSetPoint.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxSetPoint.Location = new System.Drawing.Point(115, 5);
            this.textBoxSetPoint.MaxLength = 5;
            this.textBoxSetPoint.Name = "textBoxSetPoint";
            this.textBoxSetPoint.Size = new System.Drawing.Size(49, 20);
            this.textBoxSetPoint.TabIndex = 107;
            this.textBoxSetPoint.Visible = false;
            this.textBoxSetPoint.TextChanged += new System.EventHandler(this.HandleItemChanged);
            // 
            // groupBoxParams
            // 
            this.groupBoxParams.Controls.Add(this.cbExecutingUserInterrupt);
            this.groupBoxParams.Controls.Add(this.cbLostUserInterrupt);
            this.groupBoxParams.Controls.Add(this.cbPendingUserInterrupt);
            this.groupBoxParams.Controls.Add(this.cbFunctionEnabled);
            this.groupBoxParams.Controls.Add(this.layoutHSCMasks);
            this.groupBoxParams.Controls.Add(this.layoutEIIParameters);
            this.groupBoxParams.Controls.Add(this.layoutSTIParameters);
            this.groupBoxParams.Controls.Add(this.layoutAutoStart);
            this.groupBoxParams.Location = new System.Drawing.Point(8, 152);
            this.groupBoxParams.Name = "groupBoxParams";
            this.groupBoxParams.Size = new System.Drawing.Size(474, 112);
            this.groupBoxParams.TabIndex = 113;
            this.groupBoxParams.TabStop = false;
            this.groupBoxParams.Text = "Parameters";
            // 
            // cbExecutingUserInterrupt
            // 
            this.cbExecutingUserInterrupt.AccessibleDescription = "Executing User Interrupt";
            this.cbExecutingUserInterrupt.AutoSize = true;
            this.cbExecutingUserInterrupt.Location = new System.Drawing.Point(375, 25);
            this.cbExecutingUserInterrupt.Name = "cbExecutingUserInterrupt";
            this.cbExecutingUserInterrupt.Size = new System.Drawing.Size(40, 17);
            this.cbExecutingUserInterrupt.TabIndex = 90;
            this.cbExecutingUserInterrupt.Text = "EX";
            this.cbExecutingUserInterrupt.UseVisualStyleBackColor = true;
            this.cbExecutingUserInterrupt.Visible = false;
            // 
            // cbLostUserInterrupt
            // 
            this.cbLostUserInterrupt.AccessibleDescription = "Lost User Interrupt";
            this.cbLostUserInterrupt.AutoSize = true;
            this.cbLostUserInterrupt.Location = new System.Drawing.Point(335, 25);
            this.cbLostUserInterrupt.Name = "cbLostUserInterrupt";
            this.cbLostUserInterrupt.Size = new System.Drawing.Size(39, 17);
            this.cbLostUserInterrupt.TabIndex = 89;
            this.cbLostUserInterrupt.Text = "LS";
            this.cbLostUserInterrupt.UseVisualStyleBackColor = true;
            this.cbLostUserInterrupt.Visible = false;
            // 
            // cbPendingUserInterrupt
            // 
            this.cbPendingUserInterrupt.AccessibleDescription = "Pending User Interrupt";
            this.cbPendingUserInterrupt.AutoSize = true;
            this.cbPendingUserInterrupt.Location = new System.Drawing.Point(295, 25);
            this.cbPendingUserInterrupt.Name = "cbPendingUserInterrupt";
            this.cbPendingUserInterrupt.Size = new System.Drawing.Size(40, 17);
            this.cbPendingUserInterrupt.TabIndex = 88;
            this.cbPendingUserInterrupt.Text = "PE";
            this.cbPendingUserInterrupt.UseVisualStyleBackColor = true;
            this.cbPendingUserInterrupt.Visible = false;
            // 
            // cbFunctionEnabled
            // 
            this.cbFunctionEnabled.AccessibleDescription = "Function Enabled";
            this.cbFunctionEnabled.AutoSize = true;
            this.cbFunctionEnabled.Location = new System.Drawing.Point(215, 25);
            this.cbFunctionEnabled.Name = "cbFunctionEnabled";
            this.cbFunctionEnabled.Size = new System.Drawing.Size(76, 17);
            this.cbFunctionEnabled.TabIndex = 87;
            this.cbFunctionEnabled.Text = "ENABLED";
            this.cbFunctionEnabled.UseVisualStyleBackColor = true;
            this.cbFunctionEnabled.Visible = false;
            // 
            // layoutHSCMasks
            // 
            this.layoutHSCMasks.ColumnCount = 3;
            this.layoutHSCMasks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.layoutHSCMasks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.layoutHSCMasks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 214F));
            this.layoutHSCMasks.Controls.Add(this.cbOverflowMask, 0, 0);
            this.layoutHSCMasks.Controls.Add(this.cbUnderflowMask, 0, 1);
            this.layoutHSCMasks.Controls.Add(this.cbHighPresetMask, 2, 0);
            this.layoutHSCMasks.Controls.Add(this.cbLowPresetMask, 2, 1);
            this.layoutHSCMasks.Location = new System.Drawing.Point(12, 48);
            this.layoutHSCMasks.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.layoutHSCMasks.Name = "layoutHSCMasks";
            this.layoutHSCMasks.RowCount = 2;
            this.layoutHSCMasks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.layoutHSCMasks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.layoutHSCMasks.Size = new System.Drawing.Size(455, 59);
            this.layoutHSCMasks.TabIndex = 119;
            this.layoutHSCMasks.Visible = false;
            // 
            // cbOverflowMask
            // 
            this.cbOverflowMask.AccessibleDescription = "Overflow Mask";
            this.cbOverflowMask.AutoSize = true;
            this.cbOverflowMask.Location = new System.Drawing.Point(3, 3);
            this.cbOverflowMask.Name = "cbOverflowMask";
            this.cbOverflowMask.Size = new System.Drawing.Size(97, 17);
            this.cbOverflowMask.TabIndex = 110;
            this.cbOverflowMask.Text = "Overflow Mask";
            this.cbOverflowMask.UseVisualStyleBackColor = true;
            this.cbOverflowMask.CheckedChanged += new System.EventHandler(this.HandleItemChanged);
            // 
            // cbUnderflowMask
            // 
            this.cbUnderflowMask.AccessibleDescription = "Underflow Mask";
            this.cbUnderflowMask.AutoSize = true;
            this.cbUnderflowMask.Location = new System.Drawing.Point(3, 31);
            this.cbUnderflowMask.Name = "cbUnderflowMask";
            this.cbUnderflowMask.Size = new System.Drawing.Size(103, 17);
            this.cbUnderflowMask.TabIndex = 111;
            this.cbUnderflowMask.Text = "Underflow Mask";
            this.cbUnderflowMask.UseVisualStyleBackColor = true;
            this.cbUnderflowMask.CheckedChanged += new System.EventHandler(this.HandleItemChanged);
            // 
            // cbHighPresetMask
            // 
            this.cbHighPresetMask.AccessibleDescription = "High Preset Mask";
            this.cbHighPresetMask.AutoSize = true;
            this.cbHighPresetMask.Location = new System.Drawing.Point(228, 3);
            this.cbHighPresetMask.Name = "cbHighPresetMask";
            this.cbHighPresetMask.Size = new System.Drawing.Size(110, 17);
            this.cbHighPresetMask.TabIndex = 112;
            this.cbHighPresetMask.Text = "High Preset Mask";
            this.cbHighPresetMask.UseVisualStyleBackColor = true;
            this.cbHighPresetMask.CheckedChanged += new System.EventHandler(this.HandleItemChanged);
            // 
            // cbLowPresetMask
            // 
            this.cbLowPresetMask.AccessibleDescription = "Low Preset Mask";
            this.cbLowPresetMask.AutoSize = true;
            this.cbLowPresetMask.Location = new System.Drawing.Point(228, 31);
            this.cbLowPresetMask.Name = "cbLowPresetMask";
            this.cbLowPresetMask.Size = new System.Drawing.Size(108, 17);
            this.cbLowPresetMask.TabIndex = 113;
            this.cbLowPresetMask.Text = "Low Preset Mask";
            this.cbLowPresetMask.UseVisualStyleBackColor = true;
            this.cbLowPresetMask.CheckedChanged += new System.EventHandler(this.HandleItemChanged);
            // 
            // layoutEIIParameters
            // 
            this.layoutEIIParameters.ColumnCount = 2;
            this.layoutEIIParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.layoutEIIParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 138F));
            this.layoutEIIParameters.Controls.Add(this.lblEmbeddedInput, 0, 0);
            this.layoutEIIParameters.Controls.Add(this.comboBoxEmbeddedInput, 1, 0);
            this.layoutEIIParameters.Location = new System.Drawing.Point(12, 47);
            this.layoutEIIParameters.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.layoutEIIParameters.Name = "layoutEIIParameters";
            this.layoutEIIParameters.RowCount = 1;
            this.layoutEIIParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutEIIParameters.Size = new System.Drawing.Size(250, 31);
            this.layoutEIIParameters.TabIndex = 115;
            this.layoutEIIParameters.Visible = false;
            // 
            // layoutSTIParameters
            // 
            this.layoutSTIParameters.ColumnCount = 3;
            this.layoutSTIParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.layoutSTIParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.layoutSTIParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.layoutSTIParameters.Controls.Add(this.lblSetPointUnit, 2, 0);
            this.layoutSTIParameters.Controls.Add(this.textBoxSetPoint, 1, 0);
            this.layoutSTIParameters.Controls.Add(this.lblSetPoint, 0, 0);
            this.layoutSTIParameters.Location = new System.Drawing.Point(12, 47);
            this.layoutSTIParameters.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.layoutSTIParameters.Name = "layoutSTIParameters";
            this.layoutSTIParameters.RowCount = 1;
            this.layoutSTIParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutSTIParameters.Size = new System.Drawing.Size(237, 31);
            this.layoutSTIParameters.TabIndex = 117;
            this.layoutSTIParameters.Visible = false;
            // 
            // layoutAutoStart
            // 
            this.layoutAutoStart.ColumnCount = 2;
            this.layoutAutoStart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.layoutAutoStart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.layoutAutoStart.Controls.Add(this.cbAutoStart, 0, 0);
            this.layoutAutoStart.Location = new System.Drawing.Point(12, 18);
            this.layoutAutoStart.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.layoutAutoStart.Name = "layoutAutoStart";
            this.layoutAutoStart.RowCount = 1;
            this.layoutAutoStart.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutAutoStart.Size = new System.Drawing.Size(197, 31);
            this.layoutAutoStart.TabIndex = 114;
            // 
            // cbAutoStart
            // 
            this.cbAutoStart.AccessibleDescription = "Auto Start";
            this.cbAutoStart.AutoSize = true;
            this.cbAutoStart.Location = new System.Drawing.Point(3, 3);
            this.cbAutoStart.Name = "cbAutoStart";
            this.cbAutoStart.Size = new System.Drawing.Size(73, 17);
            this.cbAutoStart.TabIndex = 0;
            this.cbAutoStart.Text = "Auto Start";
            this.cbAutoStart.UseVisualStyleBackColor = true;
            this.cbAutoStart.CheckedChanged += new System.EventHandler(this.HandleItemChanged);
            // 
            // layoutButtons
            // 
            this.layoutButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutButtons.ColumnCount = 4;
            this.layoutButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutButtons.Controls.Add(this.btnHelp, 3, 0);
            this.layoutButtons.Controls.Add(this.btnApply, 2, 0);
            this.layoutButtons.Controls.Add(this.btnCancel, 1, 0);
            this.layoutButtons.Controls.Add(this.btnOK, 0, 0);
            this.layoutButtons.Location = new System.Drawing.Point(155, 271);
            this.layoutButtons.Name = "layoutButtons";
            this.layoutButtons.RowCount = 1;
            this.layoutButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutButtons.Size = new System.Drawing.Size(330, 37);
            this.layoutButtons.TabIndex = 114;
            // 
            // ConfigureInterruptForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 311);
            this.Controls.Add(this.layoutButtons);
            this.Controls.Add(this.groupBoxProps);
            this.Controls.Add(this.groupBoxParams);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureInterruptForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ConfigureInterruptForm";
            this.Load += new System.EventHandler(this.ConfigureInterruptForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ConfigureInterruptForm_HelpRequested);
            this.groupBoxProps.ResumeLayout(false);
            this.layoutProperties.ResumeLayout(false);
            this.layoutProperties.PerformLayout();
            this.groupBoxParams.ResumeLayout(false);
            this.groupBoxParams.PerformLayout();
            this.layoutHSCMasks.ResumeLayout(false);
            this.layoutHSCMasks.PerformLayout();
            this.layoutEIIParameters.ResumeLayout(false);
            this.layoutEIIParameters.PerformLayout();
            this.layoutSTIParameters.ResumeLayout(false);
            this.layoutSTIParameters.PerformLayout();
            this.layoutAutoStart.ResumeLayout(false);
            this.layoutAutoStart.PerformLayout();
            this.layoutButtons.ResumeLayout(false);
            this.layoutButtons.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
