using System.Diagnostics;
using System.Text;
using UnityEngine.Assertions;

namespace Drarevio.Library.Debug {
    /// <summary>
    /// A utility class for custom assert, log and assertion handling.
    /// </summary>
    public static class DrarevioDebug {

        #region FIELDS AND PROPERTIES

        private const string DEFAULT_MESSAGE = "Assertion failed!";
        
        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Custom assert method that works only in DEBUG mode.
        /// </summary>
        /// <param name="target">Unexpectedly null UnityEngine.Object</param>
        [Conditional("DEBUG"), Conditional("UNITY_EDITOR")]
        public static void AssertEx(object target) {
            AssertEx(target != null, string.Format("A UnityEngine.Object of type {0} was unexpectedly null!", target != null ? target.GetType().Name : "object"), UnityEngine.Debug.isDebugBuild);
        }

        /// <summary>
        /// Custom assert method that works only in DEBUG mode.
        /// </summary>
        /// <param name="target">Unexpectedly null UnityEngine.Object</param>
        /// <param name="message">Message that logs an error</param>
        [Conditional("DEBUG"), Conditional("UNITY_EDITOR")]
        public static void AssertEx(object target, string message) {
            AssertEx(target != null, message, UnityEngine.Debug.isDebugBuild);
        }

        /// <summary>
        /// Custom assert method that works only in DEBUG mode.
        /// </summary>
        /// <param name="target">Unexpectedly null UnityEngine.Object</param>
        /// <param name="message">Message that logs an error</param>
        /// <param name="debugBreak">If a debug.break occurs</param>
        [Conditional("UNITY_EDITOR"), Conditional("DEBUG")]
        public static void AssertEx(object target, string message, bool debugBreak) {
            AssertEx(target != null, message, debugBreak);
        }

        /// <summary>
        /// Custom assert method that works only in DEBUG mode.
        /// </summary>
        /// <param name="expression">Given boolean assertion</param>
        [Conditional("DEBUG"), Conditional("UNITY_EDITOR")]
        public static void AssertEx(bool expression) {
            AssertEx(expression, DEFAULT_MESSAGE, UnityEngine.Debug.isDebugBuild);
        }

        /// <summary>
        /// Custom assert method that works only in DEBUG mode.
        /// </summary>
        /// <param name="expression">Given boolean assertion</param>
        /// <param name="message">Message that logs an error</param>
        [Conditional("UNITY_EDITOR"), Conditional("DEBUG")]
        public static void AssertEx(bool expression, string message) {
            AssertEx(expression, message, UnityEngine.Debug.isDebugBuild);
        }

        /// <summary>
        /// Custom assert method that works only in DEBUG mode.
        /// </summary>
        /// <param name="expression">Given boolean assertion</param>
        /// <param name="message">Message that logs an error</param>
        /// <param name="debugBreak">If a debug.break occurs</param>
        [Conditional("DEBUG"), Conditional("UNITY_EDITOR")]
        public static void AssertEx(bool expression, string message, bool debugBreak) {
            TryDebugBreak(!expression && debugBreak, message);
            Assert.IsTrue(expression, message);
        }

        /// <summary>
        /// Introduces a break in debug mode if the assertion is up.
        /// </summary>
        /// <param name="wanted">If a debug.break is desired</param>
        /// <param name="message">Assertion error message</param>
        [Conditional("DEBUG"), Conditional("UNITY_EDITOR")]
        private static void TryDebugBreak(bool wanted, string message){
#if DEBUG || UNITY_EDITOR
            if (UnityEngine.Debug.isDebugBuild && wanted) {
                Pause(string.IsNullOrEmpty(message) ? DEFAULT_MESSAGE : message);
            }
#endif
        }

        /// <summary>
        /// Custom log method that works only in DEBUG mode.
        /// </summary>
        /// <param name="message">Parameter message to log with an internal breakline</param>
        [Conditional("UNITY_EDITOR"), Conditional("DEBUG")]
        public static void Log(params object[] message) {
#if DEBUG || UNITY_EDITOR
            UnityEngine.Debug.Log(string.Format(GetFormattedText(message.Length, "Log"), message));
#endif
        }

        /// <summary>
        /// Custom log warning method that works only in DEBUG and RELEASE modes.
        /// </summary>
        /// <param name="message">Parameter message to log with an internal breakline</param>
        [Conditional("DEBUG"), Conditional("RELEASE"), Conditional("UNITY_EDITOR")]
        public static void LogWarning(params object[] message) {
#if DEBUG || RELEASE || UNITY_EDITOR
            UnityEngine.Debug.LogWarning(string.Format(GetFormattedText(message.Length, "Warning"), message));
#endif
        }

        /// <summary>
        /// Custom log error method that works only in DEBUG, RELEASE and FINAL modes.
        /// </summary>
        /// <param name="message">Parameter message to log with an internal breakline</param>
        [Conditional("DEBUG"), Conditional("RELEASE"), Conditional("FINAL"), Conditional("UNITY_EDITOR")]
        public static void LogError(params object[] message) {
            UnityEngine.Debug.LogError(string.Format(GetFormattedText(message.Length, "Error"), message));
        }

        /// <summary>
        /// Custom pause method that works only in the editor.
        /// </summary>
        /// <param name="message">Message to log with an internal breakline.</param>
        [Conditional("UNITY_EDITOR")]
        public static void Pause(params object[] message) {
#if UNITY_EDITOR
            UnityEngine.Debug.Log(string.Format(GetFormattedText(message.Length, "Break"), message));
            UnityEngine.Debug.Break();
#endif
        }

        #endregion

        #region AUXILIAR METHODS

        /// <summary>
        /// String builder to avoid excessive boxing and garbage.
        /// </summary>
        private static StringBuilder stringFormatter { get; set; }

        /// <summary>
        /// Builds a logging formatted message for each throw.
        /// </summary>
        /// <param name="count">Number of values to append</param>
        /// <param name="prefix">Logging method prefix</param>
        public static string GetFormattedText(int count, string prefix){
            if (stringFormatter == null) { stringFormatter = new StringBuilder(); }
            if (stringFormatter.Length > 0) {
                stringFormatter.Remove(0, stringFormatter.Length );
            }
            
            stringFormatter.Append(string.Format("[DrarevioDebug.{0}] ", prefix));

            if (count > 0) {
                for (int i= 0; i < count; ++i) {
                    stringFormatter.Append(string.Format("{0}{1}{2} ", "{", i, "}"));
                }
                stringFormatter.AppendLine("");
                return stringFormatter.ToString();
            }else {
                return string.Empty;
            }
        }

        #endregion
    }
}
