/*
 * Shows a WinForms dialog inside AutoCAD where the user picks a font for each of eight named text
 * styles in the working drawing. On construction it builds a sorted catalogue of AutoCAD shape
 * fonts and Windows TrueType fonts. It copies any of the eight styles the drawing lacks from a
 * template drawing found through the host's file search. It then fills every combo box with the
 * catalogue and preselects each style's current font. The catalogue, held in _fonts, is shared
 * with the OK handler, which writes the chosen font paths back into the styles and regenerates the
 * drawing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Microsoft.Win32;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace SolveTo
{
    //////////////////
    /// SETTINGS   ///
    //////////////////

    #region CnEleSettings

    public class CnFonts : Form
    {
        /// <summary>
        /// Maps each display name to a full font file path. The keys are exactly what the combo
        /// boxes list, so the OK handler can look up any selected item here directly.
        /// </summary>
        SortedList<string, string> _fonts;

        public CnFonts()
        {
            // Must run before the loop below, which walks this.Controls to find the combo boxes.
            InitializeComponent();

            _fonts = GetFonts();

            Database db = HostApplicationServices.WorkingDatabase;

            // Starts as the full set of styles this dialog manages and is narrowed to those the
            // drawing lacks.
            List<string> cnStyles = new List<string>(8);
            cnStyles.Add("Cn_BLOCS_ELE");
            cnStyles.Add("Cn_BLOCS_CVS");
            cnStyles.Add("Cn_BLOCS_ARCHI");
            cnStyles.Add("Cn_Annotation");
            cnStyles.Add("Cn_Cotation");
            cnStyles.Add("Cn_Tableau");
            cnStyles.Add("Cn_Légende");
            cnStyles.Add("Cn_Etiquettes");

            // Check which Cn fonts are missing
            using (Transaction Tx = db.TransactionManager.StartTransaction())
            {
                // The same table is queried again after ImportCnStyles, so a style that the import
                // could not supply gets the default selection below.
                TextStyleTable tt = (TextStyleTable)Tx.GetObject(db.TextStyleTableId, OpenMode.ForRead);

                // The index only advances when nothing is removed, because RemoveAt shifts the
                // next name into slot i. For example, if the first two styles are present, i stays
                // 0 for two passes.
                for (int i = 0; i < cnStyles.Count; )
                {
                    if (tt.Has(cnStyles[i]))
                        cnStyles.RemoveAt(i);
                    else
                        ++i;
                }

                // Importing missing Cn fonts
                if (cnStyles.Count > 0)
                    ImportCnStyles(db, cnStyles);

                // Ordering fonts
                foreach (Control c in this.Controls)
                    if (c is ComboBox)
                    {
                        ComboBox cbx = (ComboBox)c;
                        // Every combo box gets the whole catalogue in key order, since SortedList
                        // keeps its keys sorted.
                        cbx.Items.AddRange(_fonts.Keys.ToArray());

                        // This box is handled apart only for its default. A missing or unlisted
                        // font selects ISOCPEUR here, whereas every other box falls back to Arial
                        // Narrow.
                        if (cbx.Name == "cbxCn_BLOCS_ELE")
                            if (tt.Has("Cn_BLOCS_ELE"))
                            {
                                var style = (TextStyleTableRecord)Tx.GetObject(tt["Cn_BLOCS_ELE"], OpenMode.ForRead);
                                // Shape-font styles are matched by file name, in the form of the
                                // keys of GetFonts, and TrueType styles by typeface. A style whose
                                // font is not in the list falls back to ISOCPEUR.
                                string item = style.FileName.EndsWith(".shx") ? Path.GetFileNameWithoutExtension(style.FileName).ToTitle() + ".shx" : style.Font.TypeFace;

                                if (cbx.Items.Contains(item))
                                    cbx.SelectedItem = item;
                                else
                                    cbx.SelectedItem = "ISOCPEUR";
                            }
                            else
                                cbx.SelectedItem = "ISOCPEUR";
                        else
                        {
                            // Drops the three-character cbx prefix, so cbxCn_Tableau maps to the
                            // style Cn_Tableau.
                            string name = cbx.Name.Substring(3);

                            if (tt.Has(name))
                            {
                                var style = (TextStyleTableRecord)Tx.GetObject(tt[name], OpenMode.ForRead);
                                string item = style.FileName.EndsWith(".shx") ? Path.GetFileNameWithoutExtension(style.FileName).ToTitle() + ".shx" : style.Font.TypeFace;

                                if (cbx.Items.Contains(item))
                                    cbx.SelectedItem = item;
                                else
                                    cbx.SelectedItem = "Arial Narrow";
                            }
                            else
                                cbx.SelectedItem = "Arial Narrow";
                        }
                    }
                // Nothing here was opened for write; committing only closes the transaction.
                Tx.Commit();
            }
        }

        /// <summary>
        /// Copies the named styles from Styles_Texte_LanlaVan.dwg into the given drawing's text
        /// style table. Names the template does not contain are left out of the copy without
        /// notice.
        /// </summary>
        private void ImportCnStyles(Database db, List<string> cnStyles)
        {
            // Import dwg Fonts from Styles_Texte_LanlaVan.dwg

            using (Database dbStyles = new Database())
            {
                // Collects the ids, in the template database, of the requested styles that the
                // template holds.
                ObjectIdCollection nestedIds = new ObjectIdCollection();

                try
                {
                    string filePath = HostApplicationServices.Current.FindFile(@"Styles_Texte_LanlaVan.dwg", db, FindFileHint.Default);
                    dbStyles.ReadDwgFile(filePath, FileShare.Read, false, string.Empty);

                    // « Buggy write out code. We need to make sure that the matching text styles don't already exist in the current drawing. »

                    using (Transaction Tx = dbStyles.TransactionManager.StartTransaction())
                    {
                        TextStyleTable tt = (TextStyleTable)Tx.GetObject(dbStyles.TextStyleTableId, OpenMode.ForRead);

                        foreach (string style in cnStyles)
                        {
                            if (tt.Has(style))
                                nestedIds.Add(tt[style]);
                        }
                    }

                    var stdMap = new IdMapping();
                    // Clones the collected records into the destination text style table.
                    // DuplicateRecordCloning.Ignore keeps any record of the same name already
                    // there rather than overwriting it.
                    dbStyles.WblockCloneObjects(nestedIds, db.TextStyleTableId, stdMap, DuplicateRecordCloning.Ignore, false);
                }
                catch
                {
                    // Any exception raised in the try block ends here with this same message,
                    // whether it comes from the search, the read or the clone, and nothing is
                    // imported.
                    Application.ShowAlertDialog("Le fichier 'Styles_Texte_LanlaVan.dwg' est introuvable.");
                }
            }
        }

        /// <summary>
        /// Builds the font catalogue from two sources. The first is every .shx file in the Fonts
        /// folder beside acad.exe, keyed by its ToTitle name plus .shx. The second is every
        /// TrueType entry registered with Windows, keyed by its ToTitle name without the suffix.
        /// </summary>
        private SortedList<string, string> GetFonts()
        {
            SortedList<string, string> fonts = new SortedList<string, string>();

            // Get AutoCAD dir
            string path = HostApplicationServices.Current.FindFile(@"acad.exe", HostApplicationServices.WorkingDatabase, FindFileHint.Default);
            // Takes the Fonts folder to be the one next to the folder holding acad.exe.
            string fontDir = string.Format(@"{0}\Fonts", Path.GetDirectoryName(path));

            foreach (string filePath in Directory.GetFiles(fontDir, "*.shx"))
                fonts.Add(Path.GetFileNameWithoutExtension(filePath).ToTitle() + ".shx", filePath);


            // Get Windows Fonts folder
            RegistryKey rk;

            rk = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders");
            // Holds the Windows fonts directory. Each registry value read below is joined to this
            // directory to form the stored path.
            fontDir = (string)rk.GetValue("Fonts");
            rk.Close();

            rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts");

            foreach (string description in rk.GetValueNames())
            {
                if (description.EndsWith(" (TrueType)")) // filter Bitmap  and Type 1 fonts
                {
                    // 11 is the length of " (TrueType)", so "Arial Narrow (TrueType)" yields
                    // "Arial Narrow" before ToTitle.
                    string title = description.Substring(0, description.Length - 11).ToTitle();

                    if (!fonts.ContainsKey(title + ".shx")) // filter ttf fonts with the same names (for us) than shx fonts
                        fonts.Add(title, string.Format(@"{0}\{1}", fontDir, rk.GetValue(description)));
                }
            }
            rk.Close();

            return fonts;
        }

        /// <summary>
        /// Writes each chosen font path into its style. Styles still absent from the drawing, and
        /// those with no font chosen, are skipped.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Database db = HostApplicationServices.WorkingDatabase;

            using (Transaction Tx = db.TransactionManager.StartTransaction())
            {
                TextStyleTable tt = (TextStyleTable)Tx.GetObject(db.TextStyleTableId, OpenMode.ForRead);

                // Each block handles one style. Adding a style needs a combo box named cbx plus
                // the style name, an entry in the constructor's list, and another block here.
                if (tt.Has("Cn_BLOCS_ELE") && (cbxCn_BLOCS_ELE.SelectedItem != null))
                {
                    TextStyleTableRecord style = (TextStyleTableRecord)Tx.GetObject(tt["Cn_BLOCS_ELE"], OpenMode.ForWrite);
                    // Every selectable item is a key of _fonts, so the lookup finds a path.
                    // FileName receives that full path for shape and TrueType fonts alike.
                    style.FileName = _fonts[(string)cbxCn_BLOCS_ELE.SelectedItem];
                }

                if (tt.Has("Cn_BLOCS_CVS") && (cbxCn_BLOCS_CVS.SelectedItem != null))
                {
                    TextStyleTableRecord style = (TextStyleTableRecord)Tx.GetObject(tt["Cn_BLOCS_CVS"], OpenMode.ForWrite);
                    style.FileName = _fonts[(string)cbxCn_BLOCS_CVS.SelectedItem];
                }

                if (tt.Has("Cn_BLOCS_ARCHI") && (cbxCn_BLOCS_ARCHI.SelectedItem != null))
                {
                    TextStyleTableRecord style = (TextStyleTableRecord)Tx.GetObject(tt["Cn_BLOCS_ARCHI"], OpenMode.ForWrite);
                    style.FileName = _fonts[(string)cbxCn_BLOCS_ARCHI.SelectedItem];
                }

                if (tt.Has("Cn_Annotation") && (cbxCn_Annotation.SelectedItem != null))
                {
                    TextStyleTableRecord style = (TextStyleTableRecord)Tx.GetObject(tt["Cn_Annotation"], OpenMode.ForWrite);
                    style.FileName = _fonts[(string)cbxCn_Annotation.SelectedItem];
                }

                if (tt.Has("Cn_Cotation") && (cbxCn_Cotation.SelectedItem != null))
                {
                    TextStyleTableRecord style = (TextStyleTableRecord)Tx.GetObject(tt["Cn_Cotation"], OpenMode.ForWrite);
                    style.FileName = _fonts[(string)cbxCn_Cotation.SelectedItem];
                }

                if (tt.Has("Cn_Tableau") && (cbxCn_Tableau.SelectedItem != null))
                {
                    TextStyleTableRecord style = (TextStyleTableRecord)Tx.GetObject(tt["Cn_Tableau"], OpenMode.ForWrite);
                    style.FileName = _fonts[(string)cbxCn_Tableau.SelectedItem];
                }

                if (tt.Has("Cn_Légende") && (cbxCn_Légende.SelectedItem != null))
                {
                    TextStyleTableRecord style = (TextStyleTableRecord)Tx.GetObject(tt["Cn_Légende"], OpenMode.ForWrite);
                    style.FileName = _fonts[(string)cbxCn_Légende.SelectedItem];
                }

                if (tt.Has("Cn_Etiquettes") && (cbxCn_Etiquettes.SelectedItem != null))
                {
                    TextStyleTableRecord style = (TextStyleTableRecord)Tx.GetObject(tt["Cn_Etiquettes"], OpenMode.ForWrite);
                    style.FileName = _fonts[(string)cbxCn_Etiquettes.SelectedItem];
                }

                Tx.Commit();
            }

            // Runs after the commit so that existing text redraws with the new fonts. The button's
            // DialogResult of OK closes the form once this handler returns.
            Application.DocumentManager.MdiActiveDocument.Editor.Regen();
        }

        #region   Designer generated code


        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }


        /// <summary>
        /// Lays out eight label and combo pairs above the OK and Annuler buttons. The combo boxes
        /// are DropDownList, so only catalogue entries can be chosen. AcceptButton and CancelButton
        /// bind Enter and Escape to the two buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblBlkEle = new System.Windows.Forms.Label();
            this.cbxCn_BLOCS_ELE = new System.Windows.Forms.ComboBox();
            this.cbxCn_BLOCS_CVS = new System.Windows.Forms.ComboBox();
            this.lblBlkCvs = new System.Windows.Forms.Label();
            this.cbxCn_BLOCS_ARCHI = new System.Windows.Forms.ComboBox();
            this.lblBlkArchi = new System.Windows.Forms.Label();
            this.cbxCn_Annotation = new System.Windows.Forms.ComboBox();
            this.lblAnnot = new System.Windows.Forms.Label();
            this.cbxCn_Cotation = new System.Windows.Forms.ComboBox();
            this.lblDim = new System.Windows.Forms.Label();
            this.cbxCn_Tableau = new System.Windows.Forms.ComboBox();
            this.lblTable = new System.Windows.Forms.Label();
            this.cbxCn_Légende = new System.Windows.Forms.ComboBox();
            this.lblLeg = new System.Windows.Forms.Label();
            this.cbxCn_Etiquettes = new System.Windows.Forms.ComboBox();
            this.lblStamp = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(87, 260);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(193, 260);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblBlkEle
            // 
            this.lblBlkEle.AutoSize = true;
            this.lblBlkEle.Location = new System.Drawing.Point(12, 16);
            this.lblBlkEle.Name = "lblBlkEle";
            this.lblBlkEle.Size = new System.Drawing.Size(56, 13);
            this.lblBlkEle.TabIndex = 2;
            this.lblBlkEle.Text = "Blocs ELE";
            // 
            // cbxCn_BLOCS_ELE
            // 
            this.cbxCn_BLOCS_ELE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCn_BLOCS_ELE.FormattingEnabled = true;
            this.cbxCn_BLOCS_ELE.Location = new System.Drawing.Point(119, 13);
            this.cbxCn_BLOCS_ELE.Name = "cbxCn_BLOCS_ELE";
            this.cbxCn_BLOCS_ELE.Size = new System.Drawing.Size(207, 21);
            this.cbxCn_BLOCS_ELE.TabIndex = 3;
            // 
            // cbxCn_BLOCS_CVS
            // 
            this.cbxCn_BLOCS_CVS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCn_BLOCS_CVS.FormattingEnabled = true;
            this.cbxCn_BLOCS_CVS.Location = new System.Drawing.Point(119, 40);
            this.cbxCn_BLOCS_CVS.Name = "cbxCn_BLOCS_CVS";
            this.cbxCn_BLOCS_CVS.Size = new System.Drawing.Size(207, 21);
            this.cbxCn_BLOCS_CVS.TabIndex = 5;
            // 
            // lblBlkCvs
            // 
            this.lblBlkCvs.AutoSize = true;
            this.lblBlkCvs.Location = new System.Drawing.Point(12, 43);
            this.lblBlkCvs.Name = "lblBlkCvs";
            this.lblBlkCvs.Size = new System.Drawing.Size(57, 13);
            this.lblBlkCvs.TabIndex = 4;
            this.lblBlkCvs.Text = "Blocs CVS";
            // 
            // cbxCn_BLOCS_ARCHI
            // 
            this.cbxCn_BLOCS_ARCHI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCn_BLOCS_ARCHI.FormattingEnabled = true;
            this.cbxCn_BLOCS_ARCHI.Location = new System.Drawing.Point(119, 67);
            this.cbxCn_BLOCS_ARCHI.Name = "cbxCn_BLOCS_ARCHI";
            this.cbxCn_BLOCS_ARCHI.Size = new System.Drawing.Size(207, 21);
            this.cbxCn_BLOCS_ARCHI.TabIndex = 7;
            // 
            // lblBlkArchi
            // 
            this.lblBlkArchi.AutoSize = true;
            this.lblBlkArchi.Location = new System.Drawing.Point(12, 70);
            this.lblBlkArchi.Name = "lblBlkArchi";
            this.lblBlkArchi.Size = new System.Drawing.Size(69, 13);
            this.lblBlkArchi.TabIndex = 6;
            this.lblBlkArchi.Text = "Blocs ARCHI";
            // 
            // cbxCn_Annotation
            // 
            this.cbxCn_Annotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCn_Annotation.FormattingEnabled = true;
            this.cbxCn_Annotation.Location = new System.Drawing.Point(119, 108);
            this.cbxCn_Annotation.Name = "cbxCn_Annotation";
            this.cbxCn_Annotation.Size = new System.Drawing.Size(207, 21);
            this.cbxCn_Annotation.TabIndex = 9;
            // 
            // lblAnnot
            // 
            this.lblAnnot.AutoSize = true;
            this.lblAnnot.Location = new System.Drawing.Point(12, 111);
            this.lblAnnot.Name = "lblAnnot";
            this.lblAnnot.Size = new System.Drawing.Size(58, 13);
            this.lblAnnot.TabIndex = 8;
            this.lblAnnot.Text = "Annotation";
            // 
            // cbxCn_Cotation
            // 
            this.cbxCn_Cotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCn_Cotation.FormattingEnabled = true;
            this.cbxCn_Cotation.Location = new System.Drawing.Point(119, 135);
            this.cbxCn_Cotation.Name = "cbxCn_Cotation";
            this.cbxCn_Cotation.Size = new System.Drawing.Size(207, 21);
            this.cbxCn_Cotation.TabIndex = 11;
            // 
            // lblDim
            // 
            this.lblDim.AutoSize = true;
            this.lblDim.Location = new System.Drawing.Point(12, 138);
            this.lblDim.Name = "lblDim";
            this.lblDim.Size = new System.Drawing.Size(46, 13);
            this.lblDim.TabIndex = 10;
            this.lblDim.Text = "Cotation";
            // 
            // cbxCn_Tableau
            // 
            this.cbxCn_Tableau.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCn_Tableau.FormattingEnabled = true;
            this.cbxCn_Tableau.Location = new System.Drawing.Point(119, 162);
            this.cbxCn_Tableau.Name = "cbxCn_Tableau";
            this.cbxCn_Tableau.Size = new System.Drawing.Size(207, 21);
            this.cbxCn_Tableau.TabIndex = 13;
            // 
            // lblTable
            // 
            this.lblTable.AutoSize = true;
            this.lblTable.Location = new System.Drawing.Point(12, 165);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new System.Drawing.Size(46, 13);
            this.lblTable.TabIndex = 12;
            this.lblTable.Text = "Tableau";
            // 
            // cbxCn_Légende
            // 
            this.cbxCn_Légende.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCn_Légende.FormattingEnabled = true;
            this.cbxCn_Légende.Location = new System.Drawing.Point(119, 189);
            this.cbxCn_Légende.Name = "cbxCn_Légende";
            this.cbxCn_Légende.Size = new System.Drawing.Size(207, 21);
            this.cbxCn_Légende.TabIndex = 15;
            // 
            // lblLeg
            // 
            this.lblLeg.AutoSize = true;
            this.lblLeg.Location = new System.Drawing.Point(12, 192);
            this.lblLeg.Name = "lblLeg";
            this.lblLeg.Size = new System.Drawing.Size(49, 13);
            this.lblLeg.TabIndex = 14;
            this.lblLeg.Text = "Légende";
            // 
            // cbxCn_Etiquettes
            // 
            this.cbxCn_Etiquettes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCn_Etiquettes.FormattingEnabled = true;
            this.cbxCn_Etiquettes.Location = new System.Drawing.Point(119, 216);
            this.cbxCn_Etiquettes.Name = "cbxCn_Etiquettes";
            this.cbxCn_Etiquettes.Size = new System.Drawing.Size(207, 21);
            this.cbxCn_Etiquettes.TabIndex = 17;
            // 
            // lblStamp
            // 
            this.lblStamp.AutoSize = true;
            this.lblStamp.Location = new System.Drawing.Point(12, 219);
            this.lblStamp.Name = "lblStamp";
            this.lblStamp.Size = new System.Drawing.Size(54, 13);
            this.lblStamp.TabIndex = 16;
            this.lblStamp.Text = "Etiquettes";
            // 
            // CnFonts
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 295);
            this.Controls.Add(this.cbxCn_Etiquettes);
            this.Controls.Add(this.lblStamp);
            this.Controls.Add(this.cbxCn_Légende);
            this.Controls.Add(this.lblLeg);
            this.Controls.Add(this.cbxCn_Tableau);
            this.Controls.Add(this.lblTable);
            this.Controls.Add(this.cbxCn_Cotation);
            this.Controls.Add(this.lblDim);
            this.Controls.Add(this.cbxCn_Annotation);
            this.Controls.Add(this.lblAnnot);
            this.Controls.Add(this.cbxCn_BLOCS_ARCHI);
            this.Controls.Add(this.lblBlkArchi);
            this.Controls.Add(this.cbxCn_BLOCS_CVS);
            this.Controls.Add(this.lblBlkCvs);
            this.Controls.Add(this.cbxCn_BLOCS_ELE);
            this.Controls.Add(this.lblBlkEle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CnFonts";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Styles LanlaVan     Choix des polices de caractère";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblBlkEle;
        /// <summary>
        /// Combo names must be cbx followed by the exact style name, since the constructor derives
        /// the style from the control name.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxCn_BLOCS_ELE;
        private System.Windows.Forms.ComboBox cbxCn_BLOCS_CVS;
        private System.Windows.Forms.Label lblBlkCvs;
        private System.Windows.Forms.ComboBox cbxCn_BLOCS_ARCHI;
        private System.Windows.Forms.Label lblBlkArchi;
        private System.Windows.Forms.ComboBox cbxCn_Annotation;
        private System.Windows.Forms.Label lblAnnot;
        private System.Windows.Forms.ComboBox cbxCn_Cotation;
        private System.Windows.Forms.Label lblDim;
        private System.Windows.Forms.ComboBox cbxCn_Tableau;
        private System.Windows.Forms.Label lblTable;
        private System.Windows.Forms.ComboBox cbxCn_Légende;
        private System.Windows.Forms.Label lblLeg;
        private System.Windows.Forms.ComboBox cbxCn_Etiquettes;
        private System.Windows.Forms.Label lblStamp;

        #endregion

    }
    #endregion


}
