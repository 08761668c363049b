using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace GalreVel
{
    /// <summary>
    /// Binds the types of a .diagram file (<see cref="LimitData"/>) and refuses every other type:
    /// GalreVel's own types, <see cref="PointF"/> and lists of GalreVel types.
    /// </summary>
    public class LimitDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)
                && type.GetGenericArguments()[0].Assembly == typeof(LimitData).Assembly)
                return type;
            if (type != null && (type.Assembly == typeof(LimitData).Assembly || type == typeof(PointF)))
                return type;
            throw new SerializationException(string.Format("Type \"{0}\" is not part of a diagram file", typeName));
        }
    }
}
