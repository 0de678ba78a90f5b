// Stand-in for Unity's UI (uGUI) components and UnityEvent: they hold state for the scripts; nothing draws.
// A Button's taps come from the host (Engine.Tap).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        /// <summary>Persistent calls (from a view): a target and its method; cloned with the view.</summary>
        internal List<KeyValuePair<Object, MethodInfo>> _calls = new List<KeyValuePair<Object, MethodInfo>>();
        internal UnityEventBase Clone(Dictionary<Object, Object> map)
        {
            var e = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            e._calls = _calls.Select(c => new KeyValuePair<Object, MethodInfo>(map.TryGetValue(c.Key, out Object n) ? n : c.Key, c.Value)).ToList();
            return e;
        }
        protected void Fire(object[] args)
        {
            foreach (var c in _calls.ToArray())
                if (c.Key) Engine.Raise(c.Value, c.Key, args);
        }
        public int GetPersistentEventCount() => _calls.Count;
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        UnityAction _a;
        public void AddListener(UnityAction call) => _a += call;
        public void RemoveListener(UnityAction call) => _a -= call;
        public void RemoveAllListeners() => _a = null;
        public void Invoke()
        {
            Fire(null);
            _a?.Invoke();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        UnityAction<T0> _a;
        public void AddListener(UnityAction<T0> call) => _a += call;
        public void RemoveListener(UnityAction<T0> call) => _a -= call;
        public void RemoveAllListeners() => _a = null;
        public void Invoke(T0 arg0)
        {
            Fire(new object[] { arg0 });
            _a?.Invoke(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        public virtual Material material { get; set; }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get => sprite; set => sprite = value; }
        public float fillAmount { get; set; } = 1;
        public bool preserveAspect { get; set; }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public virtual bool IsInteractable() => interactable;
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
        public virtual float value { get => _value; set => _value = Mathf.Clamp(value, minValue, maxValue); }
        public float normalizedValue
        {
            get => Mathf.InverseLerp(minValue, maxValue, value);
            set => this.value = Mathf.Lerp(minValue, maxValue, value);
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public Vector2 velocity { get; set; }
        public Vector2 normalizedPosition { get; set; }
        public float horizontalNormalizedPosition
        {
            get => normalizedPosition.x;
            set => normalizedPosition = new Vector2(value, normalizedPosition.y);
        }
        public float verticalNormalizedPosition
        {
            get => normalizedPosition.y;
            set => normalizedPosition = new Vector2(normalizedPosition.x, value);
        }
        public void StopMovement() => velocity = Vector2.zero;
    }

    public class LayoutElement : UIBehaviour
    {
        public virtual bool ignoreLayout { get; set; }
        public virtual float preferredWidth { get; set; } = -1;
        public virtual float preferredHeight { get; set; } = -1;
    }
}
