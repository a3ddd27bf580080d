// Stand-in for NGUI, the UI plug-in from the asset store that no registry serves: the widgets that
// src/ uses, with the members it reads and sets. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text { get; set; }
}

public class UISprite : MonoBehaviour
{
    public string spriteName { get; set; }
    public float fillAmount { get; set; }
}

public class UIButton : MonoBehaviour
{
    public string normalSprite { get; set; }
}

public class UISlider : MonoBehaviour
{
    public float value { get; set; }
}
