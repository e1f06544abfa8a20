// Part of the stand-in for Microsoft Excel (a host program, not available here).
// Declared in the interfaces' own namespace, this attribute is the one [TypeIdentifier] binds to
// in Excel.cs when compiled here, so the interfaces are ordinary types to the stub's compiler.
using System;

namespace Microsoft.Office.Interop.Excel
{
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Struct | AttributeTargets.Delegate)]
    internal sealed class TypeIdentifierAttribute : Attribute
    {
        public TypeIdentifierAttribute()
        {
        }

        public TypeIdentifierAttribute(string scope, string identifier)
        {
        }
    }
}
