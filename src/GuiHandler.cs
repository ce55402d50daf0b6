/*
 * Keeps a static reference to the most recently constructed instance so other components can reach
 * its UI camera.
 */
using UnityEngine;

public class GuiHandler : MonoBehaviour {
	
    public static GuiHandler instance;
    public Camera _UiCamera;
    public GuiHandler()
    {
        instance = this;
    }
}
