namespace Updater.Models
{
    /// <summary>
    /// Interface and game languages; BaseLang.ToKey gives each one's code.
    /// </summary>
    public enum Languages
    {
        En,
        Ru,
        Es,
        Kr
    }
}
