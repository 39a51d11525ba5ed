using System.Windows;

namespace Trajectory_merge
{
    public partial class App : Application
    {
    }

}
