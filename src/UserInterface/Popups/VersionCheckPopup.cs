using LANTAVAN.Localization;
using LANTAVAN.Server;
using UnityEngine;
using UserInterface.System;

namespace UserInterface.Popups
{
    /// <summary>Offers the binary's update, or requires it, as the remote config's versions say.</summary>
    public class VersionCheckPopup : Popup
    {
        private readonly bool _required;

        private VersionCheckPopup(bool required)
        {
            _required = required;
        }

        /// <summary>Shows the popup when an update is available (1) or required (2); true in both cases.</summary>
        public static bool VersionCheck()
        {
            int check = ConfigAssistant.VersionUpdateCheck();
            if (check > 0) PopupMachine.Spawn(new VersionCheckPopup(check == 2));
            return check > 0;
        }

        protected override void OnShow()
        {
            SetText("Message", LocalizationMediator.Localize(_required ? "versionRequired" : "versionAvailable"));
            OnTap("Update", OpenStore);
            Part("Later").gameObject.SetActive(!_required);
            OnTap("Later", Close);
        }

        private void OpenStore()
        {
            Application.OpenURL(ConfigAssistant.StoreUrl);
            if (!_required) Close();
        }
    }
}
