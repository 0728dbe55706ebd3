using System;

namespace VelraTec.Activities.Support
{
    /// <summary>
    /// Marks an activity property that the host sets, before Execute, to its instance of
    /// <see cref="BindToType"/>; <see cref="BindForDesignerType"/> is the type a designer offers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class BindAttribute : Attribute
    {
        public BindAttribute(Type bindToType, Type bindForDesignerType)
        {
            BindToType = bindToType;
            BindForDesignerType = bindForDesignerType;
        }

        public Type BindToType { get; }

        public Type BindForDesignerType { get; }
    }
}
