using UnityEngine;
using UnityEngine.SceneManagement;
using UserInterface.Overlays;

namespace UserInterface.System
{
    /// <summary>
    /// A screen: its scene, its view from Resources and its sound package.
    /// </summary>
    public abstract class UiState : IState
    {
        private UiControl _control;

        public virtual string SceneToLoad { get { return GetType().Name; } }
        protected virtual string UiToLoad { get { return null; } }
        protected virtual string SoundPackageToLoad { get { return null; } }

        public virtual void BeginState()
        {
            SceneManager.LoadScene(SceneToLoad);
            AudioController.Instance.LoadSoundPackage(SoundPackageToLoad);
            CurrencyBar.Instance.Show(false);

            if (UiToLoad != null)
            {
                GameObject view = Object.Instantiate(Resources.Load<GameObject>(UiToLoad));
                _control = view.GetComponentInChildren<UiControl>();
            }
        }

        /// <summary>Back: closes the open popups; states add where back leads.</summary>
        public virtual void Escape()
        {
            PopupMachine.CloseAll();
        }

        public T GetControl<T>() where T : UiControl
        {
            return _control as T;
        }
    }
}
