/*
 * Wraps one or many server messages so handlers read them through one list property.
 */
using System;
using System.Collections.Generic;

using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class DomainServerMessageEventArgs : EventArgs
{
  public IList<DomainServerMessage> messageList {get; private set;}

  public DomainServerMessageEventArgs(DomainServerMessage message)
  {
    // A null message leaves messageList null rather than an empty list, so handlers must check for
    // null.
    if (message != null) {
      this.messageList = new List<DomainServerMessage>();
      this.messageList.Add(message);
    }
  }

  public DomainServerMessageEventArgs(IList<DomainServerMessage> messageList)
  {
    this.messageList = messageList;
  }
}

}
