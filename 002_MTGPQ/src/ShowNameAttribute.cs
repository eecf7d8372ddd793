using UnityEngine;

// Inspector marker: the field's referenced object is shown by name.
public class ShowNameAttribute : PropertyAttribute
{
}
