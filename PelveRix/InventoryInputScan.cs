/*
 * Drives an inventory-counting screen on a handheld barcode terminal for one document. On load the
 * form starts the shared barcode reader and opens the stock-place dialog. After that, each
 * successful scan either becomes the stock place (while that dialog is open) or is passed to
 * GetData in Add or Search mode. Arrow keys page through items with GetData in View mode. GetData
 * fills the labels and the _qnt, _isNewItem and _newItemDescription fields, which the quantity and
 * description menus later write back through TerminalDAL before fetching the row again. Closing
 * the form unhooks, stops and disposes the reader.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Symbol.Barcode;

namespace PelveRix
{
    public class InventoryInputScan : Form
    {
        
        /// <summary>
        /// Set once in the constructor and passed to every TerminalDAL call and to the item list
        /// dialog.
        /// </summary>
        private int DocumentId { get; set; }
        /// <summary>
        /// Quantity from the last row GetData loaded; it seeds the ChangeQnt dialog and holds the
        /// value SetQnt writes.
        /// </summary>
        private decimal _qnt;
        private string _newItemDescription;
        /// <summary>
        /// True only while MenuStockplaceClick is showing its dialog; ReaderListChanged uses it to
        /// send a scan to the stock place instead of to GetData.
        /// </summary>
        private bool _isStockPlaceInputMode;
        /// <summary>
        /// Toggled from the menu; when set, scans and Enter run GetData in Search mode instead of
        /// Add.
        /// </summary>
        private bool _isSearchMode;
        /// <summary>
        /// Read from the is_new_item column; it decides the description colour and whether the
        /// description menu item is enabled.
        /// </summary>
        private bool _isNewItem;
        /// <summary>
        /// Kept as a field so the reader event can close the dialog while ShowDialog is still
        /// waiting.
        /// </summary>
        private ChangeStockPlace _changeStockPlaceForm;

        private TextBox textBoxScanCode;
        private Panel panel1;
        private Label label3;
        private ContextMenu MainContextMenu;
        private MenuItem MenuComplete;
        private MenuItem menuItem3;
        private MenuItem MenuToggleScreenKeyboard;
        private InputPanel MainInputPanel;
        private MenuItem MenuItemList;
        private MenuItem MenuQntChange;
        private Label label6;
        private Label label7;
        private Label labelNavigation;
        private Label label15;
        private Label labelItem;
        private MenuItem MenuStockplace;
        private Panel panel3;
        private Label label8;
        private Panel panel2;
        private Label labelDocumentId;
        private Label labelStockPlace;
        private MenuItem menuItem2;
        private MenuItem MenuSearchMode;
        private MenuItem MenuChangeDescription;
        private Label labelStockDescr;
        private Label label2;
        private Label labelQntAndMeasure;
        private Label labelItemDescr;
        private Label label4;
        private Panel panel4;
        private IContainer components = null;
        
        
        public InventoryInputScan(int documentId, string stockDescr)
        {
            InitializeComponent();

            DocumentId = documentId;
            labelDocumentId.Text = documentId.ToString(CultureInfo.InvariantCulture);
            labelStockDescr.Text = stockDescr;
            labelItem.Text = "";
            labelQntAndMeasure.Text = "";
            labelItemDescr.Text = "";
            labelNavigation.Text = "";
            textBoxScanCode.Text = "";

            MainStaticObject.SetupForm(this);
        }

        private void InventoryInputScanLoad(object sender, EventArgs e)
        {
            // The on-screen keyboard stays off except while a dialog needs typed input.
            MainInputPanel.Enabled = false;
            try
            {
                // The reader is stored on the shared static object so the Closed handler can
                // release it. If setup fails, a message is shown and the form still works with
                // typed codes.
                MainStaticObject.BarcodeReader = new BarcodeReader();
                MainStaticObject.BarcodeReader.ListChanged += ReaderListChanged;
                MainStaticObject.BarcodeReader.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка инициализации считыватея: " + ex.Message, "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            labelItem.Text = string.Empty;
            labelStockPlace.Text = string.Empty;
            // A stock place is requested at once, because GetData refuses Add mode while the stock
            // place is empty.
            MenuStockplaceClick(this, null);
        }

        private void ReaderListChanged(object sender, ListChangedEventArgs e)
        {
            // On a successful read the text goes through the text box, so scanned and typed codes
            // follow the same path.
            ReaderData data = MainStaticObject.BarcodeReader.ReaderData;
            if (data.Result == Symbol.Results.SUCCESS)
            {
                textBoxScanCode.Text = data.Text;
                if (_isStockPlaceInputMode)
                {
                    // Cut to 10 characters, the same limit as typed entry; for example, a
                    // 14-character code keeps its first 10.
                    labelStockPlace.Text = textBoxScanCode.Text.Length > 10 ? textBoxScanCode.Text.Substring(0, 10) : textBoxScanCode.Text;
                    // Closing the modal dialog returns control to ShowDialog in
                    // MenuStockplaceClick. Because that method overwrites the label only on an OK
                    // result, the scanned value set here is kept.
                    _changeStockPlaceForm.Close();
                    labelItem.Text = "";
                    labelItemDescr.Text = "";
                    labelQntAndMeasure.Text = "";
                    textBoxScanCode.Text = "";
                }
                else
                {
                    GetData(textBoxScanCode.Text, SkipDirection.None, _isSearchMode ? ProcessMode.Search : ProcessMode.Add);
                }
            }
            else
            {
                // An unreadable scan leaves the stock place and item unchanged and only shows a
                // message and plays alert sounds.
                textBoxScanCode.Text = "ФОРМАТ ШК НЕ ОПОЗНАН";
                SystemSounds.Exclamation.Play();
                SystemSounds.Asterisk.Play();
                SystemSounds.Exclamation.Play();
                SystemSounds.Asterisk.Play();
            }
        }

        /// <summary>
        /// Because KeyPreview is set, this handler sees keys even while the text box has focus.
        /// Enter on an empty box opens the menu; Enter with text is handled by
        /// TextBoxScanCodeKeyDown.
        /// </summary>
        private void InventoryInputScanKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                textBoxScanCode.Text = textBoxScanCode.Text.Trim();
                if (textBoxScanCode.Text.Length == 0)
                {
                    MainContextMenu.Show(this, new Point(5, 120));
                    e.Handled = true;
                }
            }
            if (e.KeyCode == Keys.Escape) Close();
            // Paging sends the current item code with a direction in View mode, and the query
            // returns the neighbouring row.
            if (e.KeyCode == Keys.Left) GetData(labelItem.Text, SkipDirection.Prev, ProcessMode.View);
            if (e.KeyCode == Keys.Right) GetData(labelItem.Text, SkipDirection.Next, ProcessMode.View);
            if (e.KeyCode == Keys.F1) MenuItemListClick(this, null);
            if (e.KeyCode == Keys.F2) MenuStockplaceClick(this, null);
            // Ctrl+0 opens quantity editing; 0 alone reaches the text box as an ordinary digit.
            if (e.KeyCode == Keys.D0 && e.Control) MenuQntChangeClick(this, null);
        }

        private void TextBoxScanCodeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                GetData(textBoxScanCode.Text.Trim(), SkipDirection.None, _isSearchMode ? ProcessMode.Search : ProcessMode.Add);
            }
        }

        /// <summary>
        /// Central lookup for the screen. It sends the document, stock place, code, mode and
        /// direction (the last two as ints) to TerminalDAL, then shows the first row it gets back.
        /// Only Add mode needs a stock place.
        /// </summary>
        private void GetData(string item, SkipDirection skipDirection, ProcessMode mode)
        {
            // Trimmed and upper-cased before the empty check, so a label holding only spaces
            // counts as empty.
            string stockPlace = labelStockPlace.Text.Trim().ToUpper();
            if (mode == ProcessMode.Add && stockPlace.Length == 0)
            {
                MessageBox.Show("Укажите место хранения!", "Внимание!", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                MenuStockplaceClick(this, null);
            }
            else
            {
                DAL.TerminalDAL terminal = new DAL.TerminalDAL();
                DataTable dt = terminal.GetItemInfoForInventoryDocument(DocumentId, stockPlace, item, (int) mode,
                    (int) skipDirection);
                // Cleared after every query, whatever the result, so the next scan starts in an
                // empty box.
                textBoxScanCode.Text = string.Empty;
                if (dt.Rows.Count == 0)
                {
                    labelItem.Text = "";
                    labelQntAndMeasure.Text = "";
                    // An empty code, as sent after a quantity is set to zero, clears the labels
                    // without a warning. A code that is not found is shown in red with four
                    // alerts, 200 ms apart, and the sleeps block the UI thread.
                    if (item == "")
                    {
                        labelItemDescr.Text = "";
                        labelNavigation.Text = "";
                    }
                    else
                    {
                        labelItemDescr.Text = "ДЕТАЛЬ С КОДОМ" + Environment.NewLine + item + Environment.NewLine + "НЕ НАЙДЕНА !";
                        labelItemDescr.ForeColor = Color.Red;
                        SystemSounds.Exclamation.Play();
                        Thread.Sleep(200);
                        SystemSounds.Asterisk.Play();
                        Thread.Sleep(200);
                        SystemSounds.Exclamation.Play();
                        Thread.Sleep(200);
                        SystemSounds.Asterisk.Play();
                    }
                    
                }
                else
                {
                    // Only row 0 is used. is_new_item and qnt are cast straight to bool and
                    // decimal.
                    _isNewItem = (bool) dt.Rows[0]["is_new_item"];
                    labelItemDescr.ForeColor = _isNewItem ? Color.Red : Color.Black;
                    labelItem.Text = dt.Rows[0]["item"].ToString().Trim();
                    labelItemDescr.Text = dt.Rows[0]["descr"].ToString().Trim().ToUpper();
                    // The stock place is taken from the row, so a Search or View result can move
                    // the screen to the item's own place.
                    labelStockPlace.Text = dt.Rows[0]["stockplace"].ToString().Trim().ToUpper();
                    // The "0.##" format drops trailing zeros: 2.50 shows as "2.5" and 3.00 as "3".
                    labelQntAndMeasure.Text = ((decimal) dt.Rows[0]["qnt"]).ToString("0.##") +
                                              " " + dt.Rows[0]["measure_descr"].ToString().Trim();
                    labelNavigation.Text = dt.Rows[0]["navigation_status"].ToString();
                    _qnt = (decimal) dt.Rows[0]["qnt"];
                    _newItemDescription = dt.Rows[0]["new_item_description"].ToString().Trim().ToUpper();
                    // A new item with no description, added by scanning, opens the description
                    // dialog at once.
                    if (mode == ProcessMode.Add && _isNewItem && _newItemDescription.Length == 0) MenuChangeDescriptionClick(this,null);
                }
            }
        }

        private void InventoryInputScanClosed(object sender, EventArgs e)
        {
            // Null when construction of the reader failed during Load.
            if (MainStaticObject.BarcodeReader != null)
            {
                MainStaticObject.BarcodeReader.ListChanged -= ReaderListChanged;
                MainStaticObject.BarcodeReader.Stop();
                MainStaticObject.BarcodeReader.Dispose();
            }
        }

        private void MenuQntChangeClick(object sender, EventArgs e)
        {
            ChangeQnt changeQntForm = new ChangeQnt(_qnt);
            changeQntForm.Location = new Point(
                (Screen.PrimaryScreen.WorkingArea.Width / 2) - (changeQntForm.Width / 2),
                (Screen.PrimaryScreen.WorkingArea.Height / 2) - (changeQntForm.Height / 2));
            // Cancel returns before anything is written.
            using (changeQntForm) if (changeQntForm.ShowDialog() == DialogResult.Cancel) return;
            _qnt = changeQntForm.Qnt;
            
            DAL.TerminalDAL terminal = new DAL.TerminalDAL();
            // Writes the quantity for the current item at the shown stock place, then reloads the
            // screen.
            terminal.SetQnt(3, DocumentId, labelItem.Text.Trim(), labelStockPlace.Text, _qnt);
            // At zero the screen reloads with an empty code and direction Prev, not with the
            // current code. If no row comes back, the empty code clears the labels silently.
            if (_qnt == 0) GetData("", SkipDirection.Prev, ProcessMode.View);
            else GetData(labelItem.Text.Trim(), SkipDirection.None, ProcessMode.View);
        }

        private void MenuItemListClick(object sender, EventArgs e)
        {
            // The chosen code is only put into the text box and selected; it is not looked up
            // until Enter is pressed.
            ItemList itemList = new ItemList {DocumentId = DocumentId};
            using (itemList) itemList.ShowDialog();
            textBoxScanCode.Text = itemList.Item;
            textBoxScanCode.SelectionLength = textBoxScanCode.Text.Length;
        }

        private void MenuStockplaceClick(object sender, EventArgs e)
        {
            // The flag is set before ShowDialog so that a scan made while the dialog is open goes
            // to the stock place.
            _isStockPlaceInputMode = true;
            _changeStockPlaceForm = new ChangeStockPlace("");
            _changeStockPlaceForm.Location = new Point(
                (Screen.PrimaryScreen.WorkingArea.Width / 2) - (_changeStockPlaceForm.Width / 2),
                (Screen.PrimaryScreen.WorkingArea.Height / 2) - (_changeStockPlaceForm.Height / 2));
            MainInputPanel.Enabled = true;
            if (_changeStockPlaceForm.ShowDialog() == DialogResult.OK)
            {
                // Typed entry is trimmed and cut to 10 characters, matching the scan path.
                labelStockPlace.Text = _changeStockPlaceForm.Notes.Trim().Length > 10 ? _changeStockPlaceForm.Notes.Trim().Substring(0, 10) : _changeStockPlaceForm.Notes.Trim();
            }
            _changeStockPlaceForm.Dispose();

            MainInputPanel.Enabled = false;
            _isStockPlaceInputMode = false;
            // Part fields and the new-part flag are cleared because the part shown belonged to the
            // previous stock place.
            _isNewItem = false;
            labelItem.Text = "";
            labelItemDescr.Text = "";
            labelQntAndMeasure.Text = "";
        }

        private void MenuToggleScreenKeyboardClick(object sender, EventArgs e)
        {
            MenuToggleScreenKeyboard.Checked = !MenuToggleScreenKeyboard.Checked;
            // The menu check mark and the keyboard state are kept equal.
            MainInputPanel.Enabled = MenuToggleScreenKeyboard.Checked;
        }

        private void MenuSearchModeClick(object sender, EventArgs e)
        {
            _isSearchMode = !_isSearchMode;
            MenuSearchMode.Checked = _isSearchMode;
            // The green background is the only visible sign that search mode is on.
            textBoxScanCode.BackColor = _isSearchMode ? Color.PaleGreen : Color.White;
        }

        private void MenuChangeDescriptionClick(object sender, EventArgs e)
        {
            ChangeNewItemDescr changeNewItemDescrForm = new ChangeNewItemDescr(_newItemDescription);
            changeNewItemDescrForm.Location = new Point(
                (Screen.PrimaryScreen.WorkingArea.Width / 2) - (changeNewItemDescrForm.Width / 2),
                (Screen.PrimaryScreen.WorkingArea.Height / 2) - (changeNewItemDescrForm.Height / 2) - 20);
            MainInputPanel.Enabled = true;
            if (changeNewItemDescrForm.ShowDialog() == DialogResult.OK)
            {
                _newItemDescription = changeNewItemDescrForm.NewItemDescription.Trim();
                DAL.TerminalDAL terminal = new DAL.TerminalDAL();
                // Saves the description for the current item, then reloads it in View mode so the
                // labels show the stored value.
                terminal.SetNewItemDescr(3, DocumentId, labelItem.Text.Trim(), _newItemDescription);
                GetData(labelItem.Text.Trim(), SkipDirection.None, ProcessMode.View);
            }
            changeNewItemDescrForm.Dispose();
            MainInputPanel.Enabled = false;
        }

        private void MenuCompleteClick(object sender, EventArgs e)
        {
            if (MessageBox.Show("Завершить обработку документа?", "Внимание!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No) return;
            DAL.TerminalDAL terminal = new DAL.TerminalDAL();
            // Completes the document and then closes, which triggers InventoryInputScanClosed and
            // releases the reader.
            terminal.IncomeDocumentComplete(3, DocumentId);
            Close();
        }

        private void MainContextMenuPopup(object sender, EventArgs e)
        {
            // Evaluated each time the menu opens, so it follows the last row GetData loaded.
            MenuChangeDescription.Enabled = _isNewItem;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the 240x320 layout, menu items and event wiring. KeyPreview is set here, and the
        /// form-level key handling depends on it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InventoryInputScan));
            textBoxScanCode = new TextBox();
            panel1 = new Panel();
            label3 = new Label();
            MainContextMenu = new ContextMenu();
            MenuItemList = new MenuItem();
            MenuStockplace = new MenuItem();
            MenuQntChange = new MenuItem();
            MenuChangeDescription = new MenuItem();
            menuItem2 = new MenuItem();
            MenuToggleScreenKeyboard = new MenuItem();
            MenuSearchMode = new MenuItem();
            menuItem3 = new MenuItem();
            MenuComplete = new MenuItem();
            MainInputPanel = new InputPanel(components);
            label6 = new Label();
            label7 = new Label();
            labelNavigation = new Label();
            label15 = new Label();
            labelStockPlace = new Label();
            labelItem = new Label();
            panel3 = new Panel();
            label8 = new Label();
            panel2 = new Panel();
            labelDocumentId = new Label();
            labelStockDescr = new Label();
            label2 = new Label();
            labelQntAndMeasure = new Label();
            labelItemDescr = new Label();
            label4 = new Label();
            panel4 = new Panel();
            SuspendLayout();

            textBoxScanCode.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            textBoxScanCode.Location = new Point(3, 134);
            textBoxScanCode.MaxLength = 20;
            textBoxScanCode.Name = "textBoxScanCode";
            textBoxScanCode.Size = new Size(234, 32);
            textBoxScanCode.TabIndex = 1;
            textBoxScanCode.Text = "123";
            textBoxScanCode.KeyDown += TextBoxScanCodeKeyDown;

            panel1.Location = new Point(3, 298);
            panel1.Name = "panel1";
            panel1.Size = new Size(234, 1);

            label3.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            label3.ForeColor = Color.FromArgb(0, 0, 192);
            label3.Location = new Point(129, 4);
            label3.Name = "label3";
            label3.Size = new Size(108, 18);
            label3.Text = "МЕНЮ - [ENTER]";
            label3.TextAlign = ContentAlignment.TopRight;

            MainContextMenu.MenuItems.Add(MenuItemList);
            MainContextMenu.MenuItems.Add(MenuStockplace);
            MainContextMenu.MenuItems.Add(MenuQntChange);
            MainContextMenu.MenuItems.Add(MenuChangeDescription);
            MainContextMenu.MenuItems.Add(menuItem2);
            MainContextMenu.MenuItems.Add(MenuToggleScreenKeyboard);
            MainContextMenu.MenuItems.Add(MenuSearchMode);
            MainContextMenu.MenuItems.Add(menuItem3);
            MainContextMenu.MenuItems.Add(MenuComplete);
            MainContextMenu.Popup += MainContextMenuPopup;

            MenuItemList.Text = "Открыть справочник деталей (F1)";
            MenuItemList.Click += MenuItemListClick;

            MenuStockplace.Text = "Изменить место хранения (F2)";
            MenuStockplace.Click += MenuStockplaceClick;

            MenuQntChange.Text = "Изменить количество (CTRL + 0)";
            MenuQntChange.Click += MenuQntChangeClick;

            MenuChangeDescription.Text = "Изменить название новой детали";
            MenuChangeDescription.Click += MenuChangeDescriptionClick;

            menuItem2.Text = "-";

            MenuToggleScreenKeyboard.Text = "Экранная клавиатура";
            MenuToggleScreenKeyboard.Click += MenuToggleScreenKeyboardClick;

            MenuSearchMode.Text = "Режим поиска";
            MenuSearchMode.Click += MenuSearchModeClick;

            menuItem3.Text = "-";

            MenuComplete.Text = "Завершить обработку документа";
            MenuComplete.Click += MenuCompleteClick;

            label6.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            label6.ForeColor = Color.FromArgb(0, 0, 192);
            label6.Location = new Point(3, 302);
            label6.Name = "label6";
            label6.Size = new Size(76, 18);
            label6.Text = "[<] - НАЗАД";

            label7.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            label7.ForeColor = Color.FromArgb(0, 0, 192);
            label7.Location = new Point(151, 302);
            label7.Name = "label7";
            label7.Size = new Size(86, 18);
            label7.Text = "ВПЕРЕД - [>]";
            label7.TextAlign = ContentAlignment.TopRight;

            labelNavigation.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            labelNavigation.ForeColor = Color.FromArgb(0, 0, 192);
            labelNavigation.Location = new Point(85, 302);
            labelNavigation.Name = "labelNavigation";
            labelNavigation.Size = new Size(71, 18);
            labelNavigation.Text = "1/10";
            labelNavigation.TextAlign = ContentAlignment.TopCenter;

            label15.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            label15.ForeColor = Color.FromArgb(0, 0, 192);
            label15.Location = new Point(3, 4);
            label15.Name = "label15";
            label15.Size = new Size(105, 15);
            label15.Text = "[ESC] - ВЫХОД";

            labelStockPlace.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            labelStockPlace.ForeColor = Color.Black;
            labelStockPlace.Location = new Point(3, 89);
            labelStockPlace.Name = "labelStockPlace";
            labelStockPlace.Size = new Size(233, 23);
            labelStockPlace.Text = "12/213/322";
            labelStockPlace.TextAlign = ContentAlignment.TopCenter;

            labelItem.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            labelItem.ForeColor = Color.Black;
            labelItem.Location = new Point(4, 169);
            labelItem.Name = "labelItem";
            labelItem.Size = new Size(234, 20);
            labelItem.Text = "62651-95F0B";
            labelItem.TextAlign = ContentAlignment.TopCenter;

            panel3.Location = new Point(3, 23);
            panel3.Name = "panel3";
            panel3.Size = new Size(234, 1);

            label8.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            label8.Location = new Point(3, 27);
            label8.Name = "label8";
            label8.Size = new Size(164, 18);
            label8.Text = "Инвентаризация";

            panel2.Location = new Point(3, 63);
            panel2.Name = "panel2";
            panel2.Size = new Size(234, 1);

            labelDocumentId.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            labelDocumentId.Location = new Point(173, 27);
            labelDocumentId.Name = "labelDocumentId";
            labelDocumentId.Size = new Size(64, 18);
            labelDocumentId.Text = "12345";
            labelDocumentId.TextAlign = ContentAlignment.TopRight;

            labelStockDescr.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            labelStockDescr.Location = new Point(40, 44);
            labelStockDescr.Name = "labelStockDescr";
            labelStockDescr.Size = new Size(197, 18);
            labelStockDescr.Text = "Таганка - подвал";
            labelStockDescr.TextAlign = ContentAlignment.TopRight;

            label2.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            label2.Location = new Point(3, 44);
            label2.Name = "label2";
            label2.Size = new Size(38, 18);
            label2.Text = "Склад";

            labelQntAndMeasure.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            labelQntAndMeasure.ForeColor = Color.Black;
            labelQntAndMeasure.Location = new Point(3, 253);
            labelQntAndMeasure.Name = "labelQntAndMeasure";
            labelQntAndMeasure.Size = new Size(234, 27);
            labelQntAndMeasure.Text = "1 шт.";
            labelQntAndMeasure.TextAlign = ContentAlignment.TopCenter;

            labelItemDescr.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            labelItemDescr.ForeColor = Color.Black;
            labelItemDescr.Location = new Point(3, 193);
            labelItemDescr.Name = "labelItemDescr";
            labelItemDescr.Size = new Size(234, 60);
            labelItemDescr.Text = "НАКЛАДКА ПЕРЕДНЕГО БАМПЕРА НАКЛАДКА ПЕРЕДНЕГО БАМПЕРА";
            labelItemDescr.TextAlign = ContentAlignment.TopCenter;

            label4.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            label4.ForeColor = Color.Black;
            label4.Location = new Point(3, 69);
            label4.Name = "label4";
            label4.Size = new Size(233, 17);
            label4.Text = "Место хранения";
            label4.TextAlign = ContentAlignment.TopCenter;

            panel4.Location = new Point(3, 116);
            panel4.Name = "panel4";
            panel4.Size = new Size(234, 1);

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.LightGray;
            ClientSize = new Size(240, 320);
            Controls.Add(panel4);
            Controls.Add(label4);
            Controls.Add(labelQntAndMeasure);
            Controls.Add(labelItemDescr);
            Controls.Add(labelStockPlace);
            Controls.Add(labelStockDescr);
            Controls.Add(label2);
            Controls.Add(labelDocumentId);
            Controls.Add(label8);
            Controls.Add(panel2);
            Controls.Add(panel3);
            Controls.Add(labelItem);
            Controls.Add(label15);
            Controls.Add(labelNavigation);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(panel1);
            Controls.Add(label3);
            Controls.Add(textBoxScanCode);
            Icon = (Icon) resources.GetObject("$this.Icon");
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InventoryInputScan";
            Text = "BRIDEVEL Terminal";
            Load += InventoryInputScanLoad;
            Closed += InventoryInputScanClosed;
            KeyDown += InventoryInputScanKeyDown;
            ResumeLayout(false);
        }
    }
}
