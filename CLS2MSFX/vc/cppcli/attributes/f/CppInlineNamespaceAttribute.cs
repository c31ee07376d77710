/*
 * Same repeatable assembly attribute in another namespace; the constructor keeps no state, so
 * reflection exposes no property.
 */
using System;

namespace vc.cppcli.attributes.f {
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute {
        public CppInlineNamespaceAttribute(string A_0) {}
    }
}
