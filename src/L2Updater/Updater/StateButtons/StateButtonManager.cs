/*
 * Builds the main button's text sets for four game states from a LocalizationManager and returns
 * the set for a given state. Each lambda reads a loc property when invoked, not when built, so the
 * strings follow later changes made to that same loc object.
 */
using Updater.ViewModels;
using L2Updater.Updater.GameClients;
using System.Collections.Generic;

namespace L2Updater.Updater.StateButtons
{
    public class StateButtonManager
    {
        Dictionary<GameState, StateButton> state_mainBtn = null;
        public StateButtonManager(LocalizationManager loc)
        {
            state_mainBtn = new Dictionary<GameState, StateButton>();
            var update = new StateButton(() => { return loc.UpdateNormal; }, () => { return loc.UpdateHover; }, () => { return loc.UpdateClick; }, () => { return loc.UpdateDisable; });
            state_mainBtn.Add(GameState.NEED_UPDATE, update);
            var install = new StateButton(() => { return loc.InstallNormal; }, () => { return loc.InstallHover; }, () => { return loc.InstallClick; }, () => { return loc.InstallDisable; });
            state_mainBtn.Add(GameState.NEED_INSTALL, install);
            var play = new StateButton(() => { return loc.PlayNormal; }, () => { return loc.PlayHover; }, () => { return loc.PlayClick; }, () => { return loc.PlayDisable; });
            state_mainBtn.Add(GameState.READY, play);
            var cancel = new StateButton(() => { return loc.CancelNormal; }, () => { return loc.CancelHover; }, () => { return loc.CancelClick; }, () => { return loc.CancelDisable; });
            state_mainBtn.Add(GameState.CAN_CANCEL, cancel);
        }

        /// <summary>
        /// Indexes the dictionary directly, so any state other than NEED_UPDATE, NEED_INSTALL,
        /// READY or CAN_CANCEL throws KeyNotFoundException.
        /// </summary>
        public StateButton GetMainBtn(GameState state)
        {
            return state_mainBtn[state];
        }
    }
}
