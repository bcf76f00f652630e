/*
 * A small top-most dialog, 200 by 100 pixels, that shows a header image, a prompt to scan a
 * document number and an Escape hint. On load it turns off the on-screen input panel. KeyPreview
 * lets the form see key presses before its controls, so Escape closes it wherever focus sits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelveRix
{
    public class OutcomeDocScan : Form
    {
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            // components owns the InputPanel created in InitializeComponent, so disposing it
            // releases the panel as well.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutcomeDocScan));
            this.MainInputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.label15 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label15.Location = new System.Drawing.Point(3, 82);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(194, 18);
            this.label15.Text = "[ESC] - ОТМЕНА";
            this.label15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(1, 77);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(196, 1);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label8.Location = new System.Drawing.Point(3, 41);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(194, 33);
            this.label8.Text = "Отсканируйте номер документа";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 39);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // OutcomeDocScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(200, 100);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label15);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutcomeDocScan";
            this.Text = "BRIDEVEL Terminal";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.OutcomeDocScan_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OutcomeDocScan_KeyDown);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;
        private Microsoft.WindowsCE.Forms.InputPanel MainInputPanel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pictureBox1;
        #endregion
        public OutcomeDocScan()
        {
            InitializeComponent();
        }

        private void OutcomeDocScan_Load(object sender, EventArgs e)
        {
            // Setting Enabled to false hides the soft input panel while this form is shown.
            this.MainInputPanel.Enabled = false;
        }
        private void OutcomeDocScan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
    }
}
