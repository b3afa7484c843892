// Stand-in for the RemObjects SDK client side: proxies of both generations and the client channel contract.
using System;
using System.Threading;

namespace RemObjects.SDK
{
	public interface IROService { }
	public interface IROService_Async { }

	/// <summary>A message and channel pair that proxies can be built on.</summary>
	public interface IRemoteService
	{
		IMessage Message { get; }
		IClientChannel ClientChannel { get; }
	}

	public interface IClientChannel
	{
		/// <summary>Sends the request and puts the reply into the same message.</summary>
		void Dispatch(IMessage message);
		IAsyncResult AsyncDispatch(IMessage message, AsyncCallback callback, object userData);
	}

	public interface IClientAsyncResult : IAsyncResult
	{
		IMessage Message { get; }
	}

	/// <summary>Base of the generated proxies. Each call takes a fresh message of the given kind, so
	/// proxies that share one message can be used from several threads.</summary>
	public abstract class Proxy : IROService
	{
		readonly IMessage message;
		readonly IClientChannel clientChannel;
		readonly string overrideInterfaceName;

		protected Proxy(IMessage message, IClientChannel clientChannel) : this(message, clientChannel, null) { }

		protected Proxy(IMessage message, IClientChannel clientChannel, string overrideInterfaceName)
		{
			this.message = message;
			this.clientChannel = clientChannel;
			this.overrideInterfaceName = overrideInterfaceName;
		}

		protected Proxy(IRemoteService remoteService) : this(remoteService, null) { }

		protected Proxy(IRemoteService remoteService, string overrideInterfaceName)
			: this(remoteService.Message, remoteService.ClientChannel, overrideInterfaceName) { }

		protected Proxy(Uri uri) : this(uri.ToString()) { }

		protected Proxy(string url) : this(new SoapMessage(), new IpHttpClientChannel { TargetUrl = url }) { }

		public virtual string InterfaceName { get { return __GetInterfaceName(); } }

		public string ActiveInterfaceName { get { return overrideInterfaceName ?? InterfaceName; } }

		public IClientChannel ClientChannel { get { return clientChannel; } }

		protected IMessage ___GetMessage()
		{
			var template = message as Message;
			return template != null ? template.CreateEmpty() : message;
		}

		protected void ___ClearMessage(IMessage message) { message.Clear(); }

		// The older generation of proxies names the same parts with two underscores.
		protected virtual string __GetInterfaceName() { return null; }
		protected string __GetActiveInterfaceName() { return ActiveInterfaceName; }
		protected IClientChannel __ClientChannel { get { return clientChannel; } }
		protected IMessage __GetMessage() { return ___GetMessage(); }
	}

	public abstract class AsyncProxy : Proxy, IROService_Async
	{
		protected AsyncProxy(IMessage message, IClientChannel clientChannel) : base(message, clientChannel) { }
		protected AsyncProxy(IMessage message, IClientChannel clientChannel, string overrideInterfaceName) : base(message, clientChannel, overrideInterfaceName) { }
		protected AsyncProxy(IRemoteService remoteService) : base(remoteService) { }
		protected AsyncProxy(IRemoteService remoteService, string overrideInterfaceName) : base(remoteService, overrideInterfaceName) { }
		protected AsyncProxy(Uri uri) : base(uri) { }
		protected AsyncProxy(string url) : base(url) { }
	}

	/// <summary>A call already finished when it is handed back; End reads the reply from Message.</summary>
	sealed class CompletedCall : IClientAsyncResult
	{
		readonly ManualResetEvent done = new ManualResetEvent(true);

		public CompletedCall(IMessage message, object userData) { Message = message; AsyncState = userData; }

		public IMessage Message { get; private set; }
		public object AsyncState { get; private set; }
		public WaitHandle AsyncWaitHandle { get { return done; } }
		public bool CompletedSynchronously { get { return true; } }
		public bool IsCompleted { get { return true; } }
	}
}
