/*
 * Builds a small, fixed-size, single-line input dialog that derived dialogs reuse by passing their
 * own caption, starting text and length limit to the protected constructor. Keys are previewed by
 * the form. Enter asks the virtual Accept hook and closes with OK only when it agrees. Escape
 * closes with Cancel whatever was typed. Callers read the text through Notes after ShowDialog
 * returns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PelveRix
{
    /// <summary>
    /// Изменение примечания; основа остальных диалогов ввода одной строки
    /// </summary>
    public class ChangeNotes : Form
    {
        private readonly Label labelCaption = new Label();
        /// <summary>
        /// Protected so derived dialogs can reach the box; Notes returns its text exactly as typed,
        /// untrimmed.
        /// </summary>
        protected readonly TextBox textBoxValue = new TextBox();
        private readonly Label labelKeys = new Label();

        public ChangeNotes(string notes) : this("Примечание", notes, 1000)
        {
        }

        protected ChangeNotes(string caption, string value, int maxLength)
        {
            labelCaption.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            labelCaption.Location = new Point(3, 4);
            labelCaption.Size = new Size(194, 18);
            labelCaption.Text = caption;
            labelCaption.TextAlign = ContentAlignment.TopCenter;
            textBoxValue.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            textBoxValue.Location = new Point(3, 28);
            textBoxValue.Size = new Size(194, 26);
            textBoxValue.MaxLength = maxLength;
            textBoxValue.Text = value;
            labelKeys.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            labelKeys.ForeColor = Color.FromArgb(0, 0, 192);
            labelKeys.Location = new Point(3, 78);
            labelKeys.Size = new Size(194, 18);
            labelKeys.Text = "[ENTER] - ОК    [ESC] - ОТМЕНА";
            labelKeys.TextAlign = ContentAlignment.TopCenter;
            BackColor = Color.LightGray;
            Controls.Add(labelCaption);
            Controls.Add(textBoxValue);
            Controls.Add(labelKeys);
            // With no close box, the dialog is left through Enter or Escape.
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // KeyPreview routes Enter and Escape to ChangeKeyDown even while the text box has
            // focus.
            KeyPreview = true;
            StartPosition = FormStartPosition.Manual;
            Text = caption;
            TopMost = true;
            KeyDown += ChangeKeyDown;
            ClientSize = new Size(200, 100);
        }

        /// <summary>
        /// Введенное примечание
        /// </summary>
        public string Notes
        {
            get { return textBoxValue.Text; }
        }

        /// <summary>
        /// Проверка введенного значения перед закрытием по Enter
        /// </summary>
        protected virtual bool Accept()
        {
            // The base dialog accepts any text, even an empty string; ChangeQnt overrides this to
            // stay open on non-numeric input.
            return true;
        }

        private void ChangeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marks Enter as consumed so the focused text box does not process it as well.
                e.Handled = true;
                // When Accept refuses, DialogResult stays unset and the form stays open for
                // correction.
                if (Accept()) DialogResult = DialogResult.OK;
            }
            // Escape skips Accept, so a derived dialog's parsed value, such as ChangeQnt.Qnt, is
            // never assigned.
            if (e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel;
        }
    }
}
