/*
 * Runs the receiving screen for one supplier document. A code can come from the barcode reader or
 * be typed and confirmed with Enter; either way it reaches GetData, which queries TerminalDAL and
 * fills the labels and the cached quantity, notes, stock place and new-item description. The menu
 * items and their hot keys open small dialogs seeded from those cached values, write the edited
 * value through TerminalDAL for the item shown in labelItem, and then call GetData again to
 * refresh the display. Load creates and starts the shared reader, and Closed stops and disposes
 * it.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using PelveRix.DAL;
using Symbol.Barcode;

#endregion

namespace PelveRix
{
    /// <summary>
    /// Сканирование поступления товаров от поставлщика
    /// </summary>
    public partial class SupplyerInputScan : Form
    {
        /// <summary>
        /// Номер документа прихода
        /// </summary>
        private int DocumentId { get; set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SupplyerInputScan(int documentId)
        {
            DocumentId = documentId;
            InitializeComponent();
            MainStaticObject.SetupForm(this);
            // The panel and labelItem still hold design-time sample text at this point, so they
            // are hidden and cleared before the first lookup.
            panelMain.Visible = false;
            labelItem.Text = string.Empty;
            // An empty code with Next in View mode leaves it to the data layer to pick the first
            // item to show; if it returns no rows, the empty-code branch in GetData keeps the
            // panel hidden.
            GetData(labelItem.Text, SkipDirection.Next, ProcessMode.View);
            labelDocumentId.Text = documentId.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Загрузка формы
        /// </summary>
        private void SupplyerInputScanLoad(object sender, EventArgs e)
        {
            //Блокировка сенсорной клавы
            MainInputPanel.Enabled = false;

            // If the reader cannot be created or started, only a message is shown and the form
            // stays open, so codes can still be typed and confirmed with Enter.
            try
            {
                //Инициализация считывателя
                MainStaticObject.BarcodeReader = new BarcodeReader();
                // The handler is attached before Start and detached again in
                // SupplyerInputScanClosed.
                MainStaticObject.BarcodeReader.ListChanged += ReaderListChanged;
                MainStaticObject.BarcodeReader.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка инициализации считыватея: " + ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Событие при сканировании штрих кодов
        /// </summary>
        private void ReaderListChanged(object sender, ListChangedEventArgs e)
        {
            // Scan events come in through the shared reader object, so its ReaderData is read for
            // the latest result.
            ReaderData readerData = MainStaticObject.BarcodeReader.ReaderData;
            if (readerData.Result == Symbol.Results.SUCCESS) //Код прочитан успешно
            {
                textBoxScanCode.Text = readerData.Text;

                // This flag is true only while MenuStockplaceClick has its dialog open. A scan is
                // then taken as a stock place code for the current item, not as an item code.
                if (_isStockPlaceInputMode)
                {
                    _stockplace = textBoxScanCode.Text;
                    // Closing the dialog returns control to MenuStockplaceClick, which disposes it
                    // and resets the flag. The value is saved below, not through that method's OK
                    // branch.
                    _changeStockPlaceForm.Close();
                    var dal = new TerminalDAL();
                    // The item is the one shown in labelItem, not the scanned code, which is the
                    // new stock place here.
                    dal.SetStockPlace(1, DocumentId, labelItem.Text.Trim(), _stockplace);
                    GetData(labelItem.Text.Trim(), SkipDirection.None, ProcessMode.View);
                }
                else
                {
                    // In search mode the scan only shows the item (View); otherwise it is sent
                    // with Add.
                    GetData(textBoxScanCode.Text, SkipDirection.None, _isSearchMode ? ProcessMode.View : ProcessMode.Add);
                }
            }
            else
            {
                // The four sounds play back to back with no pauses, unlike the not-found alert in
                // GetData.
                textBoxScanCode.Text = "ФОРМАТ ШК НЕ ОПОЗНАН";
                SystemSounds.Exclamation.Play();
                SystemSounds.Asterisk.Play();
                SystemSounds.Exclamation.Play();
                SystemSounds.Asterisk.Play();
            }
        }

        /// <summary>
        /// Событие при нажатии клавиш в режиме сканирования
        /// </summary>
        private void SupplyerInputScanKeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this runs for keys typed in the text box as well. An empty code
            // (after trimming) opens the menu and the key is marked handled; a non-empty code is
            // left to TextBoxScanCodeKeyDown for lookup.
            if (e.KeyCode == Keys.Enter)
            {
                textBoxScanCode.Text = textBoxScanCode.Text.Trim();
                if (textBoxScanCode.Text.Length == 0)
                {
                    // The point is relative to this form.
                    MainContextMenu.Show(this, new Point(5, 120));
                    e.Handled = true;
                }
            }
            // Escape closes the form, which raises Closed and releases the reader.
            if (e.KeyCode == Keys.Escape) Close();
            // Left and Right step from the item in labelItem in View mode, so browsing never sends
            // Add.
            if (e.KeyCode == Keys.Left) GetData(labelItem.Text, SkipDirection.Prev, ProcessMode.View);
            if (e.KeyCode == Keys.Right) GetData(labelItem.Text, SkipDirection.Next, ProcessMode.View);
            // The hot keys reuse the menu handlers and pass null arguments, which those handlers
            // do not read.
            if (e.KeyCode == Keys.F1) MenuItemListClick(this, null);
            if (e.KeyCode == Keys.F2) MenuStockplaceClick(this, null);
            if (e.KeyCode == Keys.D0 && e.Control) MenuQntChangeClick(this, null);
        }

        /// <summary>
        /// Событие при нажатии клавиш в режиме ручного ввода кода детали
        /// </summary>
        private void TextBoxScanCodeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Same choice of mode as a scan: View in search mode, otherwise Add.
                GetData(textBoxScanCode.Text.Trim(), SkipDirection.None, _isSearchMode ? ProcessMode.View : ProcessMode.Add );
            }
        }

        /// <summary>
        /// Получение информации о детали, выставление данных по информации детали
        /// </summary>
        private void GetData(string item, SkipDirection skipDirection, ProcessMode mode)
        {
            // The enum values are passed to the data layer as integers.
            var dal = new TerminalDAL();
            DataTable dt = dal.GetItemInfoForSupplyerDocument(DocumentId, item, (int)mode, (int)skipDirection);
            // The input box is cleared whatever the result, so the next scan or typed code starts
            // empty.
            textBoxScanCode.Text = string.Empty;
            if (dt.Rows.Count == 0)
            {
                // No rows for an empty code means there is nothing to show, for example a document
                // with no items yet; the panel is just hidden.
                if (item == "")
                {
                    labelItem.Text = "";
                    panelMain.Visible = false;
                    labelNavigation.Text = "";
                }
                else
                {
                    // Unknown code: labelItem is emptied, so later menu actions send an empty item
                    // code. The cached fields and _isNewItem keep the values of the item shown
                    // before.
                    panelMain.Visible = true;
                    labelItem.Text = "";
                    // For item "ABC" this shows three lines: "ДЕТАЛЬ С КОДОМ", "ABC", "НЕ НАЙДЕНА
                    // !".
                    labelItemDescr.Text = "ДЕТАЛЬ С КОДОМ" + Environment.NewLine + item + Environment.NewLine + "НЕ НАЙДЕНА !";
                    labelItemDescr.ForeColor = Color.Red;
                    labelStock.Text = labelStockPlace.Text = labelQntDetail.Text = labelQntAndMeasure.Text = labelNotes.Text = "";
                    SystemSounds.Exclamation.Play();
                    // Each 200 ms sleep blocks the calling thread, about 600 ms in all, and spaces
                    // the four sounds apart.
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
                panelMain.Visible = true;
                // The direct casts here and for qnt_stock and qnt need non-null values of exactly
                // bool and decimal; DBNull or another type throws InvalidCastException.
                _isNewItem = (bool)dt.Rows[0]["is_new_item"];
                // A new item is shown with its description in red.
                labelItemDescr.ForeColor = _isNewItem ? Color.Red : Color.Black;
                labelItem.Text = dt.Rows[0]["item"].ToString().Trim();
                labelItemDescr.Text = dt.Rows[0]["descr"].ToString().Trim().ToUpper();
                // Format "0.##" shows up to two decimals and drops trailing zeros. Stock
                // "Запчасти", qnt_stock 2.50 and measure "шт." give "Склад: Запчасти - 2.5 шт.";
                // 2.00 gives "2". The decimal separator follows the current culture.
                labelStock.Text = "Склад: " + dt.Rows[0]["stock_descr"].ToString().Trim() + " - " + ((decimal)dt.Rows[0]["qnt_stock"]).ToString("0.##") + " " + dt.Rows[0]["measure_descr"].ToString().Trim();
                // The label shows the stockplace column, while the editable value cached below
                // comes from stockplace2.
                labelStockPlace.Text = "Место: " + dt.Rows[0]["stockplace"].ToString().Trim().ToUpper();
                labelQntDetail.Text = dt.Rows[0]["qnt_stock_detail"].ToString();
                labelQntAndMeasure.Text = ((decimal)dt.Rows[0]["qnt"]).ToString("0.##") + " " + dt.Rows[0]["measure_descr"].ToString().Trim();
                labelNotes.Text = dt.Rows[0]["notes"].ToString();
                labelNavigation.Text = dt.Rows[0]["navigation_status"].ToString();
                // These cached values seed the edit dialogs opened from the menu.
                _qnt = (decimal)dt.Rows[0]["qnt"];
                _notes = labelNotes.Text;
                _stockplace = dt.Rows[0]["stockplace2"].ToString().Trim().ToUpper();
                _newItemDescription = dt.Rows[0]["new_item_description"].ToString().Trim().ToUpper();
                // A new item scanned with Add and no description yet opens the description dialog
                // at once. That dialog reloads in View mode, so this condition cannot fire again
                // from inside it.
                if ((mode == ProcessMode.Add) && _isNewItem && _newItemDescription.Length == 0) MenuChangeDescriptionClick(this, null);
            }
        }

        /// <summary>
        /// Событие при закрытии формы
        /// </summary>
        private void SupplyerInputScanClosed(object sender, EventArgs e)
        {
            if (MainStaticObject.BarcodeReader != null)
            {
                // The handler is removed before Stop and Dispose so no further scan events reach
                // this closed form.
                MainStaticObject.BarcodeReader.ListChanged -= ReaderListChanged;
                MainStaticObject.BarcodeReader.Stop();
                MainStaticObject.BarcodeReader.Dispose();
            }
        }

        /// <summary>
        /// Событие нажатия на пункт меню - [Изменение количества детали]
        /// </summary>
        private void MenuQntChangeClick(object sender, EventArgs e)
        {
            var changeQntForm = new ChangeQnt(_qnt);
            // Centers the dialog in the working area. For example, width 240 and a dialog 200 wide
            // give x = 120 − 100 = 20.
            changeQntForm.Location = new Point(Screen.PrimaryScreen.WorkingArea.Width / 2 - changeQntForm.Width / 2, Screen.PrimaryScreen.WorkingArea.Height / 2 - changeQntForm.Height / 2);
            // Cancel leaves the quantity and the database unchanged.
            using (changeQntForm) if (changeQntForm.ShowDialog() == DialogResult.Cancel) return;
            _qnt = changeQntForm.Qnt;
            var dal = new TerminalDAL();
            dal.SetQnt(1, DocumentId, labelItem.Text.Trim(), "", _qnt);
            // A quantity of zero reloads with an empty code and the Prev direction instead of the
            // current item; any other value re-reads the current item.
            if (_qnt == 0) GetData("", SkipDirection.Prev, ProcessMode.View);
            else GetData(labelItem.Text.Trim(), SkipDirection.None, ProcessMode.View);
        }

        /// <summary>
        /// Событие нажатия на пункт меню [Изменение примечания]
        /// </summary>
        private void MenuAddInfoClick(object sender, EventArgs e)
        {
            var notesForm = new ChangeNotes(_notes);
            // Centered like the quantity dialog, but 20 px higher.
            notesForm.Location = new Point(Screen.PrimaryScreen.WorkingArea.Width / 2 - notesForm.Width / 2, Screen.PrimaryScreen.WorkingArea.Height / 2 - notesForm.Height / 2 - 20);
            // The on-screen keyboard is switched on only for the dialog. It is switched off
            // afterwards whatever the toggle menu item shows.
            MainInputPanel.Enabled = true;
            if (notesForm.ShowDialog() == DialogResult.OK)
            {
                // The note is trimmed before it is saved, and the item is then reloaded to show
                // it.
                _notes = notesForm.Notes.Trim();
                var dal = new TerminalDAL();
                dal.SetNotes(1, DocumentId, labelItem.Text.Trim(), _notes);
                GetData(labelItem.Text.Trim(), SkipDirection.None, ProcessMode.View);
            }
            notesForm.Dispose();
            MainInputPanel.Enabled = false;
        }

        /// <summary>
        /// Событие при нажатии на пункт меню [Просмотр - Список деталей]
        /// </summary>
        private void MenuItemListClick(object sender, EventArgs e)
        {
            var itemList = new ItemList();
            itemList.DocumentId = DocumentId;
            using (itemList) itemList.ShowDialog();
            // The chosen code is only placed in the box and selected. It is looked up when Enter
            // is pressed, or replaced by the next scan.
            textBoxScanCode.Text = itemList.Item;
            textBoxScanCode.SelectionLength = textBoxScanCode.Text.Length;
        }

        /// <summary>
        /// Событие при нажатии на пункт меню [Изменение места хранения]
        /// </summary>
        private void MenuStockplaceClick(object sender, EventArgs e)
        {
            // This must be set before ShowDialog, because ReaderListChanged checks it while the
            // dialog is open. The form is kept in a field so that handler can close it.
            _isStockPlaceInputMode = true;
            _changeStockPlaceForm = new ChangeStockPlace(_stockplace);
            _changeStockPlaceForm.Location = new Point(Screen.PrimaryScreen.WorkingArea.Width / 2 - _changeStockPlaceForm.Width / 2, Screen.PrimaryScreen.WorkingArea.Height / 2 - _changeStockPlaceForm.Height / 2);
            MainInputPanel.Enabled = true;
            if (_changeStockPlaceForm.ShowDialog() == DialogResult.OK)
            {
                // This dialog returns its value through a property named Notes.
                _stockplace = _changeStockPlaceForm.Notes.Trim();
                var dal = new TerminalDAL();
                dal.SetStockPlace(1, DocumentId, labelItem.Text.Trim(), _stockplace);
                GetData(labelItem.Text.Trim(), SkipDirection.None, ProcessMode.View);
            }
            // Runs after either path, whether OK, cancel or closed by a scan, and the mode flag is
            // cleared last.
            _changeStockPlaceForm.Dispose();
            MainInputPanel.Enabled = false;
            _isStockPlaceInputMode = false;
        }

        /// <summary>
        /// Событие при нажатии на пункт меню [Показать/Скрыть клавиатуру]
        /// </summary>
        private void MenuToggleScreenKeyboardClick(object sender, EventArgs e)
        {
            MenuToggleScreenKeyboard.Checked = !MenuToggleScreenKeyboard.Checked;
            // The keyboard state follows the check mark. The dialogs above still switch it off
            // when they close.
            MainInputPanel.Enabled = MenuToggleScreenKeyboard.Checked;
        }

        /// <summary>
        /// Событие при нажатии на пункт меню [Переключение режима поиска]
        /// </summary>
        private void MenuSearchModeClick(object sender, EventArgs e)
        {
            _isSearchMode = !_isSearchMode;
            // The pale green input box shows that search mode is on.
            MenuSearchMode.Checked = _isSearchMode;
            textBoxScanCode.BackColor = _isSearchMode ? Color.PaleGreen : Color.White;
        }

        /// <summary>
        /// Событие при нажатии на пункт меню [Печать этикетки]
        /// </summary>
        private void MenuPrintLabelClick(object sender, EventArgs e)
        {
            // Shows a notice only; nothing is printed.
            MessageBox.Show("Временно заблокировано.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Событие при нажатии на пункт меню [Изменение описания новой детали]
        /// </summary>
        private void MenuChangeDescriptionClick(object sender, EventArgs e)
        {
            // Seeded with the cached description of the item last loaded, and placed 20 px above
            // center like the notes dialog.
            var changeNewItemDescrForm = new ChangeNewItemDescr(_newItemDescription);
            changeNewItemDescrForm.Location = new Point(Screen.PrimaryScreen.WorkingArea.Width / 2 - changeNewItemDescrForm.Width / 2, Screen.PrimaryScreen.WorkingArea.Height / 2 - changeNewItemDescrForm.Height / 2 - 20);
            MainInputPanel.Enabled = true;
            if (changeNewItemDescrForm.ShowDialog() == DialogResult.OK)
            {
                _newItemDescription = changeNewItemDescrForm.NewItemDescription.Trim();
                var dal = new TerminalDAL();
                // Saved for the item in labelItem, then reloaded in View mode.
                dal.SetNewItemDescr(1, DocumentId, labelItem.Text.Trim(), _newItemDescription);
                GetData(labelItem.Text.Trim(), SkipDirection.None, ProcessMode.View);
            }
            changeNewItemDescrForm.Dispose();
            MainInputPanel.Enabled = false;
        }

        /// <summary>
        /// Событие при нажатии на пункт меню [Завершение обработки документа]
        /// </summary>
        private void MenuCompleteClick(object sender, EventArgs e)
        {
            // Yes is the default button; No leaves the document open.
            if (MessageBox.Show("Завершить обработку документа?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No) return;
            var dal = new TerminalDAL();
            dal.IncomeDocumentComplete(1, DocumentId);
            // Closing here also runs the Closed handler that releases the reader.
            Close();
        }

        /// <summary>
        /// Событие при открытии контекстного меню
        /// </summary>
        private void MainContextMenuPopup(object sender, EventArgs e)
        {
            // _isNewItem comes from the last lookup that returned a row, so an unknown code does
            // not reset it.
            MenuChangeDescription.Enabled = _isNewItem;
        }

        #region Fields

        /// <summary>
        /// Количество детали
        /// </summary>
        /// <remarks>Кэш для временного хранения значения qnt после GetData</remarks>
        private decimal _qnt;

        /// <summary>
        /// Примечание, выставленное для детали
        /// </summary>
        /// <remarks>Кэш для временного хранения значения notes после GetData</remarks>
        private string _notes;

        /// <summary>
        /// Место хранения детали
        /// </summary>
        /// <remarks>Кэш для временного хранения значения stockplace2 после GetData</remarks>
        private string _stockplace;

        /// <summary>
        /// Новое описание детали
        /// </summary>
        /// <remarks>Кэш для временного хранения значения new_item_description после GetData</remarks>
        private string _newItemDescription;

        /// <summary>
        /// Режим ввода кода стоечного места хранения детали
        /// </summary>
        private bool _isStockPlaceInputMode;

        /// <summary>
        /// Режим поиска детали
        /// </summary>
        /// <remarks>
        /// В режиме поиска не проставляется факт поступления детали на склад
        /// </remarks>
        private bool _isSearchMode;

        /// <summary>
        /// Является ли деталь с текущей информации новой деталью
        /// </summary>
        private bool _isNewItem;
        
        /// <summary>
        /// Форма ввода кода стоечного места хранения детали
        /// </summary>
        private ChangeStockPlace _changeStockPlaceForm;

        #endregion

    }
}
