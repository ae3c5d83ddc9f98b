/*
 * Lets the user set or change a controller password through a password provider taken from the
 * bridge manager, and keeps the WinForms controls in step with it. UpdateChangeButton reads
 * IsPasswordProtected and puts the page in one of two layouts; it runs on load and after each
 * password action. The two text handlers limit input to eight word characters and unlock the
 * confirm box, then the Secure button, step by step.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevInfoModelBase = TorvaZa.GarriTia.InfoModelBase;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using ISaGRAF.Acf.Core.Rights;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    public partial class ProtectionForm : UserControl, IConfigPresenter
    {
        private IAcfPasswordProvider2 passwordProvider;
        private string originalPassword = string.Empty;
        private string originalConfirmPassword = string.Empty;

        public ProtectionForm()
        {
            InitializeComponent();
            // The as cast leaves passwordProvider null if the bridge value is missing or of
            // another type; UpdateChangeButton then keeps the check box disabled.
            passwordProvider = CCWSingletons.CCWSingleton.Instance.GetCCWBridgeManager().
                    GetValue(InfoModelBase.CCWBridgeManagerConstants.ControllerPassword) as IAcfPasswordProvider2;
        }

        private void Protection_Load(object sender, EventArgs e)
        {
            // Sets the starting layout from the provider's current protection state.
            UpdateChangeButton();
        }

        #region IConfigPresenter Members

        public InfoModelBase.ICIPConfigObject CIPObject
        {
            get { return null; }
        }

        public void AddChangedEvent(PropertyValueChangedEventHandler e)
        {
            // This page shouldm't be affected by other page's property change.
        }

        public void RemoveChangedEvent(PropertyValueChangedEventHandler e)
        {
            // This page shouldm't be affected by other page's property change.
        }

        public System.Windows.Forms.Control GetControl()
        {
            return this;
        }

        public void SetEditContext(InfoModelBase.ICIPGui guiObj)
        {
        }
        #endregion

        /// <summary>
        /// Checking enables only the password box; the confirm box and Secure button wait for the
        /// text handlers. Unchecking clears both boxes, which also runs their TextChanged handlers,
        /// and locks everything.
        /// </summary>
        private void OnEnablePWClick(object sender, EventArgs e)
        {
            if (CheckBoxPWEnable.Checked)
            {
                textPassword.Enabled = true;
            }
            else
            {
                textPassword.Text = string.Empty;
                textPasswordConfirm.Text = string.Empty;

                textPassword.Enabled = false;
                textPasswordConfirm.Enabled = false;
                buttonSecureController.Enabled = false;
                
            }
        }

        private void OnSecureClick(object sender, EventArgs e)
        {            
            if (CheckBoxPWEnable.Checked)
            {
                if (passwordProvider != null)
                {
                    // Passes null as the first argument and the new password as the second, then
                    // refreshes so a now-protected controller switches to the Change layout.
                    passwordProvider.ChangePassword(null, textPassword.Text);
                }
                else
                {
                    throw new NotSupportedException("Unable to set controller password");
                }

                UpdateChangeButton();
            }
        }

        private void OnChangePasswordClick(object sender, EventArgs e)
        {
            // The dialog is modal and disposed on exit; the refresh afterwards picks up whatever
            // protection state it left.
            using (ChangePasswordForm changePasswordForm = new ChangePasswordForm(passwordProvider))
            {
                changePasswordForm.ShowDialog();
            }

            UpdateChangeButton();
        }

        private void OnPasswordTextChanged(object sender, EventArgs e)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^\\w{0,8}$");
            //wild card: ^ start, \w word character, {0,8} Greedy quantifier minimum 0, maximum 8 $ end of line
            //if enter too much character, setting back original password
            if (!regex.IsMatch(textPassword.Text))
            {
                // Restoring the last accepted text re-raises this handler, which then accepts it.
                // Example: with abc12345 in the box, typing 6 gives nine characters, fails the
                // pattern and reverts to abc12345.
                textPassword.Text = originalPassword;
                textPassword.SelectionStart = originalPassword.Length;
            }
            //Backup Password
            else
            {
                originalPassword = textPassword.Text;
               
            }

            // Because the pattern caps the text at eight characters, the confirm box opens for six
            // to eight; re-running the confirm handler keeps the Secure button in step when the
            // password is edited after confirming.
            if (textPassword.Text != string.Empty && textPassword.Text.Length >= 6 && textPassword.Text.Length <= 256)
            {
                textPasswordConfirm.Enabled = true;
                OnConfirmPasswordTextChanged(sender, e);
            }
            else
            {
                textPasswordConfirm.Text = string.Empty;

                textPasswordConfirm.Enabled = false;
                buttonSecureController.Enabled = false;
            }
        }

        private void OnConfirmPasswordTextChanged(object sender, EventArgs e)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^\\w{0,8}$");
            //wild card: ^ start, \w word character, {0,8} Greedy quantifier minimum 0, maximum 8 $ end of line
            //if enter too much character, setting back original password
            if (!regex.IsMatch(textPasswordConfirm.Text))
            {
                textPasswordConfirm.Text = originalConfirmPassword;
                textPasswordConfirm.SelectionStart = originalConfirmPassword.Length;
            }
            else
            {
                originalConfirmPassword = textPasswordConfirm.Text;

            }

            // The Secure button opens only when the confirm text has at least six characters and
            // equals the password exactly, case included; abc123 against abc124 keeps it disabled.
            if (textPasswordConfirm.Text != string.Empty &&
                textPasswordConfirm.Text.Length >= 6 && textPasswordConfirm.Text.Length <= 256 
                && textPassword.Text == textPasswordConfirm.Text )
            {
                buttonSecureController.Enabled = true;
            }
            else
            {
                buttonSecureController.Enabled = false;
            }
        }

        private void ProtectionForm_MouseEnter(object sender, EventArgs e)
        {
            // Looks up a help topic by this control's Name and makes it the current help keyword.
            string key = CCWHelpContext.HelpTopicProvider.Instance.GetTopic(this.Name);

            CCWHelpContext.CCWHelpContextProvider.Instance.SetKeyword(key);
        }

        private void UpdateChangeButton()
        {
            // Protected: the check box is forced checked and locked, and only Change stays usable.
            // Otherwise the page returns to its unprotected start, with the check box usable only
            // when a provider exists.
            if (passwordProvider != null && passwordProvider.IsPasswordProtected)
            {
                CheckBoxPWEnable.CheckState = CheckState.Checked;
                CheckBoxPWEnable.Enabled = false;

                textPassword.Enabled = false;
                textPasswordConfirm.Enabled = false;
                buttonSecureController.Enabled = false;

                buttonChagePassword.Enabled = true;
            }
            else
            {
                CheckBoxPWEnable.CheckState = CheckState.Unchecked;
                CheckBoxPWEnable.Enabled = passwordProvider != null;

                // Clearing textPassword runs OnPasswordTextChanged, which also clears and locks
                // the confirm box; the steps after it set the same end state.
                textPassword.Text = string.Empty;
                textPassword.Enabled = false;

                textPasswordConfirm.Text = string.Empty;
                textPasswordConfirm.Enabled = false;
                
                buttonSecureController.Enabled = false;

                buttonChagePassword.Enabled = false;
            }
        }
    }
}
