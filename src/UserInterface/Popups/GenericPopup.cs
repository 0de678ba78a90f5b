/*
 * Collects a title, a message and ordered buttons through chained calls, then builds them in
 * OnShow. AddButton fills two parallel lists together, so entry i of the labels and styles matches
 * entry i of the actions. Each button is a clone of the part named after its style. The clone is
 * renamed to its label and parented under "Buttons", so its label text and tap handler are found
 * by path.
 */
using System.Collections.Generic;
using UnityEngine;
using UserInterface.System;

namespace UserInterface.Popups
{
    /// <summary>
    /// A popup with a title, a message and buttons; each button closes it and then runs its action.
    /// </summary>
    public class GenericPopup : Popup
    {
        private readonly string _title;
        private readonly string _message;
        private readonly List<KeyValuePair<string, ButtonStyle>> _buttons = new List<KeyValuePair<string, ButtonStyle>>();
        private readonly List<global::System.Action> _actions = new List<global::System.Action>();
        private bool _hideClose;

        public GenericPopup(string title, string message)
        {
            _title = title;
            _message = message;
        }

        public GenericPopup AddButton(string label, ButtonStyle style, global::System.Action onClick = null)
        {
            _buttons.Add(new KeyValuePair<string, ButtonStyle>(label, style));
            _actions.Add(onClick);
            return this;
        }

        public GenericPopup HideCloseButton()
        {
            _hideClose = true;
            return this;
        }

        protected override void OnShow()
        {
            SetText("Title", _title);
            SetText("Message", _message);
            // HideCloseButton removes the close part, so the player must pick one of the buttons.
            Part("Close").gameObject.SetActive(!_hideClose);

            for (int i = 0; i < _buttons.Count; ++i)
            {
                GameObject button = Object.Instantiate(Part(_buttons[i].Value.ToString()).gameObject);
                button.name = _buttons[i].Key;
                button.transform.SetParent(Part("Buttons"), false);
                button.SetActive(true);
                SetText("Buttons/" + button.name + "/Label", button.name);

                // The action is copied into a local because the lambda would otherwise capture the
                // shared loop variable and read a later index.
                global::System.Action action = _actions[i];
                OnTap("Buttons/" + button.name, () =>
                {
                    // Close runs before the action, so an action that spawns a popup or changes
                    // state does so after this popup has closed.
                    Close();
                    if (action != null) { action(); }
                });
            }
        }
    }
}
