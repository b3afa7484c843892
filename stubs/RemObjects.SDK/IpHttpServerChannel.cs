// Stand-in for the RemObjects SDK HTTP server channel: an HttpListener on Port that hands each request to its service's invoker.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

namespace RemObjects.SDK.Server
{
	public class IpHttpServerChannel : Component, IServerChannelInfo
	{
		static readonly Dictionary<string, KeyValuePair<ServiceAttribute, MethodInfo>> invokers = new Dictionary<string, KeyValuePair<ServiceAttribute, MethodInfo>>();

		readonly Dictionary<string, Message> dispatchers = new Dictionary<string, Message>(StringComparer.OrdinalIgnoreCase);
		HttpListener listener;

		public int Port { get; set; }

		public bool SendCrossOriginHeader { get; set; }

		/// <summary>The message kind of each URL path: "bin", "soap", "json".</summary>
		public Dictionary<string, Message> Dispatchers { get { return dispatchers; } }

		public bool Active
		{
			get { return listener != null; }
			set
			{
				if (value && listener == null)
				{
					listener = new HttpListener();
					listener.Prefixes.Add(string.Format("http://+:{0}/", Port));
					listener.Start();
					new Thread(Listen) { IsBackground = true, Name = "IpHttpServerChannel " + Port }.Start(listener);
				}
				else if (!value && listener != null)
				{
					listener.Close();
					listener = null;
				}
			}
		}

		void Listen(object state)
		{
			var http = (HttpListener)state;
			while (http.IsListening)
			{
				HttpListenerContext context;
				try { context = http.GetContext(); }
				catch (Exception) { return; }
				ThreadPool.QueueUserWorkItem(Serve, context);
			}
		}

		void Serve(object state)
		{
			var context = (HttpListenerContext)state;
			var body = new MemoryStream();
			try
			{
				Message template;
				if (!dispatchers.TryGetValue(context.Request.Url.AbsolutePath.Trim('/'), out template))
					throw new InvalidOperationException("No dispatcher for " + context.Request.Url.AbsolutePath);
				var message = template.CreateEmpty();
				message.ReadFromStream(context.Request.InputStream);
				Invoke(message);
				message.WriteToStream(body);
				context.Response.StatusCode = 200;
			}
			catch (Exception ex)
			{
				if (ex is TargetInvocationException) ex = ex.InnerException;
				body = new MemoryStream(Encoding.UTF8.GetBytes(ex.Message));
				context.Response.StatusCode = 500;
			}
			try
			{
				if (SendCrossOriginHeader)
					context.Response.AddHeader("Access-Control-Allow-Origin", "*");
				context.Response.ContentLength64 = body.Length;
				body.WriteTo(context.Response.OutputStream);
				context.Response.Close();
			}
			catch (Exception) { }
		}

		/// <summary>Creates the service through its activator and calls its invoker, which turns the
		/// request into the response. A call answered with roNoResponse still sends its empty reply.</summary>
		void Invoke(Message message)
		{
			var invoker = FindInvoker(message.LibraryName, message.InterfaceName, message.MessageName);
			var service = ((IServiceActivator)System.Activator.CreateInstance(invoker.Key.ActivatorClass)).CreateInstance();
			try
			{
				invoker.Value.Invoke(null, new object[] { service, message, this, null });
			}
			finally
			{
				var disposable = service as IDisposable;
				if (disposable != null) disposable.Dispose();
			}
		}

		/// <summary>Looks among the loaded assemblies for a [Service] of that interface name whose invoker
		/// has Invoke_&lt;method&gt;. Two services of two libraries may share a name and a method, so the
		/// one whose invoker writes the request's library name is taken first.</summary>
		static KeyValuePair<ServiceAttribute, MethodInfo> FindInvoker(string library, string interfaceName, string method)
		{
			string key = library + "." + interfaceName + "." + method;
			lock (invokers)
			{
				KeyValuePair<ServiceAttribute, MethodInfo> found;
				if (invokers.TryGetValue(key, out found))
					return found;
				found = default(KeyValuePair<ServiceAttribute, MethodInfo>);
				foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] types;
					try { types = assembly.GetTypes(); }
					catch (ReflectionTypeLoadException ex) { types = ex.Types; }
					foreach (var type in types)
					{
						var service = type == null ? null : (ServiceAttribute)Attribute.GetCustomAttribute(type, typeof(ServiceAttribute));
						var invoke = service != null && service.Name == interfaceName && service.InvokerClass != null
							? service.InvokerClass.GetMethod("Invoke_" + method, BindingFlags.Public | BindingFlags.Static) : null;
						if (invoke == null) continue;
						if (NamesLibrary(invoke, library))
							return invokers[key] = new KeyValuePair<ServiceAttribute, MethodInfo>(service, invoke);
						if (found.Value == null)
							found = new KeyValuePair<ServiceAttribute, MethodInfo>(service, invoke);
					}
				}
				if (found.Value != null)
					return invokers[key] = found;
			}
			throw new InvalidOperationException(string.Format("Unknown method {0}.{1}.{2}", library, interfaceName, method));
		}

		/// <summary>True when the invoker's code loads the library name as a string (ldstr).</summary>
		static bool NamesLibrary(MethodInfo invoke, string library)
		{
			byte[] il = invoke.GetMethodBody().GetILAsByteArray();
			for (int i = 0; i + 4 < il.Length; i++)
			{
				if (il[i] != 0x72) continue;
				try { if (invoke.Module.ResolveString(BitConverter.ToInt32(il, i + 1)) == library) return true; }
				catch (ArgumentException) { }
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) Active = false;
			base.Dispose(disposing);
		}
	}
}
