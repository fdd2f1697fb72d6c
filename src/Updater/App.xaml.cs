using System.Windows;


namespace Updater
{
    public partial class App : Application
    {
    }
}
