/*
 * Settings dialog and AutoCAD commands that read and apply the height and colour of the attributes
 * tagged CN_LIB_SUP, CN_LIB_INF and CN_TYPE. The constructor seeds the height box from the first
 * matching attribute definition in the working database. While the dialog is open, the user can
 * pick block references in the drawing, and only references carrying one of those tags are kept.
 * Closing the dialog writes the height to that picked set and then clears it. The colour command
 * recolours texts and attributes inside every block whose name starts with "CN", along with all of
 * that block's references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

// AutoCAD
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using ColorDialog = Autodesk.AutoCAD.Windows.ColorDialog;

namespace SolveTo
{
    public partial class CnSettingsDlg : Form
    {
        /// <summary>
        /// Ids picked through btnSelect, kept until SetTextHeight uses them; stays null when
        /// nothing has been picked.
        /// </summary>
        private ObjectId[] _selection;

        /// <summary>
        /// Tags are upper case because every comparison upper-cases the attribute tag first, so
        /// matching ignores case.
        /// </summary>
        private readonly string[] _tags = new string[] { "CN_LIB_SUP", "CN_LIB_INF", "CN_TYPE" };

        public CnSettingsDlg()
        {
            InitializeComponent();
            nbxHeight.Value = GetCurrentTextHeight();
        }

        [CommandMethod("CnEleSettings")]
        public void CnEleSettings()
        {
            // btnClose returns OK and is also the CancelButton, so both Fermer and Escape lead to
            // the height being applied.
            if (Application.ShowModalDialog(this) == DialogResult.OK)
            {
                SetTextHeight(nbxHeight.Value);
            }
        }

        [CommandMethod("CnEleFont")]
        public void CnEleFont()
        {
            using (CnFonts dlg = new CnFonts())
            {
                Application.ShowModalDialog(dlg);
            }
        }

        [CommandMethod("CnEleTxtColor")]
        public void CnEleTextColor()
        {
            // The ByBlock/ByLayer choices are offered because the default colour returned when no
            // attribute is found is ByBlock.
            ColorDialog cd = new ColorDialog();
            cd.IncludeByBlockByLayer = true;
            cd.Color = GetCurrentTextColor();
            if (DialogResult.OK != cd.ShowDialog())
            {
                return;
            }
            SetTextColor(cd.Color);
        }

        private void btnFonts_Click(object sender, EventArgs e)
        {
            CnEleFont();
        }

        private void btnColors_Click(object sender, EventArgs e)
        {
            CnEleTextColor();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            // Only INSERT entities whose DXF 66 flag is set, meaning they have attributes, pass
            // the filter; onSelectionAdded then narrows them by tag.
            TypedValue[] values = new TypedValue[] {
                new TypedValue((int)DxfCode.Start, "INSERT"),
                new TypedValue((int)DxfCode.HasSubentities, 1)
            };

            PromptSelectionResult psr = null;
            using (Transaction t = db.TransactionManager.StartTransaction())
            {
                try
                {
                    // The handler is attached only for this prompt, and the finally block detaches
                    // it even if GetSelection throws.
                    ed.SelectionAdded += onSelectionAdded;
                    // Hands the input from the modal dialog to the drawing for the prompt.
                    using (ed.StartUserInteraction(this))
                    {
                        psr = ed.GetSelection(new SelectionFilter(values));
                    }
                }
                finally
                {
                    ed.SelectionAdded -= onSelectionAdded;
                }

                // On cancel or an empty pick, the earlier _selection is left as it was.
                if ((psr != null) && (psr.Status == PromptStatus.OK) && (psr.Value.Count > 0))
                {
                    _selection = psr.Value.GetObjectIds();
                }
            }
        }

        /// <summary>
        /// Runs during the prompt and removes each added block reference that has none of the three
        /// tags among its attributes.
        /// </summary>
        private void onSelectionAdded(object sender, SelectionAddedEventArgs e)
        {
            List<int> toRemove = new List<int>();
            HashSet<string> tags = new HashSet<string>(_tags);

            // The index i counts positions in the sequence of block references being enumerated,
            // and that index is what gets passed to e.Remove.
            e.AddedObjects.GetObjectIds().GetObjects<BlockReference>().ForEach((br, i) =>
            {
                if (!br.AttributeCollection.GetObjects<AttributeReference>().Any(att => { return (tags.Contains(att.Tag.ToUpper())); }))
                {
                    toRemove.Add(i);
                }
            });

            toRemove.ForEach(i => { e.Remove(i); });
        }

        private double GetCurrentTextHeight()
        {
            Database db = HostApplicationServices.WorkingDatabase;

            using (Transaction t = db.TransactionManager.StartTransaction())
            {
                // Layout records and external or overlay references are skipped, so only local
                // block definitions are searched.
                var atts = db.BlockTableId.GetObject<BlockTable>()
                    .GetObjects<BlockTableRecord>()
                    .Where(btr => { return (!btr.IsLayout && !btr.IsFromExternalReference && !btr.IsFromOverlayReference); })
                    .SelectMany(btr => { return (btr.GetObjects<AttributeDefinition>().Where(att => _tags.Contains(att.Tag.ToUpper()))); });

                // The first matching definition wins; when there is none, the default is 2.5 × 5.0
                // = 12.5.
                return (atts.Count() == 0 ? 2.5 * 5.0 : atts.First().Height);
            }
        }

        private void SetTextHeight(double height)
        {
            if (_selection != null)
            {
                // Reading the references, their attributes and the tags all happen in this one
                // transaction, which is committed after the height is set.
                using (Transaction t = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    _selection.GetObjects<BlockReference>()
                        .SelectMany(br => { return(br.AttributeCollection.GetObjects<AttributeReference>()); })
                        .Where(att => _tags.Contains(att.Tag.ToUpper()))
                        .ForEach(att =>
                        {
                            att.UpgradeOpen();
                            att.Height = nbxHeight.Value;
                        });

                    t.Commit();
                }
                // Cleared so that a later OK without a new pick changes nothing.
                _selection = null;
            }
        }

        private void SynchronizeAttributesHeight(BlockTableRecord btr, double height)
        {
            // Covers direct references plus references to the anonymous blocks that represent
            // dynamic-block variants.
            btr.GetBlockReferenceIds(true, false).GetObjects<BlockReference>()
                .Concat(btr.GetAnonymousBlockIds().GetObjects<BlockTableRecord>()
                    .SelectMany(blk => { return (blk.GetBlockReferenceIds(true, false).GetObjects<BlockReference>()); }))
                .ForEach(br =>
                {
                    // Attributes on locked layers are dropped by the UpgradeOpen extension instead
                    // of throwing. Heights are multiplied by the X scale, so 2.5 on a reference
                    // scaled 4 gives 10.
                    br.AttributeCollection.GetObjects<AttributeReference>()
                        .Where(att => _tags.Contains(att.Tag.ToUpper()))
                        .UpgradeOpen()
                        .ForEach(att => { att.Height = height * br.ScaleFactors.X; });
                });
        }

        private Color GetCurrentTextColor()
        {
            Database db = HostApplicationServices.WorkingDatabase;

            using (Transaction t = db.TransactionManager.StartTransaction())
            {
                // Block names are matched on a case-insensitive "CN" prefix.
                var atts = db.BlockTableId.GetObject<BlockTable>()
                    .GetObjects<BlockTableRecord>()
                    .Where(btr => btr.Name.ToUpper().StartsWith("CN"))
                    .SelectMany(btr => { return (btr.GetObjects<AttributeDefinition>().Where(att => _tags.Contains(att.Tag.ToUpper()))); });

                return (atts.Count() == 0 ? Color.FromColorIndex(ColorMethod.ByBlock, 0) : atts.First().Color);
            }
        }

        private void SetTextColor(Color color)
        {
            Database db = HostApplicationServices.WorkingDatabase;

            using (Transaction t = db.TransactionManager.StartTransaction())
            {
                db.BlockTableId.GetObject<BlockTable>()
                    .GetObjects<BlockTableRecord>()
                    .Where(btr => btr.Name.ToUpper().StartsWith("CN"))
                    .ForEach(blk =>
                    {
                        // AttributeDefinition derives from DBText, so the type filter in
                        // GetObjects also picks up attribute definitions, not just plain texts.
                        blk.GetObjects<DBText>(OpenMode.ForWrite).ForEach(txt => { txt.Color = color; });
                        if (blk.IsDynamicBlock)
                        {
                            // Rebuilds the anonymous variants of a dynamic block so that they
                            // reflect the recoloured definition.
                            blk.UpdateAnonymousBlocks();
                        }
                        SynchronizeAttributesColor(blk, color);
                    });

                t.Commit();
            }
        }

        private void SynchronizeAttributesColor(BlockTableRecord btr, Color color)
        {
            // Covers every reference returned by GetAllReferences, dynamic variants included, and
            // opens each attribute for write.
            btr.GetAllReferences().ForEach(br => { br.AttributeCollection.GetObjects<AttributeReference>(OpenMode.ForWrite).ForEach(att => { att.Color = color; }); });
        }
    }
}
