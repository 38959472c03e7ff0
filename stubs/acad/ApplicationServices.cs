// Stand-in for the CAD host's application, document and editor API
// (Autodesk.AutoCAD.ApplicationServices, .EditorInput): only the members that SolveTo calls, and
// DocumentCollection.Open for the start. The editor is the console. Not the host itself; see README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        private static readonly DocumentCollection _documentManager = new DocumentCollection();

        public static DocumentCollection DocumentManager
        {
            get { return (_documentManager); }
        }

        public static DialogResult ShowModalDialog(Form formToShow)
        {
            return (formToShow.ShowDialog());
        }

        public static void ShowAlertDialog(string message)
        {
            MessageBox.Show(message);
        }
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; private set; }

        /// <summary>
        /// Opens the drawing as the active document and the working database.
        /// </summary>
        public Document Open(string fileName)
        {
            Database db = new Database();
            db.ReadDwgFile(fileName, FileShare.Read, false, string.Empty);
            HostApplicationServices.WorkingDatabase = db;
            MdiActiveDocument = new Document(db);
            return (MdiActiveDocument);
        }
    }

    public class Document
    {
        internal Document(Database database)
        {
            Database = database;
            Editor = new Editor(database);
        }

        public Database Database { get; private set; }

        public Editor Editor { get; private set; }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager
        {
            get { return (ApplicationServices.Application.DocumentManager); }
        }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        OK,
        Cancel,
        Error
    }

    public class SelectionFilter
    {
        private readonly TypedValue[] _values;

        public SelectionFilter(TypedValue[] value)
        {
            _values = value;
        }

        /// <summary>
        /// Knows the entity type (Start) and whether an insert has attributes (HasSubentities).
        /// </summary>
        internal bool Matches(Entity entity)
        {
            BlockReference br = entity as BlockReference;
            return (_values.All(v =>
                ((v.TypeCode == (int)DxfCode.Start) && (entity.DxfName == (string)v.Value)) ||
                ((v.TypeCode == (int)DxfCode.HasSubentities) && (((br != null) && (br.AttributeCollection.Count > 0) ? 1 : 0) == (int)v.Value))));
        }
    }

    public class SelectionSet
    {
        private readonly ObjectId[] _ids;

        internal SelectionSet(ObjectId[] ids)
        {
            _ids = ids;
        }

        public int Count
        {
            get { return (_ids.Length); }
        }

        public ObjectId[] GetObjectIds()
        {
            return ((ObjectId[])_ids.Clone());
        }
    }

    public class SelectionAddedEventArgs : EventArgs
    {
        private readonly HashSet<int> _removed = new HashSet<int>();

        internal SelectionAddedEventArgs(SelectionSet added)
        {
            AddedObjects = added;
        }

        public SelectionSet AddedObjects { get; private set; }

        internal SelectionSet Kept
        {
            get { return (new SelectionSet(AddedObjects.GetObjectIds().Where((id, i) => !_removed.Contains(i)).ToArray())); }
        }

        /// <summary>
        /// Drops item index of AddedObjects; the indexes of the others don't shift.
        /// </summary>
        public void Remove(int index)
        {
            _removed.Add(index);
        }
    }

    public class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value)
        {
            Status = status;
            Value = value;
        }

        public PromptStatus Status { get; private set; }

        public SelectionSet Value { get; private set; }
    }

    /// <summary>
    /// Input handed from a modal dialog to the drawing, until End or Dispose.
    /// </summary>
    public class EditorUserInteraction : IDisposable
    {
        private readonly Editor _editor;

        internal EditorUserInteraction(Editor editor)
        {
            _editor = editor;
        }

        public void End()
        {
            _editor.Interaction = null;
        }

        public void Dispose()
        {
            End();
        }
    }

    public class Editor
    {
        private readonly Database _database;

        internal EditorUserInteraction Interaction { get; set; }

        internal Editor(Database database)
        {
            _database = database;
        }

        public event EventHandler<SelectionAddedEventArgs> SelectionAdded;

        /// <summary>
        /// Lets the prompts reach the drawing while modalForm is shown. The stand-in leaves the
        /// dialog on screen.
        /// </summary>
        public EditorUserInteraction StartUserInteraction(Control modalForm)
        {
            Interaction = new EditorUserInteraction(this);
            return (Interaction);
        }

        /// <summary>
        /// Reads handles separated by spaces and keeps the model-space entities with those handles
        /// that pass the filter, then those that SelectionAdded doesn't remove. End of input
        /// cancels; an empty result is an error. While a modal dialog holds the input and no user
        /// interaction is started, nothing can be picked: the prompt fails at once.
        /// </summary>
        public PromptSelectionResult GetSelection(SelectionFilter filter)
        {
            Console.Write("Select objects: ");
            if ((Interaction == null) && System.Windows.Forms.Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible))
            {
                return (new PromptSelectionResult(PromptStatus.Error, null));
            }
            string line = Console.ReadLine();
            if (line == null)
            {
                return (new PromptSelectionResult(PromptStatus.Cancel, null));
            }
            string[] handles = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            BlockTableRecord space = (BlockTableRecord)_database.BlockTable["*Model_Space"].GetObject(OpenMode.ForRead);
            SelectionAddedEventArgs e = new SelectionAddedEventArgs(new SelectionSet(space.Cast<ObjectId>()
                .Where(id =>
                {
                    Entity entity = (Entity)id.GetObject(OpenMode.ForRead);
                    return (handles.Contains(entity.Handle, StringComparer.OrdinalIgnoreCase) && filter.Matches(entity));
                }).ToArray()));
            if ((e.AddedObjects.Count > 0) && (SelectionAdded != null))
            {
                SelectionAdded(this, e);
            }
            SelectionSet kept = e.Kept;
            return (new PromptSelectionResult(kept.Count > 0 ? PromptStatus.OK : PromptStatus.Error, kept));
        }

        public void Regen()
        {
            Console.WriteLine("Regenerating model.");
        }
    }
}
