/*
 * The update kind passed to the UpdateUtills file methods; Full is its one value.
 */
namespace Updater.Models
{
    public enum UpdateTypes
    {
        Full
    }
}
