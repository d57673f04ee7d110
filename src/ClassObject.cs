/*
 * Abstract base for plain objects that report an integer class type.
 */
using UnityEngine;

public abstract class ClassObject
{
    protected ClassObject() { }

    public abstract int GetClassType();
}
