namespace PelveRix
{
    partial class SupplyerInputScan
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupplyerInputScan));
            this.textBoxScanCode = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.MainContextMenu = new System.Windows.Forms.ContextMenu();
            this.MenuItemList = new System.Windows.Forms.MenuItem();
            this.MenuStockplace = new System.Windows.Forms.MenuItem();
            this.MenuQntChange = new System.Windows.Forms.MenuItem();
            this.MenuAddInfo = new System.Windows.Forms.MenuItem();
            this.MenuPrintLabel = new System.Windows.Forms.MenuItem();
            this.MenuChangeDescription = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.MenuToggleScreenKeyboard = new System.Windows.Forms.MenuItem();
            this.MenuSearchMode = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.MenuComplete = new System.Windows.Forms.MenuItem();
            this.MainInputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelNavigation = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.labelStockPlace = new System.Windows.Forms.Label();
            this.labelNotes = new System.Windows.Forms.Label();
            this.labelQntDetail = new System.Windows.Forms.Label();
            this.labelStock = new System.Windows.Forms.Label();
            this.labelQntAndMeasure = new System.Windows.Forms.Label();
            this.labelItemDescr = new System.Windows.Forms.Label();
            this.labelItem = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelDocumentId = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxScanCode
            // 
            this.textBoxScanCode.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.textBoxScanCode.Location = new System.Drawing.Point(3, 48);
            this.textBoxScanCode.MaxLength = 20;
            this.textBoxScanCode.Name = "textBoxScanCode";
            this.textBoxScanCode.Size = new System.Drawing.Size(234, 32);
            this.textBoxScanCode.TabIndex = 1;
            this.textBoxScanCode.Text = "123";
            this.textBoxScanCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxScanCodeKeyDown);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 298);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(234, 1);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.label3.Location = new System.Drawing.Point(129, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 18);
            this.label3.Text = "МЕНЮ - [ENTER]";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // MainContextMenu
            // 
            this.MainContextMenu.MenuItems.Add(this.MenuItemList);
            this.MainContextMenu.MenuItems.Add(this.MenuStockplace);
            this.MainContextMenu.MenuItems.Add(this.MenuQntChange);
            this.MainContextMenu.MenuItems.Add(this.MenuAddInfo);
            this.MainContextMenu.MenuItems.Add(this.MenuPrintLabel);
            this.MainContextMenu.MenuItems.Add(this.MenuChangeDescription);
            this.MainContextMenu.MenuItems.Add(this.menuItem2);
            this.MainContextMenu.MenuItems.Add(this.MenuToggleScreenKeyboard);
            this.MainContextMenu.MenuItems.Add(this.MenuSearchMode);
            this.MainContextMenu.MenuItems.Add(this.menuItem3);
            this.MainContextMenu.MenuItems.Add(this.MenuComplete);
            this.MainContextMenu.Popup += new System.EventHandler(this.MainContextMenuPopup);
            // 
            // MenuItemList
            // 
            this.MenuItemList.Text = "Открыть справочник деталей (F1)";
            this.MenuItemList.Click += new System.EventHandler(this.MenuItemListClick);
            // 
            // MenuStockplace
            // 
            this.MenuStockplace.Text = "Изменить место хранения (F2)";
            this.MenuStockplace.Click += new System.EventHandler(this.MenuStockplaceClick);
            // 
            // MenuQntChange
            // 
            this.MenuQntChange.Text = "Изменить количество (CTRL + 0)";
            this.MenuQntChange.Click += new System.EventHandler(this.MenuQntChangeClick);
            // 
            // MenuAddInfo
            // 
            this.MenuAddInfo.Text = "Изменить примечание";
            this.MenuAddInfo.Click += new System.EventHandler(this.MenuAddInfoClick);
            // 
            // MenuPrintLabel
            // 
            this.MenuPrintLabel.Text = "Напечатать штрих-код";
            this.MenuPrintLabel.Click += new System.EventHandler(this.MenuPrintLabelClick);
            // 
            // MenuChangeDescription
            // 
            this.MenuChangeDescription.Text = "Изменить название новой детали";
            this.MenuChangeDescription.Click += new System.EventHandler(this.MenuChangeDescriptionClick);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // MenuToggleScreenKeyboard
            // 
            this.MenuToggleScreenKeyboard.Text = "Экранная клавиатура";
            this.MenuToggleScreenKeyboard.Click += new System.EventHandler(this.MenuToggleScreenKeyboardClick);
            // 
            // MenuSearchMode
            // 
            this.MenuSearchMode.Text = "Режим поиска";
            this.MenuSearchMode.Click += new System.EventHandler(this.MenuSearchModeClick);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // MenuComplete
            // 
            this.MenuComplete.Text = "Завершить обработку документа";
            this.MenuComplete.Click += new System.EventHandler(this.MenuCompleteClick);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.label6.Location = new System.Drawing.Point(3, 302);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 18);
            this.label6.Text = "[<] - НАЗАД";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.label7.Location = new System.Drawing.Point(151, 302);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 18);
            this.label7.Text = "ВПЕРЕД - [>]";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelNavigation
            // 
            this.labelNavigation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelNavigation.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.labelNavigation.Location = new System.Drawing.Point(85, 302);
            this.labelNavigation.Name = "labelNavigation";
            this.labelNavigation.Size = new System.Drawing.Size(71, 18);
            this.labelNavigation.Text = "1/3/10";
            this.labelNavigation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label15.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.label15.Location = new System.Drawing.Point(3, 4);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(105, 15);
            this.label15.Text = "[ESC] - ВЫХОД";
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.LightGray;
            this.panelMain.Controls.Add(this.labelStockPlace);
            this.panelMain.Controls.Add(this.labelNotes);
            this.panelMain.Controls.Add(this.labelQntDetail);
            this.panelMain.Controls.Add(this.labelStock);
            this.panelMain.Controls.Add(this.labelQntAndMeasure);
            this.panelMain.Controls.Add(this.labelItemDescr);
            this.panelMain.Location = new System.Drawing.Point(0, 105);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(240, 191);
            // 
            // labelStockPlace
            // 
            this.labelStockPlace.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelStockPlace.ForeColor = System.Drawing.Color.Black;
            this.labelStockPlace.Location = new System.Drawing.Point(3, 114);
            this.labelStockPlace.Name = "labelStockPlace";
            this.labelStockPlace.Size = new System.Drawing.Size(233, 17);
            this.labelStockPlace.Text = "Место: 12/213/322";
            // 
            // labelNotes
            // 
            this.labelNotes.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelNotes.ForeColor = System.Drawing.Color.Red;
            this.labelNotes.Location = new System.Drawing.Point(4, 168);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Size = new System.Drawing.Size(233, 19);
            this.labelNotes.Text = "Примечание";
            // 
            // labelQntDetail
            // 
            this.labelQntDetail.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelQntDetail.ForeColor = System.Drawing.Color.Black;
            this.labelQntDetail.Location = new System.Drawing.Point(3, 133);
            this.labelQntDetail.Name = "labelQntDetail";
            this.labelQntDetail.Size = new System.Drawing.Size(234, 31);
            this.labelQntDetail.Text = "12/123/3 - 1";
            // 
            // labelStock
            // 
            this.labelStock.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelStock.ForeColor = System.Drawing.Color.Black;
            this.labelStock.Location = new System.Drawing.Point(3, 94);
            this.labelStock.Name = "labelStock";
            this.labelStock.Size = new System.Drawing.Size(233, 17);
            this.labelStock.Text = "Склад: Запчасти (2 шт.)";
            // 
            // labelQntAndMeasure
            // 
            this.labelQntAndMeasure.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.labelQntAndMeasure.ForeColor = System.Drawing.Color.Black;
            this.labelQntAndMeasure.Location = new System.Drawing.Point(3, 60);
            this.labelQntAndMeasure.Name = "labelQntAndMeasure";
            this.labelQntAndMeasure.Size = new System.Drawing.Size(234, 27);
            this.labelQntAndMeasure.Text = "1 шт.";
            this.labelQntAndMeasure.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelItemDescr
            // 
            this.labelItemDescr.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelItemDescr.ForeColor = System.Drawing.Color.Black;
            this.labelItemDescr.Location = new System.Drawing.Point(3, 0);
            this.labelItemDescr.Name = "labelItemDescr";
            this.labelItemDescr.Size = new System.Drawing.Size(234, 60);
            this.labelItemDescr.Text = "НАКЛАДКА ПЕРЕДНЕГО БАМПЕРА НАКЛАДКА ПЕРЕДНЕГО БАМПЕРА";
            this.labelItemDescr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelItem
            // 
            this.labelItem.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelItem.ForeColor = System.Drawing.Color.Black;
            this.labelItem.Location = new System.Drawing.Point(4, 83);
            this.labelItem.Name = "labelItem";
            this.labelItem.Size = new System.Drawing.Size(234, 20);
            this.labelItem.Text = "62651-95F0B";
            this.labelItem.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(3, 23);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(234, 1);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label8.Location = new System.Drawing.Point(3, 27);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(164, 18);
            this.label8.Text = "Поступление от поставщика";
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 45);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(234, 1);
            // 
            // labelDocumentId
            // 
            this.labelDocumentId.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelDocumentId.Location = new System.Drawing.Point(173, 27);
            this.labelDocumentId.Name = "labelDocumentId";
            this.labelDocumentId.Size = new System.Drawing.Size(64, 18);
            this.labelDocumentId.Text = "12345";
            this.labelDocumentId.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SupplyerInputScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.labelDocumentId);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.labelItem);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.labelNavigation);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxScanCode);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SupplyerInputScan";
            this.Text = "BRIDEVEL Terminal";
            this.Load += new System.EventHandler(this.SupplyerInputScanLoad);
            this.Closed += new System.EventHandler(this.SupplyerInputScanClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SupplyerInputScanKeyDown);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TextBox textBoxScanCode;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ContextMenu MainContextMenu;
        private System.Windows.Forms.MenuItem MenuComplete;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem MenuAddInfo;
        private System.Windows.Forms.MenuItem MenuToggleScreenKeyboard;
        private Microsoft.WindowsCE.Forms.InputPanel MainInputPanel;
        private System.Windows.Forms.MenuItem MenuPrintLabel;
        private System.Windows.Forms.MenuItem MenuItemList;
        private System.Windows.Forms.MenuItem MenuQntChange;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelNavigation;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Label labelQntAndMeasure;
        private System.Windows.Forms.Label labelItemDescr;
        private System.Windows.Forms.Label labelItem;
        private System.Windows.Forms.MenuItem MenuStockplace;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelDocumentId;
        private System.Windows.Forms.Label labelStock;
        private System.Windows.Forms.Label labelQntDetail;
        private System.Windows.Forms.Label labelNotes;
        private System.Windows.Forms.Label labelStockPlace;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem MenuSearchMode;
        private System.Windows.Forms.MenuItem MenuChangeDescription;
    }
}
