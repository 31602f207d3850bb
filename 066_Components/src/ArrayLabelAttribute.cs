using System;
using UnityEngine;

/// <summary>
/// Names the elements of a serialized array in the inspector: given labels, or the names of an enum's members.
/// </summary>
public class ArrayLabelAttribute : PropertyAttribute
{
    public readonly string[] labels;

    public ArrayLabelAttribute(params string[] labels)
    {
        this.labels = labels;
    }

    public ArrayLabelAttribute(Type enumType)
    {
        labels = Enum.GetNames(enumType);
    }
}
