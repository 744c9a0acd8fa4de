/*
 * A ScriptableObject base whose Get reads a public field named Key from the runtime subclass by
 * reflection, or returns DefaultValue when no such field exists.
 */
using System.Reflection;
using UnityEngine;

public class StaticDictionary<T> : ScriptableObject
{
    public T             DefaultValue;

    public T Get(string Key)
    {
        FieldInfo Field = this.GetType().GetField(Key);
        if(Field==null)
        {
            return DefaultValue;
        }
        // A field whose value is not a T makes this cast throw.
        return (T)Field.GetValue(this);
    }
}
