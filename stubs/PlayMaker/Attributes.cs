// Stand-in for the PlayMaker state-machine runtime: the attributes that mark actions and their fields.
using System;

namespace HutongGames.PlayMaker
{
    /// <summary>The built-in action categories the actions name.</summary>
    public enum ActionCategory
    {
        /// <summary>
        /// Only the categories these actions use are defined here; PlayMaker's ActionCategory has
        /// many more.
        /// </summary>
        PhysicsRigidBody,
        Time,
        Vector3,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActionCategoryAttribute : Attribute
    {
        public string Category { get; }
        public ActionCategoryAttribute(string category) { Category = category; }
        public ActionCategoryAttribute(ActionCategory category) { Category = category.ToString(); }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TooltipAttribute : Attribute
    {
        public string Text { get; }
        public TooltipAttribute(string text) { Text = text; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RequiredFieldAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ActionSectionAttribute : Attribute
    {
        public string Section { get; }
        public ActionSectionAttribute(string section) { Section = section; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HasFloatSliderAttribute : Attribute
    {
        public float MinValue { get; }
        public float MaxValue { get; }
        public HasFloatSliderAttribute(float minValue, float maxValue) { MinValue = minValue; MaxValue = maxValue; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class CheckForComponentAttribute : Attribute
    {
        public Type Type { get; }
        public CheckForComponentAttribute(Type type) { Type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class CompoundArrayAttribute : Attribute
    {
        public string Name { get; }
        public string FirstArrayName { get; }
        public string SecondArrayName { get; }
        public CompoundArrayAttribute(string name, string firstArrayName, string secondArrayName)
        {
            Name = name; FirstArrayName = firstArrayName; SecondArrayName = secondArrayName;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ArrayEditorAttribute : Attribute
    {
        public VariableType VariableType { get; }
        public string ElementName { get; }
        public int FixedSize { get; }
        public int MinSize { get; }
        public int MaxSize { get; }
        public ArrayEditorAttribute(VariableType variableType, string elementName, int fixedSize, int minSize, int maxSize)
        {
            VariableType = variableType; ElementName = elementName; FixedSize = fixedSize; MinSize = minSize; MaxSize = maxSize;
        }
    }
}
