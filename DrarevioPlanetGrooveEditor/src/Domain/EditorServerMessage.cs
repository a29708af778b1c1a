using Drarevio.PlanetGroove.Common.Domain;
using Drarevio.PlanetGroove.Editor.Constant;

namespace Drarevio.PlanetGroove.Editor.Domain {
    /// <summary>
    /// The editor server message.
    /// </summary>
    public sealed class EditorServerMessage {
        /// <summary>
        /// The message code.
        /// </summary>
        public EditorServerMessageCode code { get; set; }

        /// <summary>
        /// The message argument list.
        /// </summary>
        public ServerMessageArgument[] argumentList { private get; set; }

        /// <summary>
        /// Create the editor server message.
        /// </summary>
        public EditorServerMessage() {
        }

        /// <summary>
        /// Create the editor server message with code and argument list.
        /// </summary>
        /// <param name="code">The message code.</param>
        /// <param name="argumentList">The argument list.</param>
        public EditorServerMessage(EditorServerMessageCode code, params ServerMessageArgument[] argumentList) {
            // An empty params call gives an empty array, not null.
            this.code = code;
            this.argumentList = argumentList;
        }

        #region extract method
        /// <summary>
        /// Get the value list from the argument list.
        /// </summary>
        /// <returns>The value list.</returns>
        public object[] GetArguments() {
            // Stays null when there is no argument list, so callers must allow for null as well as
            // empty.
            object[] argumentValueList = null;

            if(argumentList != null) {
                argumentValueList = new object[argumentList.Length];

                // Values keep the argument order, so they line up with the format positions in the
                // message text.
                for(int i=0; i<argumentValueList.Length; i++) {
                    // A null entry in the argument list throws here.
                    argumentValueList[i] = argumentList[i].GetValue();
                }
            }
            return argumentValueList;
        }
        #endregion extract method
    }
}
