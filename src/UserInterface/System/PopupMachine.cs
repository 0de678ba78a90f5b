using System.Collections.Generic;
using UnityEngine;

namespace UserInterface.System
{
    /// <summary>
    /// Shows popups one at a time: a popup spawned while another is open waits until the open ones
    /// close, unless it is concurrent.
    /// </summary>
    public static class PopupMachine
    {
        private static List<Popup> _open = new List<Popup>();
        private static List<Popup> _waiting = new List<Popup>();
        private static GameObject _root;

        public static bool IsPopupActive { get { return _open.Count > 0; } }

        /// <summary>The object the popups' views hang under; it outlives scene loads.</summary>
        internal static Transform Root
        {
            get
            {
                if (_root == null)
                {
                    _root = new GameObject("Popups");
                    Object.DontDestroyOnLoad(_root);
                }
                return _root.transform;
            }
        }

        public static void Spawn(Popup popup, bool concurrent = false)
        {
            if (IsPopupActive && !concurrent)
            {
                _waiting.Add(popup);
                return;
            }

            _open.Add(popup);
            popup.Show();
        }

        public static void CloseAll()
        {
            foreach (Popup popup in _waiting.ToArray())
            {
                popup.Close();
            }
            foreach (Popup popup in _open.ToArray())
            {
                popup.Close();
            }
        }

        internal static bool Unqueue(Popup popup)
        {
            return _waiting.Remove(popup);
        }

        internal static void Closed(Popup popup)
        {
            _open.Remove(popup);

            if (!IsPopupActive && _waiting.Count > 0)
            {
                Popup next = _waiting[0];
                _waiting.RemoveAt(0);
                Spawn(next);
            }
        }
    }
}
