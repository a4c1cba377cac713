using System.Reflection;

namespace MyApp.Common.Extensions;

public static class EnumExtensions
{
    /// <summary>The attribute of type <typeparamref name="TAttribute"/> on an enum value's member.</summary>
    public static TAttribute GetAttribute<TAttribute>(this Enum value) where TAttribute : Attribute =>
        value.GetType().GetField(value.ToString())!.GetCustomAttribute<TAttribute>()!;
}
