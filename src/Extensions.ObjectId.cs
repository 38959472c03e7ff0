using Autodesk.AutoCAD.DatabaseServices;

namespace SolveTo
{
    internal static partial class Extensions
    {
        public static T GetObject<T>(this ObjectId id) where T : DBObject
        {
            // An object that is not a T throws InvalidCastException; this never returns null.
            return ((T)id.GetObject(OpenMode.ForRead));
        }
    }
}
