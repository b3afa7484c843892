// Stand-in for the Windows service manager, the host that installs and removes services. This machine
// has none: each call says so and fails. Services run here under Mono's service host instead.
using System;

namespace WindowsServiceManager
{
	public static class ServiceManager
	{
		public static int Install(string serviceName, string fileName)
		{
			return Refuse("install", serviceName);
		}

		public static int Uninstall(string serviceName)
		{
			return Refuse("uninstall", serviceName);
		}

		static int Refuse(string action, string serviceName)
		{
			Console.Error.WriteLine("Cannot {0} {1}: there is no Windows service manager on this machine. Use -start and -stop.", action, serviceName);
			return 1;
		}
	}
}
