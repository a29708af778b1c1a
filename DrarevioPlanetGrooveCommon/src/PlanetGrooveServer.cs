using System;
using System.Text;
using UnityEngine;

namespace Drarevio.PlanetGroove.Common
{
    public abstract class PlanetGrooveServer
    {
        protected const string HEADER_MESSAGE = "{\"MessageWrapper\":";
        protected const string HEADER_MESSAGE_ARGUMENT = "{\"MessageArgumentWrapper\":";
        protected static readonly string[] HEADER_NESTED_MESSAGE = { HEADER_MESSAGE_ARGUMENT };

        private const string PATH_SEPARATOR = "/";
        private const string DOMAIN_NAME = "PlanetGroove";
        /// <summary>
        /// Used when the host is null or empty.
        /// </summary>
        private const string DEFAULT_HOST = "http://localhost";
        /// <summary>
        /// Used only for negative ports; ServerFactory starts its port at -1, so an uninitialised
        /// factory lands here.
        /// </summary>
        private const int DEFAULT_PORT = 8080;

        /// <summary>
        /// Replies must begin with one of these two prefixes exactly, trailing space included, or
        /// ExtractResponseData treats them as invalid.
        /// </summary>
        private const string STATUS_RESULT = "RESULT: ";
        private const string STATUS_MESSAGE = "MESSAGE: ";

        private const string LOG_DELIMITER = " : ";

        // EVENT Declaration
        public Action<object, EventArgs> ServerEvent;

        // Server Information
        private readonly string serverUrl;

        /// <summary>
        /// Returns the base URL built in the constructor, to which CreateRequest appends component
        /// and command.
        /// </summary>
        public string ServerPath
        {
            get
            {
                return serverUrl;
            }
        }

        protected PlanetGrooveServer(string host, int port, string domainName, string serviceName)
        {
            // Determine Host and Port
            UriBuilder builder = new UriBuilder(string.IsNullOrEmpty(host) ? DEFAULT_HOST : host);
            // Only negative ports fall back to the default; 0 and any positive value are kept as
            // given.
            builder.Port = port < 0 ? DEFAULT_PORT : port;

            // Determine Path
            StringBuilder pathBuilder = new StringBuilder();
            if(!string.IsNullOrEmpty(domainName))
            {
                pathBuilder.Append(domainName);
                // Each segment is made to end with a slash, so domain "PlanetGroove" and service
                // "Account" give the path "PlanetGroove/Account/" and CreateRequest can append to
                // it directly.
                if(!domainName.EndsWith(PATH_SEPARATOR))
                {
                    pathBuilder.Append(PATH_SEPARATOR);
                }
            }
            if(!string.IsNullOrEmpty(serviceName))
            {
                pathBuilder.Append(serviceName);
                if(!serviceName.EndsWith(PATH_SEPARATOR))
                {
                    pathBuilder.Append(PATH_SEPARATOR);
                }
            }
            builder.Path = pathBuilder.ToString();

            // Setup Url
            serverUrl = builder.Uri.AbsoluteUri;
        }

        protected WWW CreateRequest(string command, WWWForm form)
        {
            // A null component drops that segment, so the command follows the base URL directly.
            return CreateRequest(null, command, form);
        }

        protected WWW CreateRequest(string component, string command, WWWForm form)
        {
            var builder = new StringBuilder();
            builder.Append(serverUrl);
            if(!string.IsNullOrEmpty(component))
            {
                builder.Append(component).Append(PATH_SEPARATOR);
            }
            builder.Append(command);

            return new WWW(builder.ToString(), form.data);
        }

        /// <summary>
        /// Returns true only when the request has no error and its text starts with "RESULT: ",
        /// with response set to the rest, so "RESULT: 42" yields "42". Every other path sets
        /// response to null and returns false.
        /// </summary>
        protected bool ExtractResponseData(WWW request, out string response)
        {
            if(request == null)
            {
                Log(LogType.Error, "No request to extract response data");
                response = null;
                return false;
            }

            // The transport error is checked first; the body is read only when no error was
            // reported.
            if(string.IsNullOrEmpty(request.error))
            {
                string responseData = request.text;

                if(string.IsNullOrEmpty(responseData))
                {
                    // request.url goes in as the method part, so the log reads the type name, the
                    // URL, a line break and then the text.
                    LogMessage(LogType.Error, request.url, "No response data received");
                    response = null;
                    return false;
                }
                if(responseData.StartsWith(STATUS_RESULT))
                {
                    LogMessage(LogType.Log, request.url, "Result Data Received <{0}>", responseData);
                    response = responseData.Substring(STATUS_RESULT.Length);
                    return true;
                }
                if(responseData.StartsWith(STATUS_MESSAGE))
                {
                    // A message reply is passed on without its prefix and still counts as a
                    // failure to the caller.
                    string messageData = responseData.Substring(STATUS_MESSAGE.Length);
                    HandleResponseMessage(request.url, messageData);
                    response = null;
                    return false;
                }
                LogMessage(LogType.Error, request.url, "Invalid Data Received <{0}>", responseData);
                response = null;
                return false;
            }
            LogMessage(LogType.Error, request.url, "Request Error Received <{0}>", request.error);
            response = null;
            return false;
        }


