using UnityEngine;

/// <summary>
/// The pieces the scene is built from. Art is blank placeholders that carry names. Every button
/// gets a cell of its own on a grid over the screen, so no two buttons ever overlap.
/// </summary>
public static partial class Scene
{
	const int Columns = 12, Rows = 20;
	static int sNextCell;

	public static Texture2D Art(string pName)
	{
		return new Texture2D(1, 1) { name = pName };
	}

	public static GameObject Child(GameObject pParent, string pName)
	{
		GameObject tObject = new GameObject(pName);
		if (pParent != null)
		{
			tObject.transform.parent = pParent.transform;
		}
		return tObject;
	}

	/// <summary>
	/// A GUITexture at viewport point (x, y) with viewport size (w, h).
	/// </summary>
	public static GUITexture Picture(GameObject pParent, string pName, float pX, float pY, float pW = 0.05f, float pH = 0.04f)
	{
		GameObject tObject = Child(pParent, pName);
		tObject.transform.localPosition = new Vector3(pX, pY, 0);
		tObject.transform.localScale = new Vector3(pW, pH, 1);
		GUITexture tTexture = tObject.AddComponent<GUITexture>();
		tTexture.texture = Art(pName);
		return tTexture;
	}

	/// <summary>
	/// A button in the next free cell of the grid.
	/// </summary>
	public static GUIItemButton Button(GameObject pParent, string pName)
	{
		int tCell = sNextCell++;
		GUITexture tTexture = Picture(pParent, pName, (tCell % Columns + 0.5f) / Columns, 1 - (tCell / Columns % Rows + 0.5f) / Rows, 0.8f / Columns, 0.8f / Rows);
		GUIItemButton tButton = tTexture.gameObject.AddComponent<GUIItemButton>();
		tButton._texNormalState = tTexture.texture;
		tButton._texSelectedState = tTexture.texture;
		tButton._texDisabledState = tTexture.texture;
		return tButton;
	}

	public static GUIItemImage Image(GameObject pParent, string pName)
	{
		GUITexture tTexture = Picture(pParent, pName, 0.5f, 0.5f, 0, 0);
		return tTexture.gameObject.AddComponent<GUIItemImage>();
	}

	public static GUIText Text(GameObject pParent, string pName, string pText = "")
	{
		GUIText tText = Child(pParent, pName).AddComponent<GUIText>();
		tText.text = pText;
		return tText;
	}

	/// <summary>
	/// A screen prefab: a root object, out of the live scene, carrying the screen's manager.
	/// </summary>
	public static T Screen<T>(string pName) where T : Component
	{
		GameObject tObject = Player.Prefab(new GameObject(pName));
		return tObject.AddComponent<T>();
	}

	public static ScreenManager Manager(string pName, string pFirstScreen, params GameObject[] pScreens)
	{
		ScreenManager tManager = new GameObject(pName).AddComponent<ScreenManager>();
		tManager._FirstScreen = pFirstScreen;
		tManager._Screens = pScreens;
		foreach (GameObject tScreen in pScreens)
		{
			Player.Prefab(tScreen);
		}
		return tManager;
	}
}
