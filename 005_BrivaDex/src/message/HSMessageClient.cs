/*
 * A component that lets a named client join an HSMessageServer, send messages through it and
 * receive messages from it. Identity must be set before connecting, and it cannot change while
 * connected. Outgoing messages are stamped with that identity and passed to the server's Cast.
 * Incoming messages arrive through MessageReceive and are raised as the MessageReceived event. A
 * separate list records which type codes the client has subscribed to.
 */
namespace BrivaDex.message {

public class HSMessageClient: System.ComponentModel.Component {
/// <summary>
/// Key under which MessageReceived handlers are stored in the component's Events list.
/// </summary>
private static readonly object messageReceived = new object();
private System.ComponentModel.IContainer components;
private bool m_IsConnected;
private string m_Info;
private HSMessageServer m_Site;
private System.Collections.ObjectModel.Collection<object> m_Subscription;
protected override void Dispose(bool disposing) {
try {
if (disposing && components != null) {
components.Dispose();
}
// Subscriptions are cleared and the client is disconnected even when there is no container to
// dispose, and base disposal still runs if either step throws.
ClearSubList();
if (IsConnected) {
Disconnect();
}
}
catch {
throw;

}
finally {
base.Dispose(disposing);
}
}

private void InitializeComponent() {
this.components = new System.ComponentModel.Container();
}
public HSMessageClient() {
m_Subscription = new System.Collections.ObjectModel.Collection<object>();
InitializeComponent();
}
public HSMessageClient(System.ComponentModel.IContainer container) {
if (container == null) {
throw new System.ArgumentNullException("container");
}
container.Add(this);
m_Subscription = new System.Collections.ObjectModel.Collection<object>();
InitializeComponent();
}
public string Identity {
get {
return m_Info;
}

set {
if (!IsConnected)
m_Info = value;
else
throw new System.InvalidOperationException();
}

}
public bool IsConnected {
get {
return m_IsConnected;
}

}
public HSMessageServer ServiceSite {
get {
return m_Site;
}

set {
// Assigning null disconnects the client. Assigning a server while already connected does nothing,
// because Connect returns false.
if (value == null) {
Disconnect();
return;
}
if (string.IsNullOrEmpty(m_Info))
throw new System.NotImplementedException("Identity property is empty");
Connect(value);
}

}
public event System.EventHandler<MessageEventArgs> MessageReceived {
add {
Events.AddHandler(messageReceived, value);
}

remove {
Events.RemoveHandler(messageReceived, value);
}

}
protected virtual void Validate(string identity) {
if (string.IsNullOrEmpty(identity)) {
throw new System.ArgumentNullException("identity");
}
// Because Disconnect clears m_Site, sending after a disconnect throws here.
if (m_Site == null)
throw new System.NotImplementedException("ServiceSite property is empty");
}
public void Broadcast(MessageDocument messageDocument) {
if (messageDocument == null) {
throw new System.ArgumentNullException("messageDocument");
}
Validate(m_Info);
// The caller's document is changed in place, so its Author is overwritten with this client's
// identity.
messageDocument.Author = m_Info;
MessageEventArgs e = new MessageEventArgs(messageDocument);
e.IsBroadcast = true;
OnBroadcast(e);
}
protected virtual void OnBroadcast(MessageEventArgs e) {
m_Site.Cast(e);
}
public void Notify(string target, MessageDocument messageDocument) {
// By default the sender does not ask to wait for the end.
Notify(target,messageDocument,false);
}
public void Notify(string target, MessageDocument messageDocument, bool waitForEnd) {
if (messageDocument == null) {
throw new System.ArgumentNullException("messageDocument");
}
Validate(m_Info);
messageDocument.Author = m_Info;
MessageEventArgs e = new MessageEventArgs(messageDocument);
e.Target = target;
e.IsWaitForEnd = waitForEnd;
OnNotify(e);
}
protected virtual void OnNotify(MessageEventArgs e) {
m_Site.Cast(e);
}
internal void MessageReceive(MessageEventArgs e) {
OnMessageReceive(e);
}
protected virtual void OnMessageReceive(MessageEventArgs e) {
// Messages are dropped silently once the client has no server or the server's main form has been
// disposed.
if (ServiceSite == null || (ServiceSite.MainForm != null && ServiceSite.MainForm.IsDisposed)) {
return;
}
if (Events[messageReceived] != null) {
System.EventHandler<MessageEventArgs> messageReceivedHandler = (System.EventHandler<MessageEventArgs>)Events[messageReceived];
if (IsConnected && ServiceSite != null && ServiceSite.MainForm != null && !ServiceSite.MainForm.IsDisposed && ServiceSite.MainForm.InvokeRequired) {
// When called off the UI thread, all handlers are queued as one call on the form's thread, and
// this method returns without waiting.
ServiceSite.MainForm.BeginInvoke(messageReceivedHandler,this,e);
return;
}
// Otherwise each handler is started on its own asynchronous call, so handlers may run in parallel
// and in any order.
foreach (System.EventHandler<MessageEventArgs> handler in messageReceivedHandler.GetInvocationList())
handler.BeginInvoke(this,e,null,null);
}
}
public bool Connect(HSMessageServer serviceSite) {
if (!m_IsConnected) {
if(serviceSite==null)
throw new System.ArgumentNullException("serviceSite");
this.m_Site = serviceSite;
// The server's TerminalList is the server's record of this client, and Disconnect removes the
// client from it again.
if(!m_Site.TerminalList.Contains(this.Identity))
m_Site.TerminalList.Add(this);
m_IsConnected = true;
return true;
}
else
return false;
}
public bool Disconnect() {
if (m_IsConnected) {
if (m_Site.TerminalList.Contains(this)) {
this.m_Site.TerminalList.Remove(this);
}
m_Site = null;
m_IsConnected = false;
return true;
}
else
return false;
}
public virtual void Subscibe(params object[] paraTypeCode) {
foreach (object obj in paraTypeCode) {
// Codes already in the list are skipped, so each code is stored only once.
if (!m_Subscription.Contains(obj)) {
m_Subscription.Add(obj);
}
}
}
public void Subscibe(System.Collections.Generic.IEnumerable<object> aryTypeCode) {
foreach (object obj in aryTypeCode) {
// A single object cannot convert to IEnumerable<object>, so this call goes to the params overload.
Subscibe(obj);
}
}
public virtual void Unsubscibe(params object[] paraTypeCode) {
foreach (object obj in paraTypeCode) {
// Codes that were never subscribed are ignored.
if (m_Subscription.Contains(obj)) {
m_Subscription.Remove(obj);
}
}
}
public void Unsubscibe(System.Collections.Generic.IEnumerable<object> aryTypeCode) {
foreach (object msgType in aryTypeCode) {
Unsubscibe(msgType);
}
}
public virtual void ClearSubList() {
m_Subscription.Clear();
}
public virtual bool IsSubscibed(object typeCode) {
return m_Subscription.Contains(typeCode);
}
}
}
