// Stand-in for Sirenix Odin Inspector's attributes (editor-only drawing hints; they carry their arguments, nothing more).
using System;

namespace Sirenix.OdinInspector
{
    public enum ObjectFieldAlignment { Left, Center, Right }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public abstract class PropertyGroupAttribute : Attribute
    {
        public string GroupID;
        public float Order;
        protected PropertyGroupAttribute(string groupId, float order) { GroupID = groupId; Order = order; }
    }

    public class BoxGroupAttribute : PropertyGroupAttribute
    {
        public bool ShowLabel;
        public bool CenterLabel;
        public BoxGroupAttribute(string group, bool showLabel = true, bool centerLabel = false, float order = 0) : base(group, order)
        { ShowLabel = showLabel; CenterLabel = centerLabel; }
    }

    public class VerticalGroupAttribute : PropertyGroupAttribute
    {
        public VerticalGroupAttribute(string groupId, float order = 0) : base(groupId, order) { }
    }

    public class HorizontalGroupAttribute : PropertyGroupAttribute
    {
        public float Width;
        public float LabelWidth;
        /// <summary>
        /// Odin's constructor takes marginLeft and marginRight between width and order, so a third
        /// positional argument means a margin there but the order here.
        /// </summary>
        public HorizontalGroupAttribute(string group, float width = 0, float order = 0) : base(group, order) { Width = width; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class LabelWidthAttribute : Attribute
    {
        public float Width;
        public LabelWidthAttribute(float width) { Width = width; }
    }

    [AttributeUsage(AttributeTargets.All)] public class ReadOnlyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class ShowInInspectorAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class AssetsOnlyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class HideLabelAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class EnableIfAttribute : Attribute
    {
        public string Condition;
        public object Value;
        public EnableIfAttribute(string condition, object optionalValue = null) { Condition = condition; Value = optionalValue; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class ShowIfAttribute : Attribute
    {
        public string Condition;
        public object Value;
        public ShowIfAttribute(string condition, object optionalValue = null) { Condition = condition; Value = optionalValue; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class HideIfAttribute : Attribute
    {
        public string Condition;
        public object Value;
        public HideIfAttribute(string condition, object optionalValue = null) { Condition = condition; Value = optionalValue; }
    }

    /// <summary>
    /// Odin's attribute has many more list options; only this one is kept.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ListDrawerSettingsAttribute : Attribute
    {
        public string ListElementLabelName;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ButtonAttribute : Attribute
    {
        public string Name;
        public ButtonAttribute(string name = null) { Name = name; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class PropertyOrderAttribute : Attribute
    {
        public float Order;
        public PropertyOrderAttribute(float order) { Order = order; }
    }

    /// <summary>
    /// Only the parameterless form exists here; Odin also has constructors taking a height and an
    /// alignment.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class PreviewFieldAttribute : Attribute
    {
        public float Height;
        public ObjectFieldAlignment Alignment;
        public bool AlignmentHasValue;
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class OnValueChangedAttribute : Attribute
    {
        public string Action;
        public bool IncludeChildren;
        public OnValueChangedAttribute(string action, bool includeChildren = false) { Action = action; IncludeChildren = includeChildren; }
    }
}
