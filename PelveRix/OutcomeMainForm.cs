/*
 * Runs a handheld scanning workflow for issuing parts against a document: scan the document, scan
 * a type-10 code that sets the issuer, scan parts, then scan a second type-10 code that sets the
 * receiver and closes the issue. Scanner events reach ReaderListChanged, which passes good reads
 * to GetBarCode. GetBarCode asks TerminalDAL what the code means in the current FormMode, updates
 * the shared fields and calls RefreshMainFormData. RefreshMainFormData redraws the labels for the
 * mode and, in the viewing and issuing modes, calls GetItemData. GetItemData sends the position
 * parameters to the server and then resets the one-shot ones.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Media;
using Symbol.Barcode;
using Microsoft.WindowsCE.Forms;
using PelveRix.DAL;

namespace PelveRix
{
    /* Главная форма консольного клиента */
    public partial class OutcomeMainForm : Form
    {
        #region Общие поля

        /// <summary>
        /// Current workflow step. GetBarCode sends it to the server as an int, so the same barcode
        /// is read differently in each step, and RefreshMainFormData switches on it.
        /// </summary>
        OutcomeFormMode _formMode;
        OutcomeFormMode FormMode { get { return _formMode; } set { _formMode = value; } }

        /// <summary>
        /// Set to Add only when a part is scanned during DocOutStart; GetItemData sends it once and
        /// resets it to View, so each Add belongs to exactly one lookup.
        /// </summary>
        ProcessMode _processMode;
        ProcessMode ProcessMode { get { return _processMode; } set { _processMode = value; } }

        /// <summary>
        /// Kept in a field so GetBarCode can close the open dialog with OK when a document is
        /// scanned in DocScan mode.
        /// </summary>
        OutcomeDocScan _outcomeDocScan;
        OutcomeDocScan OutcomeDocScan { get { return _outcomeDocScan; } set { _outcomeDocScan = value; } }

        /// <summary>
        /// Together with DocumentId, identifies the selected document; both come from a scan in
        /// Idle or DocScan mode and are passed to every outcome call on TerminalDAL.
        /// </summary>
        private int _documentTypeId;
        int DocumentTypeId { get { return _documentTypeId; } set { _documentTypeId = value; } }

        private int _documentId;
        int DocumentId { get { return _documentId; } set { _documentId = value; } }

        /// <summary>
        /// Position in the document. Set to 0 when a part barcode is scanned, so the lookup goes by
        /// Item instead; then replaced by the row_number the server returns, and reset to 1 after
        /// an error or a filter change.
        /// </summary>
        private int _rowNumber;
        int RowNumber { get { return _rowNumber; } set { _rowNumber = value; } }

        /// <summary>
        /// Barcode of the last scanned part; GetItemData uses it once and then clears it.
        /// </summary>
        private string _item;
        string Item { get { return _item; } set { _item = value; } }

        /// <summary>
        /// FioOut and EmpIdOut come from the first type-10 scan in DocView; EmpIdOut goes to
        /// ClearOutcome, GetItemInfoForOutcome and CloseOutcome.
        /// </summary>
        private string _fioOut;
        string FioOut { get { return _fioOut; } set { _fioOut = value; } }

        private int _empIdOut;
        int EmpIdOut { get { return _empIdOut; } set { _empIdOut = value; } }

        /// <summary>
        /// FioIn and EmpIdIn come from the type-10 scan that ends issuing; they are used only by
        /// CloseOutcome and the final message.
        /// </summary>
        private string _fioIn;
        string FioIn { get { return _fioIn; } set { _fioIn = value; } }

        private int _empIdIn;
        int EmpIdIn { get { return _empIdIn; } set { _empIdIn = value; } }

        private string _documentDescr;
        string DocumentDescr { get { return _documentDescr; } set { _documentDescr = value; } }

        /// <summary>
        /// One-shot navigation request: Left and Right set it, and the next GetItemData sends it
        /// and resets it to None.
        /// </summary>
        private SkipDirection _skipDirection;
        SkipDirection SkipDirection { get { return _skipDirection; } set { _skipDirection = value; } }

        private RequestType _requestType;
        RequestType RequestType
        {
            get { return _requestType; }
            // Assigning through this setter keeps the menu check mark in step with the filter and
            // restarts the row position at 1 under the new filter.
            set
            {
                _requestType = value;
                MenuRequestItemsOnly.Checked = _requestType == RequestType.RequestToOutOnly;
                RowNumber = 1;
            }
        }

        #endregion

        #region Обработчики сообщений формы

        /* Конструктор формы */
        public OutcomeMainForm()
        {
            // The controls exist only after this call, and the RequestType setter and all handlers
            // use them.
            InitializeComponent();

            /* Инициализация формы */
            MainStaticObject.SetupForm(this);
        }

        /* Загрузка формы */
        private void OutcomeMainFormLoad(object sender, EventArgs e)
        {
            /* Отключить экранную клавиатуру */
            MainInputPanel.Enabled = false;

            /* Установить режим ожидания */
            FormMode = OutcomeFormMode.Idle;
            // Set through the properties so the menu check mark and RowNumber are initialised
            // along with the fields.
            SkipDirection = SkipDirection.None;
            RequestType = RequestType.All;

            /* Обновить интерфейс формы */
            RefreshMainFormData();

            // If creating or starting the reader throws, only a message is shown; the form stays
            // open without scans, and the document dialog below still opens.
            try
            {
                /* Инициализация считывателя штрих-кодов */
                MainStaticObject.BarcodeReader = new BarcodeReader();
                // Every scan arrives through this event, so GetBarCode runs on the reader's
                // notification.
                MainStaticObject.BarcodeReader.ListChanged += new ListChangedEventHandler(ReaderListChanged);
                MainStaticObject.BarcodeReader.Start();
            }
            catch (Exception ex)
            {
                /* Ошибка инициализации считывателя штрих-кодов */
                MessageBox.Show("Ошибка инициализации считыватея: " + ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }

            /* Новый документ */
            MenuNewDocClick(this, null);
        }

        /* Получено сообщение от считывателя событием */
        private void ReaderListChanged(object sender, ListChangedEventArgs e)
        {
            // Reads the result of the latest scan from the shared reader.
            ReaderData readerData = MainStaticObject.BarcodeReader.ReaderData;
            // Only a successful decode reaches GetBarCode; anything else gets four alternating
            // sounds and a warning without touching any state.
            if (readerData.Result == Symbol.Results.SUCCESS)
            {
                GetBarCode(readerData.Text); /* Сообщение корректно */
            }
            else
            {
                /* Сообщение от считывателя ошибочно */
                SystemSounds.Exclamation.Play();
                SystemSounds.Asterisk.Play();
                SystemSounds.Exclamation.Play();
                SystemSounds.Asterisk.Play();
                MessageBox.Show("ФОРМАТ ШК НЕ ОПОЗНАН", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /* Обработка сообщения, получаемого от считывателя */
        private void GetBarCode(string barCode)
        {
            // The lookup is expected to return at least one row; only the first row is read.
            TerminalDAL dal = new TerminalDAL();
            DataTable dt = dal.GetBarCodeInfo((int)FormMode, barCode);
            DataRow dr = dt.Rows[0];

            /* Обработка сообщения об ошибке */
            if (dr["error_msg"].ToString().Trim().Length != 0)
            {
                // A non-empty error_msg is shown and nothing else happens: fields, mode and
                // display stay as they were.
                MessageBox.Show(dr["error_msg"].ToString().Trim(), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            else
            {
                /* Обработка ШК в зависимости от текущего статуса */
                switch (FormMode)
                {
                    /* Ожидание сканирования документа на разгрузку */
                    case OutcomeFormMode.Idle:
                        // In Idle the document is stored but the mode does not change.
                        DocumentTypeId = (int)dr["document_type_id"];
                        DocumentId = (int)dr["document_id"];
                        DocumentDescr = dr["document_descr"].ToString();
                        break;

                    /* Сканирование документа в форме заказа */
                    case OutcomeFormMode.DocScan:
                        DocumentTypeId = (int)dr["document_type_id"];
                        DocumentId = (int)dr["document_id"];
                        DocumentDescr = dr["document_descr"].ToString();
                        // Closing the dialog with OK makes ShowDialog in MenuNewDocClick return
                        // OK, so the form stays open; the issue state is then cleared and viewing
                        // starts. The RequestType assignment also sets RowNumber to 1 again.
                        OutcomeDocScan.DialogResult = DialogResult.OK;
                        OutcomeDocScan.Close();
                        RowNumber = 1;
                        Item = "";
                        FioOut = "";
                        FioIn = "";
                        EmpIdOut = 0;
                        EmpIdIn = 0;
                        FormMode = OutcomeFormMode.DocView;
                        RequestType = RequestType.All;
                        break;

                    /* Просмотр документа на выдачу */
                    case OutcomeFormMode.DocView:

                        /* Начало подбора */
                        if ((int)dr["document_type_id"] == 10)
                        {
                            // A type-10 code in DocView starts issuing: it becomes the issuer, and
                            // ClearOutcome resets the issue queue for this document and issuer
                            // before any part is added.
                            FioOut = dr["document_descr"].ToString();
                            EmpIdOut = (int)dr["document_id"];
                            FioIn = "";
                            EmpIdIn = 0;
                            FormMode = OutcomeFormMode.DocOutStart;

                            /* Сбросить очередь выдачи для переданного документа */
                            dal.ClearOutcome(DocumentTypeId, DocumentId, EmpIdOut);
                        }
                        /* Выдача детали */
                        else
                        {
                            // Any other code in DocView only moves the view to that part:
                            // RowNumber 0 makes the lookup use Item, and ProcessMode stays View.
                            RowNumber = 0;
                            Item = barCode;
                        }
                        break;

                    /* Выдача деталей по указанному документу */
                    case OutcomeFormMode.DocOutStart:

                        /* Завершение выдачи */
                        if ((int)dr["document_type_id"] == 10)
                        {
                            // A second type-10 code ends issuing; the refresh below sees
                            // DocOutFinish and calls CloseOutcome.
                            FioIn = dr["document_descr"].ToString();
                            EmpIdIn = (int)dr["document_id"];
                            FormMode = OutcomeFormMode.DocOutFinish;
                        }
                        /* Выдача детали */
                        else
                        {
                            // Sends the part with Add so the server records it against the issue
                            // while finding its row.
                            ProcessMode = ProcessMode.Add;
                            RowNumber = 0;
                            Item = barCode;
                        }
                        break;

                    /* Неизвестный режим */
                    default:
                        break;
                }

                /* Обновить интерфейс формы */
                RefreshMainFormData();
            }
        }

        /* Обновление интерфейса формы */
        private void RefreshMainFormData()
        {
            // Idle and DocScan only clear the display; DocView and DocOutStart query the current
            // row; DocOutFinish commits.
            switch (FormMode)
            {
                /* Режим ожидания документа на разгрузку */
                case OutcomeFormMode.Idle:
                    labelModeDescr.Text = "Режим ожидания...";
                    labelItem.Text = "";
                    labelItemDescr.Text = "";
                    labelQntAndMeasure.Text = "";
                    labelNavigation.Text = "";
                    labelStockPlace.Text = "";
                    labelStockDescr.Text = "";
                    labelFioStock.Text = "";
                    labelOut.Text = "";
                    MenuRequestItemsOnly.Enabled = false;
                    break;

                /* Режим сканирования документа в форме документа на разгрузку */
                case OutcomeFormMode.DocScan:
                    labelModeDescr.Text = "Сканирование документа...";
                    labelItem.Text = "";
                    labelItemDescr.Text = "";
                    labelQntAndMeasure.Text = "";
                    labelNavigation.Text = "";
                    labelStockPlace.Text = "";
                    labelStockDescr.Text = "";
                    labelFioStock.Text = "";
                    labelOut.Text = "";
                    MenuRequestItemsOnly.Enabled = false;
                    // Each new document scan starts unfiltered; the setter also sets RowNumber to
                    // 1.
                    RequestType = RequestType.All;
                    break;

                /* Обработка отсканированного документа */
                case OutcomeFormMode.DocView:
                    labelModeDescr.Text = DocumentDescr + ": подбор";
                    labelFioStock.Text = "Детали: " + (RequestType == RequestType.All ? "все" : "только запрошенные");
                    // The requested-only filter is offered only for document type 1; in other
                    // modes the menu item keeps its last enabled state.
                    MenuRequestItemsOnly.Enabled = DocumentTypeId == 1;
                    GetItemData();
                    break;

                /* Выдача деталей */
                case OutcomeFormMode.DocOutStart:
                    labelModeDescr.Text = DocumentDescr + ": выдача";
                    labelFioStock.Text = "Выдает: " + FioOut;
                    GetItemData();
                    break;

                /* Завершение выдачи деталей */                
                case OutcomeFormMode.DocOutFinish:

                    /* Завершить операцию разгрузки */
                    TerminalDAL dal = new TerminalDAL();
                    // CloseOutcome returns an error text; an empty or blank text means the issue
                    // was committed.
                    string errorMsg = dal.CloseOutcome(DocumentTypeId, DocumentId, EmpIdOut, EmpIdIn);

                    /* Обработка сообщения об ошибке */
                    if (errorMsg.Trim().Length != 0)
                    {
                        // On failure the queue is cleared and the mode goes back to DocOutStart,
                        // and the recursive refresh redraws the current row; FioIn and EmpIdIn
                        // stay until the next type-10 scan overwrites them.
                        dal.ClearOutcome(DocumentTypeId, DocumentId, EmpIdOut);
                        MessageBox.Show(errorMsg.Trim(), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        FormMode = OutcomeFormMode.DocOutStart;
                        RefreshMainFormData();
                    }
                    /* Завершение разгрузки - выход о приглашением в режим ожидания */
                    else
                    {
                        // On success the receiver is shown, the display is cleared and the form
                        // closes, which releases the reader in OutcomeMainFormClosed.
                        MessageBox.Show("Получил детали:" + Environment.NewLine + FioIn, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        FormMode = OutcomeFormMode.Idle;
                        RefreshMainFormData();
                        Close();
                    }
                    break;

                /* Неизвестный режим */
                default:
                    break;
            }
        }

        /* Получение информации о детали и её позиции */
        private void GetItemData()
        {
            /* Получить информацию по детали */
            TerminalDAL dal = new TerminalDAL();
            string errorMsg;
            // All position inputs go in one call: RowNumber or Item picks the row, SkipDirection
            // moves from it, and RequestType filters; errorMsg comes back separately from the
            // table.
            DataTable dt = dal.GetItemInfoForOutcome(DocumentTypeId, DocumentId, RowNumber, Item, (int)ProcessMode, EmpIdOut, (int)SkipDirection, (int)RequestType, out errorMsg);

            /* Сбросить параметры поиска позиции */
            SkipDirection = SkipDirection.None;
            ProcessMode = ProcessMode.View;
            Item = "";

            /* Обработка сообщения об ошибке */
            if (errorMsg.Trim().Length != 0)
            {
                /* Очистить интерфейс */
                RowNumber = 1;
                // The mode line and labelFioStock are left as they are, so the user still sees
                // which document and issuer are active.
                labelItem.Text = "";
                labelItemDescr.Text = "";
                labelQntAndMeasure.Text = "";
                labelNavigation.Text = "";
                labelStockPlace.Text = "";
                labelStockDescr.Text = "";
                labelOut.Text = "";

                /* Информировать об ошибке */
                MessageBox.Show(errorMsg.Trim(), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            /* Получение информации */
            else
            {
                /* Записать информацию в интерфейс */
                RowNumber = (int)dt.Rows[0]["row_number"];
                // Takes the row number from the server, so the next Left or Right moves relative
                // to the row actually shown.
                labelItem.Text = dt.Rows[0]["item"].ToString().Trim();
                labelItemDescr.Text = dt.Rows[0]["descr"].ToString().Trim().ToUpper();
                labelNavigation.Text = dt.Rows[0]["navigation_status"].ToString();
                labelStockDescr.Text = dt.Rows[0]["stock_descr"].ToString();
                labelStockPlace.Text = dt.Rows[0]["qnt_stock_detail"].ToString();
                // With the "0.##" format, qnt 2.50 shows as "2.5" and 3.00 as "3"; during issuing
                // the text gets a prefix meaning required.
                labelQntAndMeasure.Text = (FormMode == OutcomeFormMode.DocOutStart ? "Требуется: " : "") + ((decimal)dt.Rows[0]["qnt"]).ToString("0.##") + " " + dt.Rows[0]["measure_descr"].ToString().Trim();
                // Rows whose request_type equals RequestToOutOnly are shown in light green in both
                // item labels.
                labelItem.ForeColor = labelItemDescr.ForeColor = (int)dt.Rows[0]["request_type"] == (int)RequestType.RequestToOutOnly ? Color.LightGreen : Color.Black;

                /* Информация и состоянии выдачи детали */
                if (FormMode == OutcomeFormMode.DocOutStart)
                {
                    labelOut.Text = "Выдано: " + ((decimal)dt.Rows[0]["qnt_to_output"]).ToString("0.##") + " " + dt.Rows[0]["measure_descr"].ToString().Trim();
                    // Three assignments in order, each keeping the previous colour unless its test
                    // holds: 0 gives black, equal to qnt and above 0 gives light green, different
                    // and above 0 gives red. For qnt 3, issuing 2 is red and 3 is light green; a
                    // negative value matches none and keeps the last colour.
                    labelOut.ForeColor = (decimal)dt.Rows[0]["qnt_to_output"] == 0            ? Color.Black      : labelOut.ForeColor;
                    labelOut.ForeColor = (decimal)dt.Rows[0]["qnt_to_output"] == (decimal)dt.Rows[0]["qnt"] && (decimal)dt.Rows[0]["qnt_to_output"] > 0 ? Color.LightGreen : labelOut.ForeColor;
                    labelOut.ForeColor = (decimal)dt.Rows[0]["qnt_to_output"] != (decimal)dt.Rows[0]["qnt"] && (decimal)dt.Rows[0]["qnt_to_output"] > 0 ? Color.Red        : labelOut.ForeColor;
                }
                else
                {
                    labelOut.Text = "";
                }
            }
        }

        /* Перехватывание клавиши Enter для вызова контекстного меню */
        private void OutcomeMainFormKeyDown(object sender, KeyEventArgs e)
        {
            /* Вызвать контекстное меню */
            if (e.KeyCode == Keys.Enter)
            {
                // Enter opens the menu instead of its default action; Handled stops further
                // processing of the key.
                MainContextMenu.Show(this, new Point(5, 120));
                e.Handled = true;
            }

            /* Выход из формы */
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

            /* Навигация по позициям - назад */
            if (e.KeyCode == Keys.Left)
            {
                // In Idle or DocScan no lookup runs, so the direction waits for the next
                // GetItemData.
                SkipDirection = SkipDirection.Prev;
                RefreshMainFormData();
            }

            /* Навигация по позициям - вперед */
            if (e.KeyCode == Keys.Right)
            {
                SkipDirection = SkipDirection.Next;
                RefreshMainFormData();
            }

            /* Вывести только отзапрошенные детали */
            if (e.KeyCode == Keys.F1)
            {
                // F1 is ignored whenever the menu item is disabled, so the key follows the same
                // rule as the menu.
                if (!MenuRequestItemsOnly.Enabled) return;
                MenuRequestItemsOnlyClick(this, null);
            }

            /* Новый документ */
            if (e.KeyCode == Keys.F2)
            {
                MenuNewDocClick(this, null);
            }
        }

        /* Выбор нового документа */
        private void MenuNewDocClick(object sender, EventArgs e)
        {
            /* Отключить экранную клавиатуру */
            MainInputPanel.Enabled = false;

            /* Сканирование документа */
            FormMode = OutcomeFormMode.DocScan;
            // The display switches to scanning before the dialog opens, and the DocScan branch
            // resets the filter.
            RefreshMainFormData();
            OutcomeDocScan = new OutcomeDocScan();
            // Centres the dialog on the working area; with a width of 240 and a dialog 200 wide, x
            // = 120 - 100 = 20.
            OutcomeDocScan.Location = new Point(Screen.PrimaryScreen.WorkingArea.Width / 2 - OutcomeDocScan.Width / 2, Screen.PrimaryScreen.WorkingArea.Height / 2 - OutcomeDocScan.Height / 2);
            // ShowDialog blocks here while scans go to GetBarCode in DocScan mode, which closes
            // the dialog with OK; Cancel returns to Idle and closes the whole form.
            if (OutcomeDocScan.ShowDialog() == DialogResult.Cancel)
            {
                FormMode = OutcomeFormMode.Idle;
                RefreshMainFormData();
                Close();
            }
            // Runs after either result, so each call to this method disposes its own dialog.
            OutcomeDocScan.Dispose();
        }

        /* Переключение режима вывода запрошенных позиций */
        private void MenuRequestItemsOnlyClick(object sender, EventArgs e)
        {
            // Toggles between all parts and requested only; the setter updates the check mark and
            // sets the row to 1 before the refresh reloads it.
            RequestType = RequestType == RequestType.All ? RequestType.RequestToOutOnly : RequestType.All;
            RefreshMainFormData();
        }

        /* Закрытие формы */
        private void OutcomeMainFormClosed(object sender, EventArgs e)
        {
            /* Завершить работу со считывателем штрих кодов */
            if (MainStaticObject.BarcodeReader != null)
            {
                // Unsubscribes, stops and disposes the shared reader; the null check covers the
                // case where the reader could not be created during load.
                MainStaticObject.BarcodeReader.ListChanged -= new ListChangedEventHandler(ReaderListChanged);
                MainStaticObject.BarcodeReader.Stop();
                MainStaticObject.BarcodeReader.Dispose();
            }
        }        
        #endregion
    }
}
