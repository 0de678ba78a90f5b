using LANTAVAN.Localization;
using UserInterface.System;

namespace UserInterface
{
    /// <summary>
    /// A tutorial tip: tip number index from the localized strings ("tip" + index), closed by its
    /// trigger, then onRemove runs. Given lock values, game control is set to them on entry and exit.
    /// </summary>
    public class TipPopup : Popup
    {
        private static global::System.Action _matchMade;

        private readonly int _index;
        private readonly CloseTrigger _trigger;
        private readonly bool? _lockOnEntry;
        private readonly bool? _lockOnExit;
        private readonly global::System.Action _onRemove;

        public TipPopup(int index, CloseTrigger trigger, global::System.Action onRemove = null)
        {
            _index = index;
            _trigger = trigger;
            _onRemove = onRemove;
        }

        public TipPopup(int index, CloseTrigger trigger, bool lockGameOnEntry, bool lockGameOnExit, global::System.Action onRemove = null) : this(index, trigger, onRemove)
        {
            _lockOnEntry = lockGameOnEntry;
            _lockOnExit = lockGameOnExit;
        }

        /// <summary>The game reports each match made: the tips waiting for one close.</summary>
        public static void MatchMade()
        {
            if (_matchMade != null) _matchMade();
        }

        protected override void OnShow()
        {
            if (_lockOnEntry.HasValue) ControlAssistant.LockGameControl = _lockOnEntry.Value;
            SetText("Text", LocalizationMediator.Localize("tip" + _index));
            // The whole screen closes a NextTap tip; a HandleSelf tip has its own close button.
            Part("Tap").gameObject.SetActive(_trigger == CloseTrigger.NextTap);
            Part("Close").gameObject.SetActive(_trigger == CloseTrigger.HandleSelf);
            OnTap("Tap", Close);
            if (_trigger == CloseTrigger.NextMatch) _matchMade += Close;
            if (_trigger == CloseTrigger.StateChange) StateMachine.OnStateEnding += OnStateEnding;
            if (_trigger == CloseTrigger.ShortDelay) Coroutiner.WaitTimeThenAction(Close, 3f);
        }

        protected override void OnClose()
        {
            _matchMade -= Close;
            StateMachine.OnStateEnding -= OnStateEnding;
            if (_lockOnExit.HasValue) ControlAssistant.LockGameControl = _lockOnExit.Value;
            if (_onRemove != null) _onRemove();
        }

        private void OnStateEnding(IState state)
        {
            Close();
        }
    }
}
