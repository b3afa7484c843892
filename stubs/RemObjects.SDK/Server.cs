// Stand-in for the RemObjects SDK server side: services, activators, event sink proxies and their attributes.
using System;
using System.ComponentModel;

namespace RemObjects.SDK.Server
{
	public interface IServerChannelInfo { }

	public enum ResponseOptions { Default = 0, roDefault = 0, ClearMessage = 1, roNoResponse = 2 }

	public interface IServiceActivator { IROService CreateInstance(); }

	/// <summary>Names the interface a class serves; the server channel finds it by this name and calls
	/// InvokerClass.Invoke_&lt;method&gt; on an instance made by ActivatorClass.</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class ServiceAttribute : Attribute
	{
		public string Name { get; set; }
		public Type InvokerClass { get; set; }
		public Type ActivatorClass { get; set; }
	}

	public interface ISessionManager { }
	public interface IEventSinkManager { }

	public class Service : Component, IROService
	{
		public Service() { }
		public Service(ISessionManager sessionManager, IEventSinkManager eventSinkManager) { }
	}

	public interface IEventTargets { }

	public interface IServerEventChannel
	{
		void DispatchEvent(IMessage message, Type eventSinkType, IEventTargets targets);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class EventSinkProxyAttribute : Attribute
	{
		public string Name { get; set; }
		public Type EventSink { get; set; }
	}

	public abstract class EventSinkProxy
	{
		protected IMessage ___Message;
		protected IServerEventChannel ___ServerEventChannel;
		protected IEventTargets ___EventTargets;

		protected EventSinkProxy(IMessage message, IServerEventChannel channel, IEventTargets eventTargets)
		{
			___Message = message;
			___ServerEventChannel = channel;
			___EventTargets = eventTargets;
		}

		protected abstract string ___GetInterfaceName();
		protected abstract Type ___GetEventSinkType();
	}
}

namespace RemObjects.SDK.Server.ClassFactories
{
	/// <summary>A new service instance for each call, disposed after it.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class StandardClassFactoryAttribute : Attribute { }
}
