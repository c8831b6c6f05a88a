// Stand-in for NGUI, the engine's UI kit: the widgets that the game's scripts read and set, as
// components with no drawing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISlider : MonoBehaviour
{
    public float value = 1;
}

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
}

public class UISprite : MonoBehaviour { }
