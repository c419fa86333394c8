// Stand-in for Odin Inspector's ShowIf attribute: inspector only, inert here.
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class ShowIfAttribute : Attribute
    {
        public ShowIfAttribute(string condition, object optionalValue = null)
        {
        }
    }
}
