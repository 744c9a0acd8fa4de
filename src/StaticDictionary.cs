using System.Reflection;
using UnityEngine;

public class StaticDictionary<T> : ScriptableObject
{
    public T             DefaultValue;

    /// <summary>
    /// Looks up a public field whose name equals Key by reflection; a missing name returns
    /// DefaultValue, but a field of another type makes the cast throw.
    /// </summary>
    public T Get(string Key)
    {
        FieldInfo Value = this.GetType().GetField(Key);
        if(Value==null)
        {
            return DefaultValue;
        }
        return (T)Value.GetValue(this);
    }
}