        /// <summary>
        /// Receives the request URL and the text after "MESSAGE: "; ExtractResponseData returns
        /// false after it, whatever the subclass does.
        /// </summary>
        protected abstract void HandleResponseMessage(string requestURL, string message);


        /// <summary>
        /// Passes this server as the sender and does nothing when no handler is attached.
        /// </summary>
        protected void OnServerEvent(EventArgs arguments)
        {
            // NOTIFY Server Event
            if(ServerEvent != null)
            {
                ServerEvent(this, arguments);
            }
        }

        /// <summary>
        /// Builds a composite format template for LogMessage: names "id" and "name" with prefix
        /// "Load: " and startIndex 1 give "Load: id &lt;{1}&gt;, name &lt;{2}&gt;". A null or empty
        /// name array or a negative startIndex gives null.
        /// </summary>
        protected string GetLogMessage(string[] paramNames, string messagePrefix = null, int startIndex = 0)
        {
            if(paramNames == null || paramNames.Length == 0 || startIndex < 0)
            {
                return null;
            }

            StringBuilder builder = new StringBuilder();
            if(!string.IsNullOrEmpty(messagePrefix))
            {
                builder.Append(messagePrefix);
            }

            int lastIndex = paramNames.Length - 1;
            for(int index = 0; index < paramNames.Length; index++)
            {
                builder.Append(paramNames[index]);
                builder.Append(" <{").Append(startIndex + index).Append("}>");
                if(index < lastIndex)
                {
                    builder.Append(", ");
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// A null argument is sent as a null array, so the message is appended as is and its braces
        /// are never treated as format items.
        /// </summary>
        protected void LogMessage(LogType logType, string message, object argument = null)
        {
            if(argument == null)
            {
                LogMessage(logType, null, message, (object[])null);
            }
            else
            {
                LogMessage(logType, null, message, new[] { argument });
            }
        }

        /// <summary>
        /// Same as above but with a method name placed after the type name.
        /// </summary>
        protected void LogMessage(LogType logType, string method, string message, object argument = null)
        {

            if(argument == null)
            {
                LogMessage(logType, method, message, (object[])null);
            }
            else
            {
                LogMessage(logType, method, message, new[] { argument });
            }
        }

        protected void LogMessage(LogType logType, string message, params object[] arguments)
        {
            LogMessage(logType, null, message, arguments);
        }

        /// <summary>
        /// SetupLog fills in the type name, method and formatted text; Log then routes by level.
        /// </summary>
        protected void LogMessage(LogType logType, string method, string message, params object[] arguments)
        {
            // Setup Logging
            var builder = SetupLog(method, message, arguments);
            Log(logType, builder.ToString());
        }


        /// <summary>
        /// Single-argument forms mirror LogMessage, wrapping a non-null argument into an array.
        /// </summary>
        protected void LogException(Exception exception, string message, object argument = null)
        {
            if(argument == null)
            {
                LogException(exception, null, message, (object[])null);
            }
            else
            {
                LogException(exception, null, message, new[] { argument });
            }
        }

        protected void LogException(Exception exception, string method, string message, object argument = null)
        {

            if(argument == null)
            {
                LogException(exception, method, message, (object[])null);
            }
            else
            {
                LogException(exception, method, message, new[] { argument });
            }
        }

        protected void LogException(Exception exception, string message, params object[] arguments)
        {
            LogException(exception, null, message, arguments);
        }

        /// <summary>
        /// The exception text goes on its own line after the message and is always logged at
        /// Exception level, which Log sends to LogError.
        /// </summary>
        protected void LogException(Exception exception, string method, string message, params object[] arguments)
        {
            // Setup Logging
            var builder = SetupLog(method, message, arguments);
            builder.AppendLine();
            builder.Append(exception);
            Log(LogType.Exception, builder.ToString());
        }


        /// <summary>
        /// Produces "TypeName : method", a line break, then the message; type AccountServer, method
        /// "Load", message "id &lt;{0}&gt;" and argument 5 give "AccountServer : Load" then "id
        /// &lt;5&gt;". With arguments the message must be a valid format string, and with an empty
        /// method the text follows the delimiter on the same line.
        /// </summary>
        private StringBuilder SetupLog(string method, string message, params object[] arguments)
        {
            // Setup Logging
            var builder = new StringBuilder();
            builder.Append(GetType().Name);
            builder.Append(LOG_DELIMITER);
            if(!string.IsNullOrEmpty(method))
            {
                builder.Append(method);
                builder.AppendLine();
            }
            if(arguments == null || arguments.Length == 0)
            {
                builder.Append(message);
            }
            else
            {
                builder.AppendFormat(message, arguments);
            }
            return builder;
        }

        private void Log(LogType logType, string message)
        {
            // Error and Exception go to LogError, Assert and Warning to LogWarning, and Log or any
            // other level is written only in debug builds.
            switch(logType)
            {
                case LogType.Error:
                case LogType.Exception:
                    Debug.LogError(message);
                    break;
                case LogType.Assert:
                case LogType.Warning:
                    Debug.LogWarning(message);
                    break;
                default:
                    if(Debug.isDebugBuild)
                    {
                        Debug.Log(message);
                    }
                    break;
            }
        }
    }
}
