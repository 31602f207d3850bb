using System;
using UnityEngine;

namespace Components
{
    /// <summary>
    /// Generic base with a public array field; the sealed subclasses below give Unity concrete
    /// types to serialize.
    /// </summary>
    public class SerializableArray<T>
    {
        public T[] array;

        public SerializableArray()
        {
            // Starts with an empty array rather than null, so Length is 0.
            array = new T[0];
        }

        public SerializableArray(int num)
        {
            array = new T[num];
        }

        public T this[int index]
        {
            get => array[index];
            set => array[index] = value;
        }

        public int Length => array.Length;
    }

    //when using it in Unity3d editor, it will ask for type prameters. In fact ,we has used  these type parameters in classes beside.
    [Serializable]
    public class IntArray : SerializableArray<int>
    {
    }

    [Serializable]
    public class ColorArray : SerializableArray<Color>
    {
    }

    [Serializable]
    public class TransformArray : SerializableArray<Transform>
    {
    }

    [Serializable]
    public class Vector2Array : SerializableArray<Vector2>
    {
    }

    /// <summary>
    /// Generic key and value pair; subclasses fix the types so Unity can serialize it.
    /// </summary>
    public class SerializableKeyValue<T, U>
    {
        public T key;
        public U value;
    }

    [Serializable]
    public class IntToRectTransform : SerializableKeyValue<int, RectTransform>
    {
    }
}
