// Stand-in for the RemObjects SDK HTTP client channel: posts a message to TargetUrl and reads the reply into it.
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;

namespace RemObjects.SDK
{
	public class IpHttpClientChannel : Component, IClientChannel
	{
		public IpHttpClientChannel() { Timeout = 100000; }

		public string TargetUrl { get; set; }

		/// <summary>Milliseconds to wait for the server.</summary>
		public int Timeout { get; set; }

		public void Dispatch(IMessage message)
		{
			var body = new MemoryStream();
			((Message)message).WriteToStream(body);
			var request = (HttpWebRequest)WebRequest.Create(TargetUrl);
			request.Method = "POST";
			request.ContentType = "application/octet-stream";
			request.Timeout = Timeout;
			request.ReadWriteTimeout = Timeout;
			request.ContentLength = body.Length;
			try
			{
				using (var stream = request.GetRequestStream())
					body.WriteTo(stream);
				using (var response = request.GetResponse())
				using (var reply = new MemoryStream())
				{
					response.GetResponseStream().CopyTo(reply);
					reply.Position = 0;
					((Message)message).ReadFromStream(reply);
				}
			}
			catch (WebException ex) when (ex.Response != null)
			{
				// The server answers a failed call with the error's text.
				using (var reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
					throw new Exception(reader.ReadToEnd(), ex);
			}
		}

		public IAsyncResult AsyncDispatch(IMessage message, AsyncCallback callback, object userData)
		{
			Dispatch(message);
			var result = new CompletedCall(message, userData);
			if (callback != null) callback(result);
			return result;
		}
	}
}
