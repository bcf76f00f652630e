/*
 * A full-screen part lookup. The user types part of a description and presses Enter, which loads
 * the matching parts for DocumentId from TerminalDAL.GetItemList into the list. Enter on a
 * highlighted row then returns that row's code through Item and closes with OK. The same key does
 * both jobs, and whether the list has focus and a selection decides which. Escape cancels, and
 * Item keeps its empty default.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PelveRix.DAL;

namespace PelveRix
{
    /// <summary>
    /// Справочник деталей: поиск по части описания и выбор детали
    /// </summary>
    public class ItemList : Form
    {
        private readonly Label labelCaption = new Label();
        private readonly TextBox textBoxDescr = new TextBox();
        private readonly ListBox listBoxItems = new ListBox();
        private readonly Label labelKeys = new Label();

        public ItemList()
        {
            labelCaption.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            labelCaption.Location = new Point(3, 4);
            labelCaption.Size = new Size(234, 18);
            labelCaption.Text = "Часть описания детали - [ENTER]";
            textBoxDescr.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            textBoxDescr.Location = new Point(3, 24);
            textBoxDescr.Size = new Size(234, 26);
            textBoxDescr.MaxLength = 100;
            listBoxItems.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            listBoxItems.Location = new Point(3, 56);
            listBoxItems.Size = new Size(234, 238);
            labelKeys.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            labelKeys.ForeColor = Color.FromArgb(0, 0, 192);
            labelKeys.Location = new Point(3, 302);
            labelKeys.Size = new Size(234, 18);
            labelKeys.Text = "[ENTER] - ВЫБОР    [ESC] - ОТМЕНА";
            BackColor = Color.LightGray;
            ClientSize = new Size(240, 320);
            Controls.Add(labelCaption);
            Controls.Add(textBoxDescr);
            Controls.Add(listBoxItems);
            Controls.Add(labelKeys);
            KeyPreview = true;
            Text = "Справочник деталей";
            KeyDown += ItemListKeyDown;
            MainStaticObject.SetupForm(this);
        }

        /// <summary>
        /// Документ, для которого открыт справочник
        /// </summary>
        public int DocumentId { get; set; }

        /// <summary>
        /// Код выбранной детали; пусто, если деталь не выбрана
        /// </summary>
        public string Item { get; private set; } = string.Empty;

        private void ItemListKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel;
            if (e.KeyCode != Keys.Enter) return;
            e.Handled = true;
            // Enter picks a row only when the list itself is focused; Enter in the text box, even
            // with a row still selected, searches again.
            if (listBoxItems.Focused && listBoxItems.SelectedItem != null)
            {
                // Rows are DataRowViews of the table from GetItemList, and the item code is
                // trimmed, so a padded 'A12   ' becomes 'A12'.
                Item = ((DataRowView)listBoxItems.SelectedItem)["item"].ToString().Trim();
                DialogResult = DialogResult.OK;
                return;
            }
            var dal = new TerminalDAL();
            listBoxItems.DisplayMember = "descr";
            // Each search replaces the DataSource with a new table; an empty box is sent as an
            // empty string.
            listBoxItems.DataSource = dal.GetItemList(0, 0, DocumentId, textBoxDescr.Text.Trim());
            // Focus moves to the list only when something matched, so the next Enter picks the
            // highlighted row. With no matches, focus stays in the text box for another try.
            if (listBoxItems.Items.Count != 0) listBoxItems.Focus();
        }
    }
}
