/*
 * Property attribute that stores a Title string, empty by default.
 */
using UnityEngine;

public class TestModel : PropertyAttribute
{
    public string Title;
    public TestModel(string title = "")
    {
        Title = title;
    }
}
