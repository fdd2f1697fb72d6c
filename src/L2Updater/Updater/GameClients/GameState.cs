/*
 * Main-button states; MainButtonClick installs, updates, plays or cancels by each one.
 */
namespace L2Updater.Updater.GameClients
{
    public enum GameState
    {
        NOT_SELECTED,
        NEED_INSTALL,
        NEED_UPDATE,
        READY,
        CAN_CANCEL
    }
}
