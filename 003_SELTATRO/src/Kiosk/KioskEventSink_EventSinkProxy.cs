/*
 * Builds server-side event messages for the kiosk event-sink interface and hands them to a server
 * event channel, which delivers them to the event targets given at construction. Every event
 * method follows the same order: initialize the shared base-class message with the interface name
 * and event name, write the parameters by name, finalize the message, then dispatch it together
 * with the sink type and the target set. All event methods reuse that one message object from the
 * base class. Nothing is returned to the caller, and the receivers' replies are not read here.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;
namespace Kiosk {
	///<summary>
	/// KioskEventSink_EventSinkProxy
	/// This class handles dispatching all events defined on a service declaration.
	///</summary>
	[EventSinkProxyAttribute(Name="KioskEventSink", EventSink=typeof(IKioskEventSink))]
	public class KioskEventSink_EventSinkProxy : EventSinkProxy, RemObjects.SDK.IROEventSink, Kiosk.IKioskEventSink {
		/// <summary>
		/// The three arguments go straight to the base class. The event methods below read its
		/// message, event channel and target members, so every event raised on this proxy uses the
		/// same message, channel and targets.
		/// </summary>
		public KioskEventSink_EventSinkProxy(IMessage message, IServerEventChannel channel, IEventTargets eventTargets) : base(message, channel, eventTargets) { }
		/// <summary>
		/// Goes into the header of every event message. It is the same string as the Name given in
		/// the EventSinkProxyAttribute above, and a receiver matches the event against that name.
		/// </summary>
		protected override string ___GetInterfaceName() {
			return "KioskEventSink";
		}

		/// <summary>
		/// Passed to DispatchEvent together with each finished message and the target set.
		/// </summary>
		protected override Type ___GetEventSinkType() {
			return typeof(Kiosk.IKioskEventSink);
		}


		/// <summary>
		/// This event has no parameters, so the message carries only the header written by
		/// InitializeEventMessage before it is finalized.
		/// </summary>
		public virtual void OnStationReset() {
			this.___Message.InitializeEventMessage(___ServerEventChannel, ___GetInterfaceName(), "OnStationReset");
			this.___Message.FinalizeMessage();
			this.___ServerEventChannel.DispatchEvent(this.___Message, ___GetEventSinkType(), this.___EventTargets);
		}
		/// <summary>
		/// Caption is written before DefaultValue, each as an ANSI string stored under its own
		/// name. FinalizeMessage must come after the last write and before DispatchEvent.
		/// </summary>
		public virtual void OnStringPrompt(string Caption, string DefaultValue) {
			this.___Message.InitializeEventMessage(___ServerEventChannel, ___GetInterfaceName(), "OnStringPrompt");
			this.___Message.WriteAnsiString("Caption", Caption);
			this.___Message.WriteAnsiString("DefaultValue", DefaultValue);
			this.___Message.FinalizeMessage();
			this.___ServerEventChannel.DispatchEvent(this.___Message, ___GetEventSinkType(), this.___EventTargets);
		}
		/// <summary>
		/// Has the same wire layout as OnStringPrompt. Only the event name passed to
		/// InitializeEventMessage differs, so a receiver tells the two prompts apart by that name
		/// alone.
		/// </summary>
		public virtual void OnNumberPrompt(string Caption, string DefaultValue) {
			this.___Message.InitializeEventMessage(___ServerEventChannel, ___GetInterfaceName(), "OnNumberPrompt");
			this.___Message.WriteAnsiString("Caption", Caption);
			this.___Message.WriteAnsiString("DefaultValue", DefaultValue);
			this.___Message.FinalizeMessage();
			this.___ServerEventChannel.DispatchEvent(this.___Message, ___GetEventSinkType(), this.___EventTargets);
		}
		/// <summary>
		/// The array goes through the generic Write with its declared type GalleryItem[], so the
		/// serializer knows how to stream each element. The caption is written first.
		/// </summary>
		public virtual void OnGallery(string Caption, Kiosk.GalleryItem[] Items) {
			this.___Message.InitializeEventMessage(___ServerEventChannel, ___GetInterfaceName(), "OnGallery");
			this.___Message.WriteAnsiString("Caption", Caption);
			this.___Message.Write("Items", Items, typeof(Kiosk.GalleryItem[]), StreamingFormat.Default);
			this.___Message.FinalizeMessage();
			this.___ServerEventChannel.DispatchEvent(this.___Message, ___GetEventSinkType(), this.___EventTargets);
		}
		/// <summary>
		/// Buttons use the same MenuItem[] type and the same default streaming format as the OnMenu
		/// items.
		/// </summary>
		public virtual void OnMessageDialog(string Caption, string Text, Kiosk.MenuItem[] Buttons) {
			this.___Message.InitializeEventMessage(___ServerEventChannel, ___GetInterfaceName(), "OnMessageDialog");
			this.___Message.WriteAnsiString("Caption", Caption);
			this.___Message.WriteAnsiString("Text", Text);
			this.___Message.Write("Buttons", Buttons, typeof(Kiosk.MenuItem[]), StreamingFormat.Default);
			this.___Message.FinalizeMessage();
			this.___ServerEventChannel.DispatchEvent(this.___Message, ___GetEventSinkType(), this.___EventTargets);
		}
		/// <summary>
		/// The caption is the only payload of this event.
		/// </summary>
		public virtual void OnIdle(string Caption) {
			this.___Message.InitializeEventMessage(___ServerEventChannel, ___GetInterfaceName(), "OnIdle");
			this.___Message.WriteAnsiString("Caption", Caption);
			this.___Message.FinalizeMessage();
			this.___ServerEventChannel.DispatchEvent(this.___Message, ___GetEventSinkType(), this.___EventTargets);
		}
		public virtual void OnConfirm(string Caption, Kiosk.ListItem[] Items) {
			this.___Message.InitializeEventMessage(___ServerEventChannel, ___GetInterfaceName(), "OnConfirm");
			this.___Message.WriteAnsiString("Caption", Caption);
			this.___Message.Write("Items", Items, typeof(Kiosk.ListItem[]), StreamingFormat.Default);
			this.___Message.FinalizeMessage();
			this.___ServerEventChannel.DispatchEvent(this.___Message, ___GetEventSinkType(), this.___EventTargets);
		}
		/// <summary>
		/// Same layout as OnIdle, a caption and nothing else. The receiver can only tell the two
		/// apart by the event name.
		/// </summary>
		public virtual void OnSignature(string Caption) {
			this.___Message.InitializeEventMessage(___ServerEventChannel, ___GetInterfaceName(), "OnSignature");
			this.___Message.WriteAnsiString("Caption", Caption);
			this.___Message.FinalizeMessage();
			this.___ServerEventChannel.DispatchEvent(this.___Message, ___GetEventSinkType(), this.___EventTargets);
		}
		/// <summary>
		/// The weight is sent as an ANSI string, not as a number, so its formatting is decided
		/// entirely by the caller.
		/// </summary>
		public virtual void OnWeightChange(string Weight) {
			this.___Message.InitializeEventMessage(___ServerEventChannel, ___GetInterfaceName(), "OnWeightChange");
			this.___Message.WriteAnsiString("Weight", Weight);
			this.___Message.FinalizeMessage();
			this.___ServerEventChannel.DispatchEvent(this.___Message, ___GetEventSinkType(), this.___EventTargets);
		}
		/// <summary>
		/// The only event here that carries items without a caption.
		/// </summary>
		public virtual void OnMenu(Kiosk.MenuItem[] Items) {
			this.___Message.InitializeEventMessage(___ServerEventChannel, ___GetInterfaceName(), "OnMenu");
			this.___Message.Write("Items", Items, typeof(Kiosk.MenuItem[]), StreamingFormat.Default);
			this.___Message.FinalizeMessage();
			this.___ServerEventChannel.DispatchEvent(this.___Message, ___GetEventSinkType(), this.___EventTargets);
		}
		/// <summary>
		/// Same payload layout as OnConfirm: a caption followed by a ListItem[] array under the
		/// name "Items".
		/// </summary>
		public virtual void OnList(string Caption, Kiosk.ListItem[] Items) {
			this.___Message.InitializeEventMessage(___ServerEventChannel, ___GetInterfaceName(), "OnList");
			this.___Message.WriteAnsiString("Caption", Caption);
			this.___Message.Write("Items", Items, typeof(Kiosk.ListItem[]), StreamingFormat.Default);
			this.___Message.FinalizeMessage();
			this.___ServerEventChannel.DispatchEvent(this.___Message, ___GetEventSinkType(), this.___EventTargets);
		}
		/// <summary>
		/// The key string is passed through unchanged under the field name "Keys".
		/// </summary>
		public virtual void OnKeys(string Keys) {
			this.___Message.InitializeEventMessage(___ServerEventChannel, ___GetInterfaceName(), "OnKeys");
			this.___Message.WriteAnsiString("Keys", Keys);
			this.___Message.FinalizeMessage();
			this.___ServerEventChannel.DispatchEvent(this.___Message, ___GetEventSinkType(), this.___EventTargets);
		}
	}
}
