/*
 * Lets the user change a controller password through the IAcfPasswordProvider2 passed to the
 * constructor. Each of the three password boxes filters its text on every edit and rolls back to
 * the last accepted text. The old-password handler asks the provider to validate the old password
 * and, depending on IsLocked, enables or clears the new-password boxes. The two new-password
 * handlers enable OK and Apply only when the length and match rules hold, and both buttons call
 * ApplyNewPassword.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using ISaGRAF.Acf.Core.Rights;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    public class ChangePasswordForm : Form
    {
        /// <summary>
        /// May be null, in which case the new-password boxes stay disabled and ApplyNewPassword
        /// throws.
        /// </summary>
        IAcfPasswordProvider2 passwordProvider;

        private System.ComponentModel.IContainer components;
        private TextBox text_NewPasswordConfirm;
        private TextBox text_OldPassword;
        private Label label2;
        private Label label1;
        private TextBox text_NewPassword;
        private Label label3;
        private Button btn_OK;
        private Button btn_Cancel;
        private Button btn_Apply;
        private Button btn_Help;

        public ChangePasswordForm(IAcfPasswordProvider2 provider)
        {
            InitializeComponent();

            passwordProvider = provider;
        }

        private void OnApply(object sender, EventArgs e)
        {
            ApplyNewPassword();
        }

        /// <summary>
        /// Last old-password text that matched the pattern of 0 to 8 word characters. For example,
        /// typing a ninth character into "abcdefgh" fails the match, so the text reverts to
        /// "abcdefgh" and the caret moves to 8. The restored text raises TextChanged again and
        /// passes the check.
        /// </summary>
        string orignOldPassword = String.Empty;
        private void OnOldPasswordTextChanged(object sender, EventArgs e)
        {
            Regex rg = new Regex("^\\w{0,8}$");
            if (!rg.IsMatch(text_OldPassword.Text))
            {
                text_OldPassword.Text = orignOldPassword;
                text_OldPassword.SelectionStart = orignOldPassword.Length;
            }
            else
            {
                orignOldPassword = text_OldPassword.Text;
            }

            bool security = false;
            // The provider is only consulted when the old text has at least 6 characters and the
            // two new boxes agree. Otherwise security stays false and the new boxes are reset.
            if ((text_OldPassword.Text != String.Empty) && (text_OldPassword.Text.Length >= 6)
                && text_NewPassword.Text == text_NewPasswordConfirm.Text)
            {
                if (passwordProvider != null)
                {
                    // The result is read from IsLocked afterwards, so validation must run before
                    // that read.
                    passwordProvider.ValidatePassword(text_OldPassword.Text);
                    security = !passwordProvider.IsLocked;
                }
            }

            if (security)
            {
                text_NewPassword.Enabled = true;
                text_NewPasswordConfirm.Enabled = true;
                btn_OK.Enabled = true;
                btn_Apply.Enabled = true;
            }
            else
            {
                // Clearing these boxes raises their own TextChanged handlers, which also turn OK
                // and Apply off.
                text_NewPassword.Text = String.Empty;
                text_NewPasswordConfirm.Text = String.Empty;
                text_NewPassword.Enabled = false;
                text_NewPasswordConfirm.Enabled = false;
                btn_OK.Enabled = false;
                btn_Apply.Enabled = false;
            }
        }

        string orignNewPassword = String.Empty;
        private void OnNewPasswordTextChanged(object sender, EventArgs e)
        {
            Regex rg = new Regex("^\\w{0,8}$");
            // Empty text skips the filter, so the box can be cleared without a rollback.
            if (text_NewPassword.Text != String.Empty)
            {
                if (!rg.IsMatch(text_NewPassword.Text))
                {
                    text_NewPassword.Text = orignNewPassword;
                    text_NewPassword.SelectionStart = orignNewPassword.Length;
                }
                else
                {
                    orignNewPassword = text_NewPassword.Text;
                }
            }

            // OK and Apply need the old password to be at least 6 characters, the new one empty or at
            // least 6, and the two new entries to be equal.
            if (text_OldPassword.Text.Length >= 6 && (text_NewPassword.Text.Length >= 6 || text_NewPassword.Text.Length == 0))
            {
                if (text_NewPassword.Text == text_NewPasswordConfirm.Text)
                {
                    btn_OK.Enabled = true;
                    btn_Apply.Enabled = true;
                }
                else
                {
                    btn_OK.Enabled = false;
                    btn_Apply.Enabled = false;
                }
            }
            else
            {
                btn_OK.Enabled = false;
                btn_Apply.Enabled = false;
            }
        }

        string orignConfirmPassword = String.Empty;
        private void OnNewPasswordConfirmTextChanged(object sender, EventArgs e)
        {
            Regex rg = new Regex("^\\w{0,8}$");
            if (text_NewPasswordConfirm.Text != String.Empty)
            {
                if (!rg.IsMatch(text_NewPasswordConfirm.Text))
                {
                    text_NewPasswordConfirm.Text = orignConfirmPassword;
                    text_NewPasswordConfirm.SelectionStart = orignConfirmPassword.Length;
                }
                else
                {
                    orignConfirmPassword = text_NewPasswordConfirm.Text;
                }
            }

            // Same rule as the new-password handler, but it checks the confirm box's length. For
            // example, with old "abc123", new "pass12" and confirm "pass1", the length is 5 and
            // the buttons stay off. Typing "2" makes the length 6 and the entries equal, so they
            // turn on.
            if (text_OldPassword.Text.Length >= 6 && ((text_NewPasswordConfirm.Text.Length >= 6) || (text_NewPasswordConfirm.Text.Length == 0)))
            {
                if (text_NewPassword.Text == text_NewPasswordConfirm.Text)
                {
                    btn_OK.Enabled = true;
                    btn_Apply.Enabled = true;
                }
                else
                {
                    btn_OK.Enabled = false;
                    btn_Apply.Enabled = false;
                }
            }
            else
            {
                btn_OK.Enabled = false;
                btn_Apply.Enabled = false;
            }
        }

        private void OnHelp(object sender, EventArgs e)
        {
            Utilities.Utility.DisplayF1HelpTopic("ChangePasswordForm");
        }

        private void OnOK(object sender, EventArgs e)
        {
            ApplyNewPassword();
        }

        /// <summary>
        /// Shared by OK and Apply, so both send the current old and new text. With no provider, the
        /// click handler throws NotSupportedException.
        /// </summary>
        private void ApplyNewPassword()
        {
            if (passwordProvider != null)
            {
                passwordProvider.ChangePassword(text_OldPassword.Text, text_NewPassword.Text);
            }
            else
            {
                throw new NotSupportedException("Unable to change controller password");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Pressing Enter triggers Apply through AcceptButton. OK and Cancel set the form's
        /// DialogResult, which closes a modally shown dialog, while Apply leaves it open.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangePasswordForm));
            this.text_NewPasswordConfirm = new TextBox();
            this.text_OldPassword = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.text_NewPassword = new TextBox();
            this.label3 = new Label();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.btn_Apply = new Button();
            this.btn_Help = new Button();
            this.SuspendLayout();
            // 
            // text_NewPasswordConfirm
            // 
            resources.ApplyResources(this.text_NewPasswordConfirm, "text_NewPasswordConfirm");
            this.text_NewPasswordConfirm.Name = "text_NewPasswordConfirm";
            this.text_NewPasswordConfirm.UseSystemPasswordChar = true;
            this.text_NewPasswordConfirm.TextChanged += new EventHandler(this.OnNewPasswordConfirmTextChanged);
            // 
            // text_OldPassword
            // 
            resources.ApplyResources(this.text_OldPassword, "text_OldPassword");
            this.text_OldPassword.Name = "text_OldPassword";
            this.text_OldPassword.UseSystemPasswordChar = true;
            this.text_OldPassword.TextChanged += new EventHandler(this.OnOldPasswordTextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // text_NewPassword
            // 
            resources.ApplyResources(this.text_NewPassword, "text_NewPassword");
            this.text_NewPassword.Name = "text_NewPassword";
            this.text_NewPassword.UseSystemPasswordChar = true;
            this.text_NewPassword.TextChanged += new EventHandler(this.OnNewPasswordTextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.OnOK);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // btn_Apply
            // 
            resources.ApplyResources(this.btn_Apply, "btn_Apply");
            this.btn_Apply.Name = "btn_Apply";
            this.btn_Apply.UseVisualStyleBackColor = true;
            this.btn_Apply.Click += new EventHandler(this.OnApply);
            // 
            // btn_Help
            // 
            resources.ApplyResources(this.btn_Help, "btn_Help");
            this.btn_Help.Name = "btn_Help";
            this.btn_Help.UseVisualStyleBackColor = true;
            this.btn_Help.Click += new EventHandler(this.OnHelp);
            // 
            // ChangePasswordForm
            // 
            this.AcceptButton = this.btn_Apply;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btn_Help);
            this.Controls.Add(this.btn_Apply);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.text_NewPassword);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.text_NewPasswordConfirm);
            this.Controls.Add(this.text_OldPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.HelpButton = true;
            this.Name = "ChangePasswordForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
