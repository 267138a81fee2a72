// Stand-in for NGUI's widgets, which these machines lack: only the members that the scripts use.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1.0f;
}

public class UITexture : UIWidget { }
public class UISprite : UIWidget { }
public class UIButton : MonoBehaviour { }

public class UILabel : UIWidget
{
	public string text;
}
