// Stand-in for the NGUI toolkit's widgets, buttons, toggles, grids, input, tweens and camera focus.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;
    public Texture2D mainTexture;
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UISprite : UIWidget
{
    public string spriteName;

    /// <summary>Sizes the sprite to its own pixels, no side above maxDimension.</summary>
    public void MakePixelPerfect(int maxDimension)
    {
        width = System.Math.Min(width, maxDimension);
        height = System.Math.Min(height, maxDimension);
    }
}

public class UI2DSprite : UIWidget { }

public class UITexture : UIWidget { }

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public bool isEnabled = true;
}

public class UIToggle : MonoBehaviour
{
    public static UIToggle current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool state;

    /// <summary>A new value runs onChange, with current set to this toggle.</summary>
    public bool value
    {
        get { return state; }
        set
        {
            if (state == value) return;
            state = value;
            UIToggle previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }
}

public class UIGrid : MonoBehaviour
{
    public float cellHeight = 100f;

    /// <summary>Lays the active children out in a column.</summary>
    public void ForceReposition()
    {
        int row = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf) child.localPosition = new Vector3(0, -cellHeight * row++);
        }
    }
}

public class UIInput : MonoBehaviour
{
    public string value = string.Empty;
}

public static class UICamera
{
    public static GameObject selectedObject;
}

public class TweenPosition : MonoBehaviour
{
    public float duration = 1f;
    public float tweenFactor;

    public void PlayForward()
    {
        enabled = true;
    }

    void Update()
    {
        tweenFactor = System.Math.Min(1f, tweenFactor + Time.deltaTime / duration);
    }
}
