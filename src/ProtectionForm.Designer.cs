namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    partial class ProtectionForm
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

        private void InitializeComponent()
        {
            this.CheckBoxPWEnable = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.textPasswordConfirm = new System.Windows.Forms.TextBox();
            this.buttonSecureController = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonChagePassword = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CheckBoxPWEnable
            // 
            this.CheckBoxPWEnable.AutoSize = true;
            this.CheckBoxPWEnable.Location = new System.Drawing.Point(101, 10);
            this.CheckBoxPWEnable.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.CheckBoxPWEnable.Name = "CheckBoxPWEnable";
            this.CheckBoxPWEnable.Size = new System.Drawing.Size(159, 17);
            this.CheckBoxPWEnable.TabIndex = 3;
            this.CheckBoxPWEnable.Text = "Enable Password Protection";
            this.CheckBoxPWEnable.UseVisualStyleBackColor = true;
            this.CheckBoxPWEnable.Click += new System.EventHandler(this.OnEnablePWClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(99, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Password:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(99, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Confirm Password:";
            // 
            // textPassword
            // 
            this.textPassword.AccessibleName = "Password";
            this.textPassword.Enabled = false;
            this.textPassword.Location = new System.Drawing.Point(213, 39);
            this.textPassword.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textPassword.Name = "textPassword";
            this.textPassword.Size = new System.Drawing.Size(76, 20);
            this.textPassword.TabIndex = 6;
            this.textPassword.UseSystemPasswordChar = true;
            this.textPassword.TextChanged += new System.EventHandler(this.OnPasswordTextChanged);
            // 
            // textPasswordConfirm
            // 
            this.textPasswordConfirm.AccessibleName = "Confirm Password";
            this.textPasswordConfirm.Enabled = false;
            this.textPasswordConfirm.Location = new System.Drawing.Point(213, 74);
            this.textPasswordConfirm.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textPasswordConfirm.Name = "textPasswordConfirm";
            this.textPasswordConfirm.Size = new System.Drawing.Size(76, 20);
            this.textPasswordConfirm.TabIndex = 7;
            this.textPasswordConfirm.UseSystemPasswordChar = true;
            this.textPasswordConfirm.TextChanged += new System.EventHandler(this.OnConfirmPasswordTextChanged);
            // 
            // buttonSecureController
            // 
            this.buttonSecureController.Enabled = false;
            this.buttonSecureController.Location = new System.Drawing.Point(99, 110);
            this.buttonSecureController.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonSecureController.Name = "buttonSecureController";
            this.buttonSecureController.Size = new System.Drawing.Size(99, 23);
            this.buttonSecureController.TabIndex = 8;
            this.buttonSecureController.Text = "Secure Controller";
            this.buttonSecureController.UseVisualStyleBackColor = true;
            this.buttonSecureController.Click += new System.EventHandler(this.OnSecureClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(97, 149);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Change Password";
            // 
            // buttonChagePassword
            // 
            this.buttonChagePassword.Enabled = false;
            this.buttonChagePassword.Location = new System.Drawing.Point(99, 174);
            this.buttonChagePassword.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonChagePassword.Name = "buttonChagePassword";
            this.buttonChagePassword.Size = new System.Drawing.Size(96, 23);
            this.buttonChagePassword.TabIndex = 10;
            this.buttonChagePassword.Text = "Change...";
            this.buttonChagePassword.UseVisualStyleBackColor = true;
            this.buttonChagePassword.Click += new System.EventHandler(this.OnChangePasswordClick);
            // 
            // ProtectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.buttonChagePassword);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonSecureController);
            this.Controls.Add(this.textPasswordConfirm);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CheckBoxPWEnable);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "ProtectionForm";
            this.Size = new System.Drawing.Size(555, 214);
            this.Load += new System.EventHandler(this.Protection_Load);
            this.MouseEnter += new System.EventHandler(this.ProtectionForm_MouseEnter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox CheckBoxPWEnable;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.TextBox textPasswordConfirm;
        private System.Windows.Forms.Button buttonSecureController;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonChagePassword;
    }
}
