using System;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 显示名
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NameAttribute : Attribute
    {
        /// <summary>
        /// Display name shown for the element class.
        /// </summary>
        public string name;
        public NameAttribute(string name)
        {
            this.name = name;
        }
    }
    /// <summary>
    /// 菜单分类
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CategoryAttribute : Attribute
    {
        /// <summary>
        /// Menu category that groups the element class.
        /// </summary>
        public string category;
        public CategoryAttribute(string category)
        {
            this.category = category;
        }
    }
    /// <summary>
    /// 描述
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DescriptionAttribute : Attribute
    {
        /// <summary>
        /// Description text for the element class.
        /// </summary>
        public string description;
        public DescriptionAttribute(string description)
        {
            this.description = description;
        }
    }
    /// <summary>
    /// 图标
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class IconAttribute : Attribute
    {
        /// <summary>
        /// Name of the icon shown for the element class.
        /// </summary>
        public string iconName;
        public IconAttribute(string iconName)
        {
            this.iconName = iconName;
        }
    }
    /// <summary>
    /// 允许附加在其他的element上
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AttachableAttribute : Attribute
    {
        /// <summary>
        /// Types this element may be attached to. A call with no arguments gives an empty array,
        /// not null.
        /// </summary>
        public Type[] types;
        public AttachableAttribute(params Type[] types)
        {
            this.types = types;
        }
    }
    /// <summary>
    /// 在同水平面上限1个！
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UniqueElementAttribute : Attribute
    {
        /// <summary>
        /// Marker with no data. Its presence alone limits an element to one on the same level.
        /// </summary>
        public UniqueElementAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DeprecatedElementAttribute : Attribute
    {
        /// <summary>
        /// Marker with no data. Its presence alone marks the element class as deprecated.
        /// </summary>
        public DeprecatedElementAttribute()
        {
        }
    }
    /// <summary>
    /// 显示轨迹
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ShowTrajectoryAttribute : Attribute
    {
        /// <summary>
        /// Marker with no data. Its presence on a field or property asks for its trajectory to be
        /// drawn.
        /// </summary>
        public ShowTrajectoryAttribute()
        {
        }
    }
    /// <summary>
    /// 显示点
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class PositionHandleAttribute : Attribute
    {
        /// <summary>
        /// Marker with no data. Its presence on a field or property asks for a position handle.
        /// </summary>
        public PositionHandleAttribute()
        {
        }
    }

    /// <summary>
    /// 禁止手动编辑
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class CanNotWriteAttribute : Attribute
    {
        public string Property_Name;
        public Type Target;
        /// <summary>
        /// Target is the type that owns the member named by name. AllowMultiple lets one class list
        /// several read-only members. The lookup covers only public instance members declared
        /// directly on target.
        /// </summary>
        public CanNotWriteAttribute(Type target, string name)
        {
            this.Target = target;
            this.Property_Name = name;
            var memberInfoArr = target.GetMember(name, System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);

        }
    }

    /// <summary>
    /// 允许动画轨道编辑
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class AnimatableParameterAttribute : PropertyAttribute
    {
        /// <summary>
        /// Neither constructor sets link, so it can only be given as a named argument.
        /// </summary>
        public string link;
        /// <summary>
        /// Nullable so that the parameterless constructor leaves no range. The two-argument form
        /// always sets both limits.
        /// </summary>
        public float? min;
        public float? max;
        public AnimatableParameterAttribute()
        {
        }
        public AnimatableParameterAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }



    [AttributeUsage(AttributeTargets.Field)]
    public class ShaderPropertyPopupAttribute : PropertyAttribute
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used.
        /// </summary>
        public Type propertyType;
        public ShaderPropertyPopupAttribute() { }
        public ShaderPropertyPopupAttribute(Type propertyType)
        {
            this.propertyType = propertyType;
        }
    }

    /// <summary>
    /// Attribute used to make a float, int, or string variable in a script be restricted to a specific minimum value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class MinAttribute : PropertyAttribute
    {
        /// <summary>
        /// The min limit.
        /// </summary>
        public float min;

        /// <summary>
        /// Attribute used to make a float or int variable in a script be restricted to a specific minimum value.
        /// </summary>
        /// <param name="min">The minimum allowed value.</param>
        public MinAttribute(float min)
        {
            this.min = min;
        }
    }

    /// <summary>
    /// Attribute to show help message when variable value is 0, false, null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ExampleTextAttribute : PropertyAttribute
    {
        /// <summary>
        /// The text.
        /// </summary>
        public string text;

        /// <summary>
        /// Creates and set up a new instance of the ExampleText attribute.
        /// </summary>
        /// <param name="text">Text to show if the variable value is 0, false, null.</param>
        public ExampleTextAttribute(string text)
        {
            this.text = text;
        }
    }

    /// <summary>
    /// Attribute to show help message in the inspector pane.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HelpBoxAttribute : PropertyAttribute
    {
        /// <summary>
        /// The text.
        /// </summary>
        public string text;

        /// <summary>
        /// Creates and set up a new instance of the HelpBoxAttribute.
        /// </summary>
        /// <param name="text">Message to display.</param>
        public HelpBoxAttribute(string text)
        {
            this.text = text;
        }
    }

    /// <summary>
    /// Attribute to determine if the variable is required and if it's set. Usefull for catching null references during initialization and avoiding NREs later.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class RequiredAttribute : PropertyAttribute
    {

    }

    /// <summary>
    /// Indicates that a field should be displayed as sorting layer selection dropdown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SortingLayerAttribute : PropertyAttribute
    {
        /// <summary>
        /// Creates and set up instance of the SortingLayerAttribute.
        /// </summary>
        public SortingLayerAttribute()
        {
        }
    }
    /// <summary>
    /// Indicates that a variable should be a reference to in-game object, a prefab, or any other asset in specified directory.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DefaultAssetAttribute : PropertyAttribute
    {
        /// <summary>
        /// The path to directory with assets.
        /// </summary>
        public string Path;
        /// <summary>
        /// Asset type.
        /// </summary>
        public Type Type;

        /// <summary>
        /// Creates and set up instance of the DefaultAssetAttribute.
        /// </summary>
        /// <param name="path">Directory path.</param>
        /// <param name="type">Asset type.</param>
        public DefaultAssetAttribute(string path, Type type)
        {
            Path = path;
            Type = type;
        }
    }

    /// <summary>
    /// Has no AttributeUsage, so it may be placed on any target, unlike the neighbouring field-only
    /// attributes.
    /// </summary>
    public class TakePlayClipAttribute : PropertyAttribute
    {
        /// <summary>
        /// Type of the play clip tied to the marked member.
        /// </summary>
        public Type TakePlayClip;
        public TakePlayClipAttribute(Type take_play_clip)
        {
            this.TakePlayClip = take_play_clip;
        }
    }
    [AttributeUsage(AttributeTargets.Field)]
    public class ConditionalFieldAttribute : PropertyAttribute
    {
        /// <summary>
        /// Name of the member whose value decides whether this field is shown.
        /// </summary>
        public string PropertyToCheck;
        /// <summary>
        /// Value compared against that member. It defaults to null when omitted.
        /// </summary>
        public object CompareValue;
        public ConditionalFieldAttribute(string property_to_check, object compare_value = null)
        {
            this.PropertyToCheck = property_to_check;
            this.CompareValue = compare_value;
        }
    }
}
