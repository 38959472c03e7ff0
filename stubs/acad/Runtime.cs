// Stand-in for the CAD host's runtime, color and geometry API (Autodesk.AutoCAD.Runtime, .Colors,
// .Geometry): only the members that SolveTo calls. Not the host itself; see README.md.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName)
        {
            GlobalName = globalName;
        }

        public string GlobalName { get; private set; }
    }

    public class RXObject
    {
        private static readonly Dictionary<Type, RXClass> _classes = new Dictionary<Type, RXClass>();

        /// <summary>
        /// One RXClass per type, so that classes compare with ==.
        /// </summary>
        public static RXClass GetClass(Type type)
        {
            RXClass rxc;
            if (!_classes.TryGetValue(type, out rxc))
            {
                rxc = new RXClass(type);
                _classes.Add(type, rxc);
            }
            return (rxc);
        }
    }

    public class RXClass
    {
        private readonly Type _type;

        internal RXClass(Type type)
        {
            _type = type;
        }

        public bool IsDerivedFrom(RXClass other)
        {
            return (_type.IsSubclassOf(other._type));
        }
    }

    public enum ErrorStatus
    {
        FileNotFound,
        OnLockedLayer
    }

    public class Exception : System.Exception
    {
        public Exception(ErrorStatus status) : base(status.ToString())
        {
            ErrorStatus = status;
        }

        public ErrorStatus ErrorStatus { get; private set; }
    }
}

namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod
    {
        ByBlock,
        ByLayer,
        ByAci
    }

    public class Color
    {
        private ColorMethod _method;
        private short _index;

        /// <summary>
        /// ByBlock has index 0, ByLayer 256, the others 1-255.
        /// </summary>
        public static Color FromColorIndex(ColorMethod method, short index)
        {
            return (new Color { _method = method, _index = index });
        }

        /// <summary>
        /// ByBlock, ByLayer or the index: what the color dialog lists and, in lower case, what the
        /// drawing format writes.
        /// </summary>
        public override string ToString()
        {
            return (_method == ColorMethod.ByAci ? _index.ToString() : _method.ToString());
        }

        internal static Color Parse(string text)
        {
            switch (text.ToLowerInvariant())
            {
                case "byblock":
                    return (FromColorIndex(ColorMethod.ByBlock, 0));
                case "bylayer":
                    return (FromColorIndex(ColorMethod.ByLayer, 256));
                default:
                    return (FromColorIndex(ColorMethod.ByAci, short.Parse(text)));
            }
        }
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    public struct Scale3d
    {
        public Scale3d(double factor) : this()
        {
            X = factor;
        }

        public double X { get; private set; }
    }
}
