/*
 * Shared constants: the NotInstalled version marker and game executable file names.
 */
namespace L2Updater.Updater.GameClients
{
    public class GameConsts
    {
        public const int NotInstalled = -1;
        public const string GameExe = "L2.exe";
        public const string GameBin = "L2.bin";
    }
}
