// Stand-in for ClickOnce's System.Deployment.Application.ApplicationDeployment, which Mono lacks.
// This program is never network-deployed here, so CurrentDeployment always throws, as the real
// one does in that case.
using System;

namespace System.Deployment.Application
{
    public class InvalidDeploymentException : SystemException
    {
        public InvalidDeploymentException(string message) : base(message) {}
    }

    public class ApplicationDeployment
    {
        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidDeploymentException("Application is not installed."); }
        }

        public Version CurrentVersion { get; }
    }
}
