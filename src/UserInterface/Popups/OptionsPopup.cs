/*
 * Shows a sound toggle and, only when opened from the map, a button back to the title screen.
 * Tapping Sound flips AudioController.SoundOn and rewrites the label through ShowSound, which also
 * sets the label when the popup opens.
 */
using LANTAVAN.Localization;
using UserInterface.States;
using UserInterface.System;

namespace UserInterface.Popups
{
    /// <summary>
    /// Options: sound on or off, and, from the map, back to the title screen.
    /// </summary>
    public class OptionsPopup : Popup
    {
        private readonly bool _fromMap;

        public OptionsPopup(bool fromMap)
        {
            _fromMap = fromMap;
        }

        protected override void OnShow()
        {
            ShowSound();
            OnTap("Sound", () =>
            {
                AudioController.SoundOn = !AudioController.SoundOn;
                ShowSound();
            });

            // The Title button is hidden when not opened from the map. Its tap closes this popup
            // before loading the title state.
            Part("Title").gameObject.SetActive(_fromMap);
            OnTap("Title", () =>
            {
                Close();
                StateMachine.LoadNewState(new TitleState());
            });
        }

        private void ShowSound()
        {
            SetText("Sound/Label", LocalizationMediator.Localize(AudioController.SoundOn ? "optionsSoundOn" : "optionsSoundOff"));
        }
    }
}
