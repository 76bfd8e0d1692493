using System;

/// <summary>
/// The key under which a property is stored, and the element type of a list or dictionary property.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class JsonSerializableAttribute : Attribute
{
    public JsonSerializableAttribute(string key, Type type = null)
    {
        Key = key;
        Type = type;
    }

    public string Key { get; }
    public Type Type { get; }
}
