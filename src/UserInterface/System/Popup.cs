using UnityEngine;
using UnityEngine.UI;

namespace UserInterface.System
{
    /// <summary>
    /// A popup: a plain object whose view (a JSON view in Resources) PopupMachine shows and removes.
    /// A child "Close" button of the view closes it.
    /// </summary>
    public abstract class Popup
    {
        /// <summary>The Resources path of the popup's view: by default the class name.</summary>
        protected virtual string ViewName { get { return GetType().Name; } }

        /// <summary>The popup's view while it is shown, else null.</summary>
        public GameObject View { get; private set; }

        /// <summary>Called once the view is in the scene: fill its texts, wire its buttons.</summary>
        protected virtual void OnShow() { }

        /// <summary>The popup's own close action, after its view is gone.</summary>
        protected virtual void OnClose() { }

        /// <summary>Instantiates the view and calls OnShow. Called by PopupMachine.</summary>
        internal void Show()
        {
            View = Object.Instantiate(Resources.Load<GameObject>(ViewName));
            View.transform.SetParent(PopupMachine.Root, false);
            if (View.transform.Find("Close") != null)
            {
                OnTap("Close", Close);
            }
            OnShow();
        }

        /// <summary>Removes the view, runs OnClose, and lets PopupMachine show the next one waiting.</summary>
        public void Close()
        {
            if (View == null)
            {
                // Not shown yet: it leaves the queue, and its close action still runs.
                if (PopupMachine.Unqueue(this)) { OnClose(); }
                return;
            }

            Object.Destroy(View);
            View = null;
            OnClose();
            PopupMachine.Closed(this);
        }

        protected Transform Part(string path)
        {
            return View.transform.Find(path);
        }

        protected void SetText(string path, string text)
        {
            Part(path).GetComponent<Text>().text = text;
        }

        protected void OnTap(string path, global::System.Action action)
        {
            Part(path).GetComponent<Button>().onClick.AddListener(() => action());
        }
    }
}
