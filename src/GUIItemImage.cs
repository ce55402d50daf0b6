using UnityEngine;

/// <summary>
/// An image on a screen. It takes no input; it only enters and exits with its screen.
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class GUIItemImage : GUIItem {
}
