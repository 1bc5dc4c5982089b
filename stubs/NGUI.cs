// Stand-in for NGUI's widgets: only the members that the scripts call.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UISlicedSprite : UISprite
{
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIImageButton : MonoBehaviour
{
}

public class UIButtonMessage : MonoBehaviour
{
}
