/*
 * Exposes a texture assigned in the Inspector through a read-only property.
 */
using UnityEngine;

public class PlaceholderArtProvider : MonoBehaviour
{
    [SerializeField]
    private Texture2D _placeholderCardArt;

    public Texture2D PlaceholderCardArt{ get{ return _placeholderCardArt; } }
}
