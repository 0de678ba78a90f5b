// Stand-in for the base of Unity's UI components.

namespace UnityEngine.EventSystems;

[RequireComponent(typeof(RectTransform))]
public abstract class UIBehaviour : MonoBehaviour { }
