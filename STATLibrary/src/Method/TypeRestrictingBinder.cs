using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Method
{
    /// <summary>
    /// Restricts what a BinaryFormatter may rebuild from a file. The formatter asks the binder for
    /// every type named in the stream; a type its rule refuses throws a SerializationException,
    /// which the loaders catch as a failed load.
    /// </summary>
    public abstract class TypeRestrictingBinder : SerializationBinder
    {
        private readonly string m_FileKind;

        protected TypeRestrictingBinder(string fileKind)
        {
            m_FileKind = fileKind;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            // The type is resolved from the names exactly as they appear in the stream. With
            // FormatterAssemblyStyle.Simple the assembly name has no version. If the type
            // cannot be found, GetType returns null and IsAllowed rejects it.
            Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
            if (!IsAllowed(type))
                throw new SerializationException("Unexpected type in " + m_FileKind + ": " + typeName);
            return type;
        }

        /// <summary>
        /// The rules are applied recursively. An array is judged by its element type. A generic
        /// type is accepted only if every type argument is accepted and the generic type itself
        /// also passes Admits.
        /// </summary>
        private bool IsAllowed(Type type)
        {
            if (type == null)
                return false;
            if (type.IsArray)
                return IsAllowed(type.GetElementType());
            if (type.IsGenericType && !type.GetGenericArguments().All(IsAllowed))
                return false;
            return Admits(type);
        }

        /// <summary>The rule for one type that is neither an array nor refused by its type arguments.</summary>
        protected abstract bool Admits(Type type);
    }
}
