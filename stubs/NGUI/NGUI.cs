// Stand-in for the NGUI widget kit: only the members the game's scripts call.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
	public Color color = Color.white;
}

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = Color.white;
}

public class UIInput : MonoBehaviour {
	public string value = "";
}

public class UIScrollBar : MonoBehaviour {
	public float value;
}
