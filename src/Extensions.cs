/*
 * LINQ-style helpers for working with AutoCAD objects. GetObjects turns a collection of ObjectIds
 * into typed objects, opening them lazily inside the caller's transaction. The helpers include
 * index-aware ForEach, finding a block's references and dynamic-block name, and upgrading objects
 * to write while skipping those on locked layers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Threading;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

namespace SolveTo
{
    internal static partial class Extensions
    {
        public static IEnumerable<T> GetObjects<T>(this System.Collections.IEnumerable ids) where T : DBObject
        {
            return (ids.GetObjects<T>(OpenMode.ForRead));
        }

        /// <summary>
        /// Keeps only ids whose class is T or derives from T. Objects are opened as the result is
        /// enumerated, so enumeration must happen while a transaction is active.
        /// </summary>
        public static IEnumerable<T> GetObjects<T>(this System.Collections.IEnumerable ids, OpenMode mode) where T : DBObject
        {
            RXClass rxc = RXObject.GetClass(typeof(T));
            return (ids.Cast<ObjectId>()
                .Where(id => (id.ObjectClass == rxc || id.ObjectClass.IsDerivedFrom(rxc)))
                .Select(id => ((T)id.GetObject(mode))));
        }

        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
        {
            foreach(T e in collection)
            {
                action(e);
            }
        }

        /// <summary>
        /// The index starts at 0 and increases by one for each element visited.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> collection, Action<T, int> action)
        {
            int i = 0;
            foreach (T e in collection)
            {
                action(e, i++);
            }
        }

        public static string GetEffectiveName(this BlockReference br)
        {
            // Dynamic references point at an anonymous record, so the name is read from the
            // dynamic definition instead; this requires an open transaction.
            return (br.IsDynamicBlock ? br.DynamicBlockTableRecord.GetObject<BlockTableRecord>().Name : br.Name);
        }

        public static IEnumerable<BlockReference> GetAllReferences(this BlockTableRecord btr)
        {
            return (
                btr.GetBlockReferenceIds(true, false).GetObjects<BlockReference>()
                .Concat(btr.GetAnonymousBlockIds().GetObjects<BlockTableRecord>()
                .SelectMany(blk => 
                    (blk.GetBlockReferenceIds(true, false).GetObjects<BlockReference>()))));
        }

        /// <summary>
        /// Lazy iterator: an object on a locked layer is silently left out, and any other error is
        /// rethrown.
        /// </summary>
        public static IEnumerable<T> UpgradeOpen<T>(this IEnumerable<T> source) where T : DBObject
        {
            foreach (var item in source)
            {
                try
                {
                    item.UpgradeOpen();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    if (ex.ErrorStatus != ErrorStatus.OnLockedLayer)
                    {
                        throw;
                    }
                    continue;
                }
                yield return item;
            }
        }

        public static string ToTitle(this string s)
        {
            // Casing follows the current thread's culture.
            return (Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(s));
        }
    }
}
