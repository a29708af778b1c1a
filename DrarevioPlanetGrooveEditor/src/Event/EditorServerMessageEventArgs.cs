using System.Collections.Generic;

using Drarevio.PlanetGroove.Editor.Domain;

namespace Drarevio.PlanetGroove.Editor.Event {
    /// <summary>
    /// The event data of the editor server message.
    /// </summary>
    public class EditorServerMessageEventArgs : System.EventArgs {
        /// <summary>
        /// The message list.
        /// </summary>
        public IList<EditorServerMessage> messageList { get; private set; }

        /// <summary>
        /// Create the editor server message event argument.
        /// </summary>
        /// <param name="message">The message.</param>
        public EditorServerMessageEventArgs(EditorServerMessage message) {
            // A null message leaves messageList null rather than empty, so listeners must check
            // for null.
            if(message != null) {
                messageList = new List<EditorServerMessage>();
                messageList.Add(message);
            }
        }

        /// <summary>
        /// Create the editor server message event argument.
        /// </summary>
        /// <param name="messageList">The message list.</param>
        public EditorServerMessageEventArgs(IList<EditorServerMessage> messageList) {
            // The list is kept by reference, not copied, so changes made by the caller show
            // through to listeners.
            this.messageList = messageList;
        }
    }
}
