/*
 * Builds a rounded, non-cancelable Android dialog with a message and up to three text buttons,
 * shaped by the constructor used and by SetDismissButton. The constructors and SetDismissButton
 * only store texts, callbacks and a flag in fields. OnCreateDialog later reads those fields once
 * to set each button's visibility, text and click handler. Texts and the dismiss flag go through
 * the saved-state Bundle so a recreated fragment can restore them, while the callbacks live only
 * in memory.
 */
using System;
using Android.OS;
using Android.Views;
using BradeLia.Droid.Modules.Core;
using FragmentTransaction = AndroidX.Fragment.App.FragmentTransaction;
using Android.Graphics;
using Android.Widget;
using Android.App;

namespace BradeLia.Droid.Modules.Commons.GenericModalDialog
{
    public class GenericModalDialog : BaseDialog
    {
        public const string TAG = "GenericModalDialog";

        /// <summary>
        /// Each callback may be null; a null callback means its button only closes the dialog.
        /// </summary>
        private Action primaryAction;
        private Action secondaryAction;
        private Action thenDismissCallback;
        private string messageText;
        /// <summary>
        /// Empty strings mean "no button here". OnCreateDialog reads Length on these, so they must
        /// never be null.
        /// </summary>
        private string primaryButtonText = "";
        private string secondaryButtonText = "";
        private string cancelButtonText = "";
        private bool showDismissButton;

        public override int ProvideLayoutId() => Resource.Layout.generic_modal_dialog;

        //Construtor usado pelo sistema ao recriar o fragmento
        public GenericModalDialog() {
        }

        /// <summary>
        /// Only the strings and the flag are saved. Action delegates cannot be put in a Bundle, so
        /// after recreation the callbacks are null and every button only dismisses.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState) {
            base.OnSaveInstanceState(outState);
            outState.PutString("messageText", messageText);
            outState.PutString("primaryButtonText", primaryButtonText);
            outState.PutString("secondaryButtonText", secondaryButtonText);
            outState.PutString("cancelButtonText", cancelButtonText);
            outState.PutBoolean("showDismissButton", showDismissButton);
        }

        //Construtor para Modal Alert de apenas um botão
        public GenericModalDialog(string messageText, string primaryButtonText = "", Action primaryAction = null) {
            // showDismissButton stays false unless SetDismissButton is called on this instance
            // before it is shown.
            this.messageText = messageText;
            this.primaryButtonText = primaryButtonText;
            this.primaryAction = primaryAction;
        }

        //Construtor para Modal Alert de dois botões
        public GenericModalDialog(string messageText, string primaryButtonText, Action primaryAction = null, string secondaryButtonText = "") {
            this.messageText = messageText;
            this.primaryButtonText = primaryButtonText;
            this.secondaryButtonText = secondaryButtonText;
            this.primaryAction = primaryAction;
            // secondaryAction is not assigned here, so the secondary button only closes the
            // dialog.
            this.showDismissButton = false;
        }

        //Construtor para Modal Alert de três botões
        public GenericModalDialog(string messageText, string primaryButtonText, Action primaryAction, string secondaryButtonText, Action secondaryAction) {
            // Only two buttons are configured here; a third, dismiss button appears only if
            // SetDismissButton is called afterwards.
            this.primaryAction = primaryAction;
            this.secondaryAction = secondaryAction;
            this.messageText = messageText;
            this.primaryButtonText = primaryButtonText;
            this.secondaryButtonText = secondaryButtonText;
        }

        //Construtor para Modal Alert com botão de fechar e ação depois de fechar
        public GenericModalDialog(string messageText, string primaryButtonText, Action thenDismissCallback, bool showDismissButton = true) {
            // The callback is tied to the dismiss button, not the primary one. primaryAction stays
            // null, so the primary button only closes the dialog.
            this.messageText = messageText;
            this.primaryButtonText = primaryButtonText;
            this.thenDismissCallback = thenDismissCallback;
            this.showDismissButton = showDismissButton;
        }

        /// <summary>
        /// This must run before the dialog is created, because OnCreateDialog reads the fields only
        /// once. An empty text keeps the layout's own label on the dismiss button.
        /// </summary>
        public void SetDismissButton(string cancelButtonText = "") {
            this.showDismissButton = true;
            this.cancelButtonText = cancelButtonText;
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState) {
            // Restoring with "" defaults keeps the Length checks below from meeting null. For
            // example, a missing "secondaryButtonText" key yields "", which leaves the secondary
            // button untouched.
            if (savedInstanceState != null) {
                messageText = savedInstanceState.GetString("messageText", "");
                primaryButtonText = savedInstanceState.GetString("primaryButtonText", "");
                secondaryButtonText = savedInstanceState.GetString("secondaryButtonText", "");
                cancelButtonText = savedInstanceState.GetString("cancelButtonText", "");
                showDismissButton = savedInstanceState.GetBoolean("showDismissButton", false);
            }
            Android.App.Dialog dialog = new Android.App.Dialog(RequireContext(), Resource.Style.round_dialog_style);
            dialog.SetContentView(ProvideLayoutId());
            // Back presses and outside touches cannot close the dialog, so the buttons are the
            // only way out.
            dialog.SetCancelable(false);

            TextView _message = dialog.FindViewById<TextView>(Resource.Id.messageTextView);
            TextView _buttonCancel = dialog.FindViewById<TextView>(Resource.Id.dismissTextButton);
            TextView _buttonPrimary = dialog.FindViewById<TextView>(Resource.Id.primaryActionTextButton);
            TextView _buttonSecondary = dialog.FindViewById<TextView>(Resource.Id.secondaryActionTextButton);
            
            _message.Text = messageText;
            _buttonPrimary.Text = primaryButtonText;

            // With an empty text, the button keeps whatever visibility the layout gives it, and no
            // click handler is attached.
            if (primaryButtonText.Length > 0) {
                _buttonPrimary.Visibility = ViewStates.Visible;
                _buttonPrimary.Text = primaryButtonText;
                // The action runs before Dismiss, so it executes while the dialog is still
                // showing.
                _buttonPrimary.Click += (object sender, EventArgs e) => {
                    primaryAction?.Invoke();
                    dialog.Dismiss();
                };
            }

            if (secondaryButtonText.Length > 0) {
                _buttonSecondary.Visibility = ViewStates.Visible;
                _buttonSecondary.Text = secondaryButtonText;

                _buttonSecondary.Click += (object sender, EventArgs e) => {
                    if (secondaryAction != null) {
                        secondaryAction();
                    }
                    dialog.Dismiss();
                };
            }

            if (showDismissButton) {
                _buttonCancel.Visibility = ViewStates.Visible;
                if (cancelButtonText.Length > 0) {
                    _buttonCancel.Text = cancelButtonText;
                }
                // The order here is the reverse of the other buttons: the dialog closes first,
                // then thenDismissCallback runs.
                _buttonCancel.Click += (object sender, EventArgs e) => {
                    dialog.Dismiss();
                    thenDismissCallback?.Invoke();
                };
            }

            dialog.Window.SetStatusBarColor(Color.Transparent);
            return dialog;
        }
    }
}
