/*
 * Registers its installers so installation tools run them, then starts the installed service by
 * its name as soon as installation completes, through an AfterInstall handler.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace LandeLix
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
            serviceInstaller1.AfterInstall += (sender, args) =>
                {
                    var eyeService = new ServiceController(serviceInstaller1.ServiceName);
                    eyeService.Start();
                };

        }
    }
}
