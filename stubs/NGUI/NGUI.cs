// NGUI replacement, not NGUI itself: only the widgets and members the game's scripts call; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public class AnchorPoint
	{
		public int absolute;
	}
	public AnchorPoint topAnchor = new AnchorPoint();
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget { }

public class UIRoot : MonoBehaviour
{
	public int manualHeight;
}

public class Localization : MonoBehaviour
{
	public TextAsset[] languages;
	public static string language;
}

public class TweenScale
{
	/// <summary>Sets the scale at once: the only caller passes a duration of 0.</summary>
	public static void Begin(GameObject go, float duration, Vector3 scale) => go.transform.localScale = scale;
}
