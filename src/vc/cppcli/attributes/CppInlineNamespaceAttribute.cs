/*
 * Declares the same assembly-level attribute in seven namespaces, g, h, k, d, f, j and e. Each may
 * appear several times on an assembly, and its constructor discards the string it receives, so the
 * attribute has no readable property and its argument survives only in the assembly's attribute
 * metadata.
 */
using System;

namespace vc.cppcli.attributes.g
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        /// <summary>
        /// The argument is not stored; reflection sees it only through CustomAttributeData.
        /// </summary>
        public CppInlineNamespaceAttribute(string value)
        {
        }
    }
}

namespace vc.cppcli.attributes.h
{
    /// <summary>
    /// Same as the g version, but a separate type because it sits in another namespace.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string value)
        {
        }
    }
}

namespace vc.cppcli.attributes.k
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string value)
        {
        }
    }
}

namespace vc.cppcli.attributes.d
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string value)
        {
        }
    }
}

namespace vc.cppcli.attributes.f
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string value)
        {
        }
    }
}

namespace vc.cppcli.attributes.j
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string value)
        {
        }
    }
}

namespace vc.cppcli.attributes.e
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string value)
        {
        }
    }
}
