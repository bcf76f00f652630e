namespace PelveRix
{
    partial class OutcomeMainForm
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutcomeMainForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.MainContextMenu = new System.Windows.Forms.ContextMenu();
            this.MenuRequestItemsOnly = new System.Windows.Forms.MenuItem();
            this.MenuNewDoc = new System.Windows.Forms.MenuItem();
            this.MainInputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelNavigation = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.labelItem = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelModeDescr = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelQntAndMeasure = new System.Windows.Forms.Label();
            this.labelItemDescr = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelStockDescr = new System.Windows.Forms.Label();
            this.labelStockPlace = new System.Windows.Forms.Label();
            this.labelFioStock = new System.Windows.Forms.Label();
            this.labelOut = new System.Windows.Forms.Label();
            this.SuspendLayout();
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
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label3.Location = new System.Drawing.Point(129, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 18);
            this.label3.Text = "МЕНЮ - [ENTER]";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // MainContextMenu
            // 
            this.MainContextMenu.MenuItems.Add(this.MenuRequestItemsOnly);
            this.MainContextMenu.MenuItems.Add(this.MenuNewDoc);
            // 
            // MenuRequestItemsOnly
            // 
            this.MenuRequestItemsOnly.Text = "Только запрошенные детали [F1]";
            this.MenuRequestItemsOnly.Click += new System.EventHandler(this.MenuRequestItemsOnlyClick);
            // 
            // MenuNewDoc
            // 
            this.MenuNewDoc.Text = "Новый документ [F2]";
            this.MenuNewDoc.Click += new System.EventHandler(this.MenuNewDocClick);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label6.Location = new System.Drawing.Point(3, 302);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 18);
            this.label6.Text = "[<] - НАЗАД";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label7.Location = new System.Drawing.Point(151, 302);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 18);
            this.label7.Text = "ВПЕРЕД - [>]";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelNavigation
            // 
            this.labelNavigation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelNavigation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labelNavigation.Location = new System.Drawing.Point(85, 302);
            this.labelNavigation.Name = "labelNavigation";
            this.labelNavigation.Size = new System.Drawing.Size(71, 18);
            this.labelNavigation.Text = "1/10";
            this.labelNavigation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label15.Location = new System.Drawing.Point(3, 4);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(105, 15);
            this.label15.Text = "[ESC] - ВЫХОД";
            // 
            // labelItem
            // 
            this.labelItem.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelItem.ForeColor = System.Drawing.Color.Black;
            this.labelItem.Location = new System.Drawing.Point(3, 68);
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
            // labelModeDescr
            // 
            this.labelModeDescr.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelModeDescr.Location = new System.Drawing.Point(3, 27);
            this.labelModeDescr.Name = "labelModeDescr";
            this.labelModeDescr.Size = new System.Drawing.Size(233, 18);
            this.labelModeDescr.Text = "Режим ожидания";
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 63);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(234, 1);
            // 
            // labelQntAndMeasure
            // 
            this.labelQntAndMeasure.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.labelQntAndMeasure.ForeColor = System.Drawing.Color.Black;
            this.labelQntAndMeasure.Location = new System.Drawing.Point(2, 157);
            this.labelQntAndMeasure.Name = "labelQntAndMeasure";
            this.labelQntAndMeasure.Size = new System.Drawing.Size(234, 27);
            this.labelQntAndMeasure.Text = "1 шт.";
            this.labelQntAndMeasure.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelItemDescr
            // 
            this.labelItemDescr.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelItemDescr.ForeColor = System.Drawing.Color.Black;
            this.labelItemDescr.Location = new System.Drawing.Point(2, 92);
            this.labelItemDescr.Name = "labelItemDescr";
            this.labelItemDescr.Size = new System.Drawing.Size(234, 60);
            this.labelItemDescr.Text = "НАКЛАДКА ПЕРЕДНЕГО БАМПЕРА НАКЛАДКА ПЕРЕДНЕГО БАМПЕРА";
            this.labelItemDescr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(1, 219);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(234, 1);
            // 
            // labelStockDescr
            // 
            this.labelStockDescr.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelStockDescr.ForeColor = System.Drawing.Color.Black;
            this.labelStockDescr.Location = new System.Drawing.Point(4, 223);
            this.labelStockDescr.Name = "labelStockDescr";
            this.labelStockDescr.Size = new System.Drawing.Size(233, 21);
            this.labelStockDescr.Text = "Место хранения";
            this.labelStockDescr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelStockPlace
            // 
            this.labelStockPlace.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.labelStockPlace.ForeColor = System.Drawing.Color.Black;
            this.labelStockPlace.Location = new System.Drawing.Point(2, 244);
            this.labelStockPlace.Name = "labelStockPlace";
            this.labelStockPlace.Size = new System.Drawing.Size(233, 51);
            this.labelStockPlace.Text = "12/213/322";
            this.labelStockPlace.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelFioStock
            // 
            this.labelFioStock.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelFioStock.Location = new System.Drawing.Point(3, 44);
            this.labelFioStock.Name = "labelFioStock";
            this.labelFioStock.Size = new System.Drawing.Size(233, 16);
            this.labelFioStock.Text = "Выдает: Иванов И.И.";
            // 
            // labelOut
            // 
            this.labelOut.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.labelOut.ForeColor = System.Drawing.Color.Green;
            this.labelOut.Location = new System.Drawing.Point(2, 189);
            this.labelOut.Name = "labelOut";
            this.labelOut.Size = new System.Drawing.Size(234, 27);
            this.labelOut.Text = "1 шт.";
            this.labelOut.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // OutcomeMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.labelOut);
            this.Controls.Add(this.labelFioStock);
            this.Controls.Add(this.labelStockDescr);
            this.Controls.Add(this.labelStockPlace);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.labelQntAndMeasure);
            this.Controls.Add(this.labelItemDescr);
            this.Controls.Add(this.labelModeDescr);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.labelItem);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.labelNavigation);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutcomeMainForm";
            this.Text = "Parts Terminal";
            this.Load += new System.EventHandler(this.OutcomeMainFormLoad);
            this.Closed += new System.EventHandler(this.OutcomeMainFormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OutcomeMainFormKeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ContextMenu MainContextMenu;
        private System.Windows.Forms.MenuItem MenuNewDoc;
        private Microsoft.WindowsCE.Forms.InputPanel MainInputPanel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelNavigation;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label labelItem;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label labelModeDescr;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelQntAndMeasure;
        private System.Windows.Forms.Label labelItemDescr;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label labelStockDescr;
        private System.Windows.Forms.Label labelStockPlace;
        private System.Windows.Forms.Label labelFioStock;
        private System.Windows.Forms.Label labelOut;
        private System.Windows.Forms.MenuItem MenuRequestItemsOnly;
    }
}
