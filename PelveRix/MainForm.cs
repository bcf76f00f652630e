using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PelveRix.DAL;

namespace PelveRix
{
    /// <summary>
    /// Главный экран: выбор работы и документа
    /// </summary>
    public class MainForm : Form
    {
        private readonly Label labelMode = new Label();
        private readonly ListBox listBoxDocuments = new ListBox();
        private readonly ContextMenu MainContextMenu = new ContextMenu();
        private readonly MenuItem MenuIncome = new MenuItem();
        private readonly MenuItem MenuInventory = new MenuItem();
        private readonly MenuItem MenuOutcome = new MenuItem();

        /// <summary>
        /// Тип документов в списке: 1 - поступление, 3 - инвентаризация, 0 - нет списка
        /// </summary>
        private int _documentType;

        public MainForm()
        {
            AddLabel("[ESC] - ВЫХОД", 3, 4, 105, ContentAlignment.TopLeft);
            AddLabel("МЕНЮ - [ENTER]", 129, 4, 108, ContentAlignment.TopRight);
            labelMode.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            labelMode.Location = new Point(3, 27);
            labelMode.Size = new Size(234, 18);
            labelMode.Text = "Выберите работу в меню";
            listBoxDocuments.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            listBoxDocuments.Location = new Point(3, 48);
            listBoxDocuments.Size = new Size(234, 248);
            listBoxDocuments.DoubleClick += (sender, e) => OpenDocument();
            MenuIncome.Text = "Поступление от поставщика";
            MenuIncome.Click += (sender, e) => ShowDocuments(1);
            MenuInventory.Text = "Инвентаризация";
            MenuInventory.Click += (sender, e) => ShowDocuments(3);
            MenuOutcome.Text = "Выдача деталей";
            MenuOutcome.Click += MenuOutcomeClick;
            MainContextMenu.MenuItems.Add(MenuIncome);
            MainContextMenu.MenuItems.Add(MenuInventory);
            MainContextMenu.MenuItems.Add(MenuOutcome);
            AddLabel("[ENTER] - ОТКРЫТЬ ДОКУМЕНТ", 3, 302, 234, ContentAlignment.TopCenter);
            Controls.Add(labelMode);
            Controls.Add(listBoxDocuments);
            BackColor = Color.LightGray;
            ClientSize = new Size(240, 320);
            KeyPreview = true;
            Text = "Parts Terminal";
            KeyDown += MainFormKeyDown;
            MainStaticObject.SetupForm(this);
        }

        private void AddLabel(string text, int left, int top, int width, ContentAlignment align)
        {
            Controls.Add(new Label
            {
                Font = new Font("Tahoma", 8F, FontStyle.Bold),
                ForeColor = Color.FromArgb(0, 0, 192),
                Location = new Point(left, top),
                Size = new Size(width, 18),
                Text = text,
                TextAlign = align
            });
        }

        private void MainFormKeyDown(object sender, KeyEventArgs e)
        {
            // Esc leaves the document list first, then closes the program.
            if (e.KeyCode == Keys.Escape)
            {
                if (_documentType == 0) Close();
                else ShowDocuments(0);
            }
            if (e.KeyCode != Keys.Enter) return;
            e.Handled = true;
            // Enter on a picked document opens it; elsewhere it opens the menu.
            if (_documentType != 0 && listBoxDocuments.SelectedItem != null) OpenDocument();
            else MainContextMenu.Show(this, new Point(5, 120));
        }

        /// <summary>
        /// Список открытых документов поступления (1) или инвентаризации (3); 0 - без списка
        /// </summary>
        private void ShowDocuments(int documentType)
        {
            _documentType = documentType;
            var dal = new TerminalDAL();
            DataTable dt = documentType == 1 ? dal.GetIncomeDocuments() : documentType == 3 ? dal.GetInventoryDocuments() : null;
            labelMode.Text = dt == null ? "Выберите работу в меню" : (documentType == 1 ? "Поступление от поставщика" : "Инвентаризация") + ": " + dt.Rows.Count;
            listBoxDocuments.DisplayMember = "descr";
            listBoxDocuments.DataSource = dt;
            listBoxDocuments.Focus();
        }

        private void OpenDocument()
        {
            var row = (DataRowView)listBoxDocuments.SelectedItem;
            if (row == null) return;
            Form form = _documentType == 1
                ? (Form)new SupplyerInputScan((int)row["document_id"])
                : new InventoryInputScan((int)row["document_id"], row["stock_descr"].ToString());
            // Disposed on the UI thread: Mono keeps the message boxes shown over a screen among its
            // owned forms, and a dropped box's finalizer would lay out the dropped screen after its
            // fonts are gone, which ends the program.
            using (form) form.ShowDialog();
            ShowDocuments(_documentType);
        }

        private void MenuOutcomeClick(object sender, EventArgs e)
        {
            // Disposed for the same reason as in OpenDocument.
            using (var form = new OutcomeMainForm()) form.ShowDialog();
        }
    }
}
