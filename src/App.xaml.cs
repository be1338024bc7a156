using System.Windows;

namespace Mietspiegel2026App
{
    public partial class App : Application { }
}
