/*
 * Supplies the server with service objects: each CreateInstance call builds a new
 * UnattendedService, so no instance state is shared between calls.
 */
using System.Reflection;
using RemObjects.SDK.IO;
using RemObjects.SDK.Types;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace SolleNia
{
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=false)]
	public class UnattendedService_Activator : IServiceActivator
	{
		#region IServiceActivator Members
		
		public IROService CreateInstance()
		{
			return new UnattendedService();
		}
		#endregion
	}
}
