using System;
using System.Windows.Forms;

namespace BreakMyBricks
{
    /// <summary>
    /// Handles common tasks when using Modal Dialogs on a Pocket PC.
    /// </summary>
    internal class PocketPCDialog
    {
        /// <summary>
        /// Handles the activating of forms from within the dialog to bring them to the front (since
        /// Pocket PC 2003 does not seem to handle this).
        /// </summary>
        static private Form m_top;

        /// <summary>
        /// Hidden default ctor to avoid misuse by compiler generation of a default ctor.
        /// </summary>
        private PocketPCDialog()
        {
        }

        public static void Activate(Form form)
        {
            form.Activate();
        }

        /// <summary>
        /// Shows the given form as a dialog from within the parent control.
        /// </summary>
        /// <param name="dialog">The <see cref="Form"/> to be displayed as dialog.</param>
        /// <param name="parent">Any <see cref="Control"/> that can be used to find the parent form.</param>
        public static void ShowDialog(Form dialog, Control parent)
        {
            // The parent can be any control on the form. The top-level control is later cast to
            // Form, so it must be one.
            Control parentForm = parent.TopLevelControl;
            string parentText = parentForm.Text;

            // The parent's title stays empty while the dialog is open and is restored from
            // parentText afterwards.
            parentForm.Text = "";

            dialog.Activated += new EventHandler(form_Activated);
            dialog.Closed += new EventHandler(form_Closed);

            // Set before ShowDialog blocks, so any other form activated during the dialog is
            // pointed back to it.
            m_top = dialog;
            dialog.ShowDialog();
            // After the dialog returns, m_top becomes the parent. form_Closed has already set it
            // to null when the dialog closed.
            m_top = (Form)(parentForm);

            // A new delegate instance still unsubscribes, because delegate equality compares the
            // target and the method.
            dialog.Activated -= new EventHandler(form_Activated);
            dialog.Closed -= new EventHandler(form_Closed);

            parentForm.Text = parentText;

            Activate((Form)(parentForm));
        }

        /// <summary>
        /// Handles the Activated event on forms that are meant to be dialogs.
        /// </summary>
        /// <param name="sender"><see cref="Object"/> that sent the event.</param>
        /// <param name="e">Any <see cref="EventArgs"/> that are passed to the event.</param>
        static private void form_Activated(object sender, EventArgs e)
        {
            // Nothing happens when no form is tracked or the tracked form is the one activating.
            if (m_top != null && sender != m_top)
                Activate(m_top);
        }

        /// <summary>
        /// Handles the Closed event on forms that are being closed.
        /// </summary>
        /// <param name="sender"><see cref="Object"/> that sent the event.</param>
        /// <param name="e">Any <see cref="EventArgs"/> that are passed to the event.</param>
        static private void form_Closed(object sender, EventArgs e)
        {
            // Cleared on close so that later activations do not refer to the closed dialog.
            m_top = null;
        }
    }
}
