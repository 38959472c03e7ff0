namespace SolveTo
{
    partial class CnSettingsDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblFonts = new System.Windows.Forms.Label();
            this.btnFonts = new System.Windows.Forms.Button();
            this.btnColors = new System.Windows.Forms.Button();
            this.lblColors = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblTxtHeight = new System.Windows.Forms.Label();
            this.nbxHeight = new NumericBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFonts
            // 
            this.lblFonts.AutoSize = true;
            this.lblFonts.Location = new System.Drawing.Point(12, 18);
            this.lblFonts.Name = "lblFonts";
            this.lblFonts.Size = new System.Drawing.Size(227, 13);
            this.lblFonts.TabIndex = 0;
            this.lblFonts.Text = "Polices de caractère pour les styles LanlaVan :";
            // 
            // btnFonts
            // 
            this.btnFonts.Location = new System.Drawing.Point(266, 13);
            this.btnFonts.Name = "btnFonts";
            this.btnFonts.Size = new System.Drawing.Size(100, 23);
            this.btnFonts.TabIndex = 1;
            this.btnFonts.Text = "CNFONT";
            this.btnFonts.UseVisualStyleBackColor = true;
            this.btnFonts.Click += new System.EventHandler(this.btnFonts_Click);
            // 
            // btnColors
            // 
            this.btnColors.Location = new System.Drawing.Point(266, 42);
            this.btnColors.Name = "btnColors";
            this.btnColors.Size = new System.Drawing.Size(100, 23);
            this.btnColors.TabIndex = 3;
            this.btnColors.Text = "TXTCOLOR";
            this.btnColors.UseVisualStyleBackColor = true;
            this.btnColors.Click += new System.EventHandler(this.btnColors_Click);
            // 
            // lblColors
            // 
            this.lblColors.AutoSize = true;
            this.lblColors.Location = new System.Drawing.Point(12, 47);
            this.lblColors.Name = "lblColors";
            this.lblColors.Size = new System.Drawing.Size(227, 13);
            this.lblColors.TabIndex = 2;
            this.lblColors.Text = "Couleurs des textes et attributs dans les blocs :";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(154, 111);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "Fermer";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // lblTxtHeight
            // 
            this.lblTxtHeight.AutoSize = true;
            this.lblTxtHeight.Location = new System.Drawing.Point(12, 75);
            this.lblTxtHeight.Name = "lblTxtHeight";
            this.lblTxtHeight.Size = new System.Drawing.Size(181, 13);
            this.lblTxtHeight.TabIndex = 12;
            this.lblTxtHeight.Text = "Hauteur des attributs dans les blocs :";
            // 
            // nbxHeight
            // 
            this.nbxHeight.DecimalPlaces = 2;
            this.nbxHeight.ErrorMsg = "Valeur incorrecte";
            this.nbxHeight.Location = new System.Drawing.Point(199, 72);
            this.nbxHeight.Name = "nbxHeight";
            this.nbxHeight.Size = new System.Drawing.Size(58, 20);
            this.nbxHeight.TabIndex = 13;
            this.nbxHeight.Text = "0.00";
            this.nbxHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nbxHeight.Value = 0d;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(266, 70);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(100, 23);
            this.btnSelect.TabIndex = 14;
            this.btnSelect.Text = "Sélection";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // CnSettingsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(382, 146);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.nbxHeight);
            this.Controls.Add(this.lblTxtHeight);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnColors);
            this.Controls.Add(this.lblColors);
            this.Controls.Add(this.btnFonts);
            this.Controls.Add(this.lblFonts);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CnSettingsDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Préférences LanlaVan Ele";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblFonts;
        private System.Windows.Forms.Button btnFonts;
        private System.Windows.Forms.Button btnColors;
        private System.Windows.Forms.Label lblColors;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblTxtHeight;
        private NumericBox nbxHeight;
        private System.Windows.Forms.Button btnSelect;
    }
}
