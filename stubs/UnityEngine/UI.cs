// Stand-in for Unity's UI (uGUI) components: they hold state for the scripts; nothing draws.
// A Button's taps come from the host (Engine.Tap).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI;

public abstract class Graphic : UIBehaviour
{
    public virtual Color color { get; set; } = Color.white;
}

public abstract class MaskableGraphic : Graphic { }

public class Text : MaskableGraphic
{
    public virtual string text { get; set; } = "";
}

public class Image : MaskableGraphic
{
    public Sprite sprite { get; set; }
}

public class Selectable : UIBehaviour
{
    public bool interactable { get; set; } = true;
}

public class Button : Selectable
{
    [Serializable]
    public class ButtonClickedEvent : UnityEvent { }
    public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
}

public class Slider : Selectable
{
    float _value;
    public float minValue { get; set; }
    public float maxValue { get; set; } = 1;
    /// <summary>
    /// Setting the value only clamps it; Unity's Slider also invokes onValueChanged.
    /// </summary>
    public virtual float value { get => _value; set => _value = Mathf.Clamp(value, minValue, maxValue); }
}

public class ScrollRect : UIBehaviour
{
    public Vector2 normalizedPosition { get; set; }
    public float verticalNormalizedPosition
    {
        get => normalizedPosition.y;
        set => normalizedPosition = new Vector2(normalizedPosition.x, value);
    }
}

public class LayoutElement : UIBehaviour
{
    public virtual bool ignoreLayout { get; set; }
}
