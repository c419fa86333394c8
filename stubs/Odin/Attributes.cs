// Stand-in for Odin Inspector's attributes: inspector layout only, inert here.
using System;

namespace Sirenix.OdinInspector
{
    /// <summary>
    /// Odin's TitleAlignments, InfoMessageType and ButtonSizes have more members, and Odin's
    /// InfoMessageType.Warning is not 0. Each enum here has one member, so Warning is 0.
    /// </summary>
    public enum TitleAlignments
    {
        Left
    }

    public enum InfoMessageType
    {
        Warning
    }

    public enum ButtonSizes
    {
        Small
    }

    /// <summary>
    /// Every attribute constructor in this stub drops its arguments. Odin's attributes keep them in
    /// public fields for the inspector to read.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ButtonAttribute : Attribute
    {
        public ButtonAttribute(ButtonSizes size)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ShowIfAttribute : Attribute
    {
        public ShowIfAttribute(string condition, object optionalValue = null)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TitleGroupAttribute : Attribute
    {
        public TitleGroupAttribute(string groupName, string subtitle = null, TitleAlignments alignment = TitleAlignments.Left, bool horizontalLine = true)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TitleAttribute : Attribute
    {
        public TitleAttribute(string title, string subtitle = null, TitleAlignments titleAlignment = TitleAlignments.Left, bool horizontalLine = true, bool bold = true)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class InfoBoxAttribute : Attribute
    {
        public InfoBoxAttribute(string message, InfoMessageType infoMessageType = InfoMessageType.Warning, string visibleIfMemberName = null)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ToggleGroupAttribute : Attribute
    {
        public ToggleGroupAttribute(string toggleMemberName, float order = 0f, string groupTitle = null)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class BoxGroupAttribute : Attribute
    {
        public BoxGroupAttribute(string group, bool showLabel = true, bool centerLabel = false, float order = 0f)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class LabelTextAttribute : Attribute
    {
        public LabelTextAttribute(string text)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class OnValueChangedAttribute : Attribute
    {
        public OnValueChangedAttribute(string methodName, bool includeChildren = false)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ShowInInspectorAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class DisplayAsStringAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class HideLabelAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class EnumToggleButtonsAttribute : Attribute
    {
    }
}
