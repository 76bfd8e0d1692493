using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public static class CollectionExtensions
{
    /// <summary>
    /// The public const fields of TType whose type is TValue, in declaration order.
    /// </summary>
    public static void GetConstNamesAndValues<TType, TValue>(out List<string> names, out List<TValue> values)
    {
        names = new List<string>();
        values = new List<TValue>();
        // Reflection does not promise declaration order; the metadata token follows it.
        var constants = typeof(TType).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(f => f.IsLiteral && f.FieldType == typeof(TValue))
            .OrderBy(f => f.MetadataToken);
        foreach (var field in constants)
        {
            names.Add(field.Name);
            values.Add((TValue)field.GetRawConstantValue());
        }
    }
}
