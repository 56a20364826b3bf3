/*
 * Sends form-encoded HTTPS POST requests, plus one GET, to account, workspace, device-linking,
 * sharing, mail and notification endpoints, and returns each raw response body to the caller as a
 * string. Each request method first reads the proxy settings from ConfigurationReaderWriter. When
 * the mode is Manual or AutoDetect and a proxy password is required, it installs a credentialed
 * WebProxy as the process-wide WebRequest.DefaultWebProxy, which every later request in the
 * process then uses. Each POST builds an "a=b&c=d" body with HttpUtility.UrlEncode on each caller
 * value, encodes it as UTF-8, sets ContentType and ContentLength, writes and closes the request
 * stream, and reads the reply to its end. Errors are traced through TraceWriter and turned into
 * "", so a string-returning caller cannot tell a failed call from an empty reply. GetHDDSignature
 * supplies the machine id that the status, link and unlink calls send.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Net;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Web;
namespace RenveNex
{
	/// <summary>
	/// Declares no fields, so an instance carries no state between calls and any number can be
	/// created. The only thing one call leaves behind for the next is the static
	/// WebRequest.DefaultWebProxy that it may replace. Each public method is synchronous and blocks
	/// its caller until the server answers or the request fails.
	/// </summary>
	internal class IDSScriptCallHandler
	{
		#region Explanation
		//This file is to Call Scripts.
		#endregion

		#region CallScriptGET(GetAccountproperties)
		// to get data from the web server
		public string CallScriptGET(string strWebAddress)
		{
            // Uses the default method (GET) against the exact address given, with no body. It
            // returns the full response decoded by StreamReader, which reads UTF-8 unless a byte
            // order mark says otherwise. An unreachable host, a malformed address or an HTTP error
            // status all end in the catch below.
            try
            {

                // The proxy mode string is compared exactly, including case, with the names of the
                // Manual and AutoDetect enum values. The password flag must be the literal "True";
                // "true" or "TRUE" do not match. When the mode matches but no password is
                // required, DefaultWebProxy is left as it already was, whether from an earlier
                // call in this class or from the system default.
                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        // The address is server + ":" + port. For example, a server "proxyhost"
                        // and a port "8080" give "proxyhost:8080". A port value that is not a
                        // number, or an empty server, makes this constructor throw, and the catch
                        // then returns "".
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        // Setting DefaultWebProxy is process-wide. Every WebRequest created
                        // afterwards anywhere in the process goes through this proxy, with these
                        // credentials, until something assigns the property again.
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                // WebRequest.Create chooses the request class from the URI scheme. An address
                // without a scheme, or with one that has no registered handler, throws here before
                // any network traffic.
                WebRequest reqPost = WebRequest.Create(strWebAddress);
                reqPost.PreAuthenticate = true;
                // GetResponse blocks until the response headers arrive or the timeout elapses. For
                // http and https it throws WebException both for transport failures and for error
                // statuses such as 404 or 500, so a server-side error also lands in the catch.
                WebResponse rspPost = reqPost.GetResponse();

                Stream StreamRS = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(StreamRS);
                string strResponse = stIn.ReadToEnd();

                // Closing the reader also closes the response stream under it, and closing the
                // response releases the connection. If ReadToEnd throws, these lines are skipped
                // and the objects are left for the garbage collector.
                stIn.Close();
                rspPost.Close();
                return strResponse;
            }
            catch
            {
                // Only the URL is written, without the exception message, so this trace alone does
                // not show whether the lookup, the connection, the HTTP status or the read failed.
                TraceWriter.WriteFailureTrace("Caught while GETing URL: " + strWebAddress);
                return "";
            }
		}
		#endregion

        #region CallScriptPost
        // to postdata to the web server
        public string CallScriptPost(string strURL, string strInfoToPost)
        {
            // Generic POST: strInfoToPost becomes the body exactly as given, with no escaping
            // here. Callers must pass an already form-encoded string such as "a=1&b=x%26y"; a raw
            // "&" inside a value would split it into two fields on the server.
            try
            {

                // Reads the proxy mode once into a local and reuses it for both comparisons, so a
                // concurrent change to the setting cannot make the two checks disagree.
                string proxySettings = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings();

                if (proxySettings == PreferencesFunctionality.CommonValues.Manual.ToString() || proxySettings == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }
                else
                {
                    // This is the only method here that clears the default proxy when the mode is
                    // neither Manual nor AutoDetect. After it runs, the other methods in this
                    // class, which never reset the property, also go direct until a credentialed
                    // proxy is installed again.
                    WebRequest.DefaultWebProxy = null;
                }

                WebRequest reqPost = WebRequest.Create(strURL);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;

                string strParams = strInfoToPost;
                // ContentLength must be the byte count, not the character count. Since this body
                // is not escaped here, any non-ASCII text in it grows on encoding: "é" is one
                // character but two UTF-8 bytes.
                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                // Both headers have to be set before GetRequestStream. Once the request stream has
                // been obtained, changing them throws InvalidOperationException.
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                // The whole body is written in one call, and the stream is closed before
                // GetResponse so the request is complete. If fewer bytes than ContentLength were
                // written, the request could not be finished and GetResponse would fail.
                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                // The stPost variable is reused for the response stream. The request stream was
                // already closed above, so nothing is lost by overwriting it.
                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                // Reader, stream and response are closed in that order. The stream is already
                // closed by the reader, and a second Close on a stream is allowed and does
                // nothing.
                stIn.Close();
                stPost.Close();
                rspPost.Close();

                return strResponse;
            }
            catch (Exception ex)
            {
                // A failed name lookup is matched on the request's status, whatever the language
                // of the framework's message.
                if (ex is WebException && ((WebException)ex).Status == WebExceptionStatus.NameResolutionFailure)
                    EVSAPI.previousNetStatus = EVSAPI.PreviousNetStatus.NotConnected;

                // Unlike the GET method, this trace carries the URL, the exception message and the
                // stack trace, so the failing stage can be seen.
                TraceWriter.WriteFailureTrace("Caught while posting URL: " + strURL + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace);
               return "";
            }
        }
        #endregion

        #region SendMail
        // to postdata to the web server
        public string SendMail(string strSenderEmail, string strSubject, string strContent, string strRecepientMail)
        {
            // Posts a notification to a fixed endpoint with four form fields and returns the
            // server's reply unchanged. That reply is also written in full to the informative
            // trace. Each of the four values is URL-encoded separately, so "&" or "=" inside the
            // subject or content cannot break the field layout.
            try
            {
                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                string strURL = "https://webdav.mailrelay.example/cgi-bin/Notify_unicode";
                WebRequest reqPost = WebRequest.Create(strURL);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;
                string strParams = "EMAIL=";
                strParams += HttpUtility.UrlEncode(strRecepientMail);
                strParams += "&SUBJECT=";
                strParams += HttpUtility.UrlEncode(strSubject);
                strParams += "&CONTENT=";
                strParams += HttpUtility.UrlEncode(strContent);
                strParams += "&user_email=";
                strParams += HttpUtility.UrlEncode(strSenderEmail);
                // Every value was URL-encoded above, so the body is ASCII and its byte length
                // equals its character length. A non-ASCII "é" in the content became "%c3%a9", six
                // ASCII bytes.
                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                // The whole response goes into the informative trace before it is returned, so a
                // large reply makes a large trace entry.
                TraceWriter.WriteInformativeTrace("Send mail response is: " + strResponse);

                stIn.Close();
                stPost.Close();
                rspPost.Close();

                return strResponse;
            }
            catch (Exception ex)
            {
                // The failure trace is generic; the message and stack trace follow as a separate
                // informative entry, so the two lines must be read together.
                TraceWriter.WriteFailureTrace("Caught while send error report");
                TraceWriter.WriteInformativeTrace(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace);
                // "" on any failure, including an HTTP error status raised as WebException by
                // GetResponse.
                return "";
            }
        }
        #endregion

        #region SendMailJSP
        // to postdata to the web server
        public void SendMailJSP(string strSenderEmail, string strSubject, string strContent, string strRecepientMail)
        {
            // Same request pattern as SendMail but with a different fixed endpoint and returning
            // nothing. The server's reply is visible only in the informative trace, and failures
            // only in the failure trace.
            try
            {
                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                // The endpoint is https, so the email and content go over the wire encrypted.
                string strURL = "https://www.vendorsite.example/support/jsp/appl_err_rep.jsp";
                WebRequest reqPost = WebRequest.Create(strURL);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;
                // Here EMAIL carries strSenderEmail, whereas SendMail puts the recipient into
                // EMAIL. The body holds just the EMAIL and CONTENT fields.
                string strParams = "EMAIL=";
                strParams += HttpUtility.UrlEncode(strSenderEmail);
                strParams += "&CONTENT=";
                strParams += HttpUtility.UrlEncode(strContent);
                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                // The reply is logged but not returned, so a caller has no way to check what the
                // server said.
                TraceWriter.WriteInformativeTrace("Send mail response is: " + strResponse);

                stIn.Close();
                stPost.Close();
                rspPost.Close();

            }
            catch (Exception ex)
            {
                // The message, a newline and the stack trace are written as three separate
                // informative trace entries after the failure line.
                TraceWriter.WriteFailureTrace("Caught while send error report");
                TraceWriter.WriteInformativeTrace(ex.Message);
                TraceWriter.WriteInformativeTrace(Environment.NewLine);
                TraceWriter.WriteInformativeTrace(ex.StackTrace);
            }
        }
        #endregion

        #region ScriptPostAccInfo(used for Signup/Login/RecoverAccount)
        // to postdata to the web server
        public string ScriptPostAccInfo(string userId, string password, bool accessTokenRequired)
        {
            // Posts username and password to the host and path held in the AccInfororSharinLink
            // resource and returns the server's reply unchanged. With accessTokenRequired set, an
            // extra access_token field is sent. Both credentials are URL-encoded: a user "a b"
            // with password "p&q" gives "username=a+b&password=p%26q".
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                // The resource value is passed to UriBuilder as the host part with the https
                // scheme and no explicit port, so the scheme's default port applies.
                UriBuilder urlBuilder = new UriBuilder("https", Properties.Resources.AccInfororSharinLink);
                string url = urlBuilder.ToString();
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;

                string strParams = "username=";
                strParams += HttpUtility.UrlEncode(userId);
                strParams += "&password=";
                strParams += HttpUtility.UrlEncode(password);

                // When the flag is true, "&access_token=Y" is appended ("Y" needs no escaping).
                // When it is false, the field is absent altogether rather than sent as another
                // value.
                if (accessTokenRequired)
                {
                    strParams += "&access_token=";
                    strParams += HttpUtility.UrlEncode("Y");
                }

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                // The trace names this method, but ScriptPostForSharing and several later methods
                // write the same text, so a trace line with this label may come from any of them.
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostAccInfo ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }

        #endregion

        #region CallScriptPostGetWorkspaces
        // to postdata to the web server
        public string CallScriptPostGetWorkspaces(string userId, string password)
        {
            // Posts only the username and password to a fixed workspace status path and returns
            // the reply unchanged. "" is returned for any failure, including an HTTP error status.
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                // The host and path are written out here rather than read from resources, so
                // moving this endpoint means editing this line and the matching ones in the
                // unshare, rename, move and new-account methods.
                UriBuilder urlBuilder = new UriBuilder("https", "www.cloudapp.example/workspacesapp/getStatus");
                string url = urlBuilder.ToString();
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;

                string strParams = "username=";
                strParams += HttpUtility.UrlEncode(userId);
                strParams += "&password=";
                strParams += HttpUtility.UrlEncode(password);

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                // This trace text is the same one used by the unshare, rename, move, computer
                // status and installation methods, so a trace line alone does not say which of
                // them failed.
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostGetComputerSetting ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }

        #endregion

        #region CallScriptPostUnshareWorkspaces
        // to postdata to the web server
        public string CallScriptPostUnshareWorkspaces(string userId, string password, List<string> subAccountNames)
        {
            // Sends the credentials plus one subaccounts[] field per name in subAccountNames and
            // returns the reply unchanged. An empty list sends just the credentials. A null list
            // makes the foreach throw, and the method returns "".
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                UriBuilder urlBuilder = new UriBuilder("https", "www.cloudapp.example/workspacesapp/unshare");
                string url = urlBuilder.ToString();
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;

                string strParams = "username=";
                strParams += HttpUtility.UrlEncode(userId);
                strParams += "&password=";
                strParams += HttpUtility.UrlEncode(password);

                // The key "subaccounts[]" is a literal and is not escaped; only the names are. For
                // example, ["A", "B c"] appends "&subaccounts[]=A&subaccounts[]=B+c". Duplicate
                // names are sent as they are, once per occurrence.
                foreach (string subAccountName in subAccountNames)
                {
                    strParams += "&subaccounts[]=";
                    strParams += HttpUtility.UrlEncode(subAccountName);
                }

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostGetComputerSetting ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }

        #endregion

        #region CallScriptPostRenameWorkspaces
        // to postdata to the web server
        public string CallScriptPostRenameWorkspaces(string userId, string password, string fromPath, string toPath, List<string> subAccountNames)
        {
            // Same body as the unshare call, followed by from and to fields carrying the old and
            // new paths. The reply is returned unchanged.
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                UriBuilder urlBuilder = new UriBuilder("https", "www.cloudapp.example/workspacesapp/rename");
                string url = urlBuilder.ToString();
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;

                string strParams = "username=";
                strParams += HttpUtility.UrlEncode(userId);
                strParams += "&password=";
                strParams += HttpUtility.UrlEncode(password);

                // Sub-account fields come before from and to. In a form body the order of distinct
                // keys does not change their meaning, but repeated subaccounts[] values reach the
                // server in list order.
                foreach (string subAccountName in subAccountNames)
                {
                    strParams += "&subaccounts[]=";
                    strParams += HttpUtility.UrlEncode(subAccountName);
                }

                // Each path is URL-encoded, so "/" and "\" become "%2f" and "%5c". For example,
                // "Docs/a b" is sent as "Docs%2fa+b".
                strParams += "&from=";
                strParams += HttpUtility.UrlEncode(fromPath);
                strParams += "&to=";
                strParams += HttpUtility.UrlEncode(toPath);

                // Only the encoded from and to values are traced; the credentials in the same body
                // are kept out of the trace.
                TraceWriter.WriteInformativeTrace("from=" + HttpUtility.UrlEncode(fromPath) + "&to=" + HttpUtility.UrlEncode(toPath));

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostGetComputerSetting ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }

        #endregion

        #region CallScriptPostMoveWorkspaces
        // to postdata to the web server
        public string CallScriptPostMoveWorkspaces(string userId, string password, string fromPath, string toPath)
        {
            // Posts the credentials, the target path as "to" and one source path as "from[]". The
            // reply is returned unchanged.
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                UriBuilder urlBuilder = new UriBuilder("https", "www.cloudapp.example/workspacesapp/move");
                string url = urlBuilder.ToString();
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;

                string strParams = "username=";
                strParams += HttpUtility.UrlEncode(userId);
                strParams += "&password=";
                strParams += HttpUtility.UrlEncode(password);

                // The to field precedes from[] here, the reverse of the rename call. Only one
                // from[] value is ever added, because the method takes a single fromPath.
                strParams += "&to=";
                strParams += HttpUtility.UrlEncode(toPath);
                strParams += "&from[]=";
                strParams += HttpUtility.UrlEncode(fromPath);

                // Traces the encoded paths without the credentials, as the rename call does.
                TraceWriter.WriteInformativeTrace("to=" + HttpUtility.UrlEncode(toPath) + "&from[]=" + HttpUtility.UrlEncode(fromPath));

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostGetComputerSetting ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }

        #endregion

        #region CallScriptPostGetComputerStatus
        // to postdata to the web server
        public string CallScriptPostGetComputerStatus(string userId, string password)
        {
            // Posts the credentials and this machine's id, from GetHDDSignature, to the host held
            // in LinkStatusLink. It returns the server's reply about this computer unchanged.
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                UriBuilder urlBuilder = new UriBuilder("https", Properties.Resources.LinkStatusLink);
                string url = urlBuilder.ToString();
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;
                string strParams = "username=";
                strParams += HttpUtility.UrlEncode(userId);
                strParams += "&password=";
                strParams += HttpUtility.UrlEncode(password);
                strParams += "&id=";
                // GetHDDSignature catches its own exceptions and returns a fallback id. A WMI
                // failure therefore changes the id that is sent rather than ending this call in
                // the catch.
                strParams += HttpUtility.UrlEncode(GetHDDSignature());

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostGetComputerSetting ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }

        #endregion

        #region CallScriptPostLink
        // to postdata to the web server
        public string CallScriptPostLink(string userId, string password)
        {
            // Sends the credentials, the machine name, a fixed type "0" and the machine id to the
            // LinkComputer host. The reply is returned unchanged.
            try
            {
                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                UriBuilder urlBuilder = new UriBuilder("https", Properties.Resources.LinkComputer);
                string url = urlBuilder.ToString();
                WebRequest httpReq = WebRequest.Create(url);
                httpReq.Method = "POST";
                httpReq.PreAuthenticate = true;
                string strData = "username=";
                strData += HttpUtility.UrlEncode(userId);
                strData += "&password=";
                strData += HttpUtility.UrlEncode(password);
                strData += "&name=";
                // Environment.MachineName is the local NetBIOS computer name. Two computers with
                // the same name differ only by the id field below.
                strData += HttpUtility.UrlEncode(Environment.MachineName);
                strData += "&type=";
                strData += HttpUtility.UrlEncode("0");
                strData += "&id=";
                // The id must match what the status and unlink calls send for the same machine.
                // All three call GetHDDSignature, so they agree as long as it returns the same
                // value each time.
                strData += HttpUtility.UrlEncode(GetHDDSignature());
                byte[] byteData = Encoding.UTF8.GetBytes(strData);
                httpReq.ContentType = "application/x-www-form-urlencoded";
                httpReq.ContentLength = byteData.Length;

                Stream stPost = httpReq.GetRequestStream();
                stPost.Write(byteData, 0, byteData.Length);
                stPost.Close();

                WebResponse httpResp = httpReq.GetResponse();

                stPost = httpResp.GetResponseStream();
                StreamReader rdrStream = new StreamReader(stPost);
                String strResponse = rdrStream.ReadToEnd();

                rdrStream.Close();
                stPost.Close();
                httpResp.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in CallScriptPostLink ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }
        #endregion

        #region CallScriptPostUnLink
        // to postdata to the web server
        public string CallScriptPostUnLink(string userId, string password)
        {
            // Sends the same five fields as CallScriptPostLink, but to the UnLinkComputer host,
            // and returns the reply unchanged.
            try
            {
                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }
      
                // The body is built before the request here, unlike the link call. Either order is
                // valid, because only the headers must be set before GetRequestStream.
                string strData = "username=";
                strData += HttpUtility.UrlEncode(userId);
                strData += "&password=";
                strData += HttpUtility.UrlEncode(password);
                strData += "&name=";
                strData += HttpUtility.UrlEncode(Environment.MachineName);
                strData += "&type=";
                strData += HttpUtility.UrlEncode("0");
                strData += "&id=";
                strData += HttpUtility.UrlEncode(GetHDDSignature());

                UriBuilder urlBuilder = new UriBuilder("https", Properties.Resources.UnLinkComputer);
                string url = urlBuilder.ToString();
                WebRequest httpReq = WebRequest.Create(url);
                httpReq.Method = "POST";
                httpReq.PreAuthenticate = true;
                byte[] byteData = Encoding.UTF8.GetBytes(strData);
                httpReq.ContentType = "application/x-www-form-urlencoded";
                httpReq.ContentLength = byteData.Length;

                Stream stPost = httpReq.GetRequestStream();
                stPost.Write(byteData, 0, byteData.Length);
                stPost.Close();

                WebResponse httpResp = httpReq.GetResponse();

                stPost = httpResp.GetResponseStream();
                StreamReader rdrStream = new StreamReader(stPost);
                String strResponse = rdrStream.ReadToEnd();

                rdrStream.Close();
                stPost.Close();
                httpResp.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in CallScriptPostUnlink ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }
        #endregion

        #region ScriptPostForForgotPassword
        // to postdata to the web server
        public string ScriptPostForForgotPassword(string userId)
        {
            // Sends one field, email, whose value is the userId argument, to the
            // ForgotPasswordLink host, and returns the reply unchanged.
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                UriBuilder urlBuilder = new UriBuilder("https", Properties.Resources.ForgotPasswordLink);
                string url = urlBuilder.ToString();
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;
                // The field name is email, not username, so the server reads the account
                // identifier under a different key here than in the login calls.
                string strParams = "email=";
                strParams += HttpUtility.UrlEncode(userId);

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostForForgotPassword ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }
        #endregion

        #region ScriptPostForFBLogin
        // to postdata to the web server
        public string ScriptPostForFBLogin(string access_code)
        {
            // Posts the access token and a fixed v=1 to the FacebookLogin host and returns the
            // reply unchanged. "" is returned for any failure, with a trace that names the login
            // script.
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                UriBuilder urlBuilder = new UriBuilder("https", Properties.Resources.FacebookLogin);
                string url = urlBuilder.ToString();
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;

                // The argument is named access_code but is sent under the key access_token,
                // URL-encoded so that "+", "/" or "=" in a token survive the form body.
                string strParams = "access_token=";
                strParams += HttpUtility.UrlEncode(access_code);
                strParams += "&v=";
                strParams += HttpUtility.UrlEncode("1");


                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in Facebook Login Script ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }
        #endregion

        #region ScriptPostForFBLogin(Encryption)
        // to postdata to the web server
        public string ScriptPostForFBLogin(string access_code, string strEncType, string strEncKey)
        {
            // Same request as the one-argument overload, plus a configtype field. When the type is
            // anything other than "DEFAULT", the key is sent twice, as pvtkey and pvtkeyconfirm.
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                UriBuilder urlBuilder = new UriBuilder("https", Properties.Resources.FacebookLogin);
                string url = urlBuilder.ToString();
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;

                string strParams = "access_token=";
                strParams += HttpUtility.UrlEncode(access_code);
                strParams += "&v=";
                strParams += HttpUtility.UrlEncode("1");
                strParams += "&configtype=";
                strParams += HttpUtility.UrlEncode(strEncType);
                // The comparison is exact and case-sensitive: "default" adds the key fields. A
                // null strEncType also adds them, because HttpUtility.UrlEncode(null) returns
                // null, which appends as nothing, leaving "&configtype=" empty.
                if (strEncType != "DEFAULT")
                {
                    // The same key goes into both fields, so the server's check that the two match
                    // always passes for calls from here.
                    strParams += "&pvtkey=";
                    strParams += HttpUtility.UrlEncode(strEncKey);
                    strParams += "&pvtkeyconfirm=";
                    strParams += HttpUtility.UrlEncode(strEncKey);
                }


                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in Facebook Login Script ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }
        #endregion

        #region ScriptPostForFBLink
        // to postdata to the web server
        public string ScriptPostForFBLink(string strUserName, string strPassword, string signed_request)
        {
            // Sends a signed request together with the account username and password to the
            // FacebookLinkURL host and returns the reply unchanged.
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                UriBuilder urlBuilder = new UriBuilder("https", Properties.Resources.FacebookLinkURL);
                string url = urlBuilder.ToString();
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;

                // signed_request is URL-encoded like the other values, so any "." or "=" in it
                // arrives unchanged after decoding on the server.
                string strParams = "signed_request=";
                strParams += HttpUtility.UrlEncode(signed_request);
                strParams += "&username=";
                strParams += HttpUtility.UrlEncode(strUserName);
                strParams += "&password=";
                strParams += HttpUtility.UrlEncode(strPassword);

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in FB Link script ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }
        #endregion

        #region ScriptPostForSharing
        // to postdata to the web server
        public string ScriptPostForSharing(string userId, string password, string strFilePath)
        {
            // Posts the credentials and one path to the SharingURL host and returns the reply
            // unchanged. The path is sent as given, with no slash conversion.
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                UriBuilder urlBuilder = new UriBuilder("https", Properties.Resources.SharingURL);
                string url = urlBuilder.ToString();
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;

                string strParams = "username=";
                strParams += HttpUtility.UrlEncode(userId);
                strParams += "&password=";
                strParams += HttpUtility.UrlEncode(password);
                strParams += "&path=";
                // Backslashes are escaped, not converted: "Docs\a b.txt" becomes "Docs%5ca+b.txt".
                // ScriptPostForVideoConversion, by contrast, converts "\" to "/" first.
                strParams += HttpUtility.UrlEncode(strFilePath);

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostAccInfo ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }

        #endregion

        #region ScriptPostForVideoConversion
        // to postdata to the web server
        public string ScriptPostForVideoConversion(string userId, string password, string strFilePath)
        {
            // Sends the credentials, one p field for each path and, unless the stored encryption
            // key is "DEFAULT", a pvtkey field. The reply is traced and returned. A null
            // strFilePath throws at the Replace, and the method returns "".
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                UriBuilder urlBuilder = new UriBuilder("https", Properties.Resources.VideoConversionUrl);
                string url = urlBuilder.ToString();
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;

                string strParams = "username=";
                strParams += HttpUtility.UrlEncode(userId);
                strParams += "&password=";
                strParams += HttpUtility.UrlEncode(password);

                // Every backslash becomes "/" before splitting, so Windows-style paths reach the
                // server with forward slashes.
                strFilePath = strFilePath.Replace("\\", "/");
                // Paths are separated by "||" and empty entries are kept. For example, "a\b||c"
                // yields ["a/b", "c"], while "" or a trailing "||" yields an empty entry that is
                // still sent.
                string[] filePaths = strFilePath.Split(new string[] { "||" }, StringSplitOptions.None);

                // For ["a/b", "c"] this appends "&p=a%2fb&p=c"; UrlEncode turns "/" into "%2f".
                for (int i = 0; i < filePaths.Length; i++)
                {
                    strParams += "&p=";
                    strParams += HttpUtility.UrlEncode(filePaths[i]);
                }

                // The key is looked up per userId from the authorization configuration, so it
                // follows whichever account is passed in, not the current login.
                string encKey = ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptionKey(userId);

                // Only the exact string "DEFAULT" suppresses the key field; any other value,
                // including an empty one, is sent as pvtkey.
                if (encKey != "DEFAULT")
                {
                    strParams += "&pvtkey=";
                    strParams += HttpUtility.UrlEncode(encKey);
                }

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();
                // The full reply goes into the informative trace before it is returned.
                TraceWriter.WriteInformativeTrace("Result of video conversion : " + strResponse);

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostForVideoConversion ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }

        #endregion

        #region CheckAndUpdateGetHDDSignature
        //This function gets the Signature for the Hard disk of PC
        //And to find PC is linked or not - This info is used by server component when USER_ID+PSWD combination is linked to more than one PC
        public string GetHDDSignature()
        {
            // Reads the Signature property of the first disk drive that WMI enumerates and returns
            // it as text. If there are no drives, it returns "". On any exception, including a
            // null Signature, it returns a fallback built from the user name and account id.
            try
            {
                // Win32_DiskDrive lists the physical disks as WMI sees them. GetInstances
                // enumerates all of them, but the loop below uses only the first.
                ManagementClass oClass = new ManagementClass("Win32_DiskDrive");
                ManagementObjectCollection oObjs = oClass.GetInstances();

                foreach (ManagementObject mo in oObjs)
                {
                    // Returns inside the first iteration, so the id depends on WMI's enumeration
                    // order. If that disk has no Signature value, the indexer gives null, ToString
                    // throws, and the catch supplies the fallback.
                    return mo["Signature"].ToString();
                }

                // Reached only when WMI lists no disk drives; the caller then sends an empty id.
                return "";
            }
            catch (Exception ex)
            {
                // The fallback joins Environment.UserName and Credentials.userID with no
                // separator. For example, "winuser" and "acct1" give "winuseracct1". It is written
                // as a critical trace.
                TraceWriter.WriteCriticalTrace("Caught in HDD Signature: " + ex.Message + Environment.NewLine + "Returning Signature: " + Environment.UserName + Credentials.userID);
                return Environment.UserName + Credentials.userID;
            }
        }
        #endregion

        //To Update Get Installation Count
        public void CallScriptPostForInstallation()
        {
            // The proxy block sits outside the try, so an exception from the configuration readers
            // or the WebProxy constructor reaches the caller. Only the request itself is guarded.
            if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
            {
                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                {
                    WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                    webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                    WebRequest.DefaultWebProxy = webProxy;
                }
            }

            // Posts a single fixed field to the InstallationCountLink host. The method takes no
            // arguments and returns nothing.
            try
            {
                UriBuilder urlBuilder = new UriBuilder("https", Properties.Resources.InstallationCountLink);
                string url = urlBuilder.ToString();
                WebRequest httpReq = WebRequest.Create(url);

                httpReq.Method = "POST";
                httpReq.PreAuthenticate = true;

                // The body is a constant with no caller input, so it needs no escaping, and
                // ContentLength is simply its length.
                string strPostStr = "app=APP_ID_PLACEHOLDER";


                // The URL and the body are both traced before the request is sent.
                TraceWriter.WriteInformativeTrace("Calling InstallCount URL: " + url + "\n   with params: " + strPostStr);

                byte[] byteData = Encoding.UTF8.GetBytes(strPostStr);
                httpReq.ContentType = "application/x-www-form-urlencoded";
                httpReq.ContentLength = byteData.Length;
                Stream stPost = httpReq.GetRequestStream();
                stPost.Write(byteData, 0, byteData.Length);
                stPost.Close();
                WebResponse httpResp = httpReq.GetResponse();
                stPost = httpResp.GetResponseStream();
                StreamReader rdrStream = new StreamReader(stPost);
                // The reply is read to the end and discarded, so a server-side rejection only
                // shows up if it comes back as an HTTP error status.
                rdrStream.ReadToEnd();
                rdrStream.Close();
                stPost.Close();
                httpResp.Close();
            }
            catch (Exception e)
            {
                // Failures are only traced; the caller is not told that the count was not
                // recorded.
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostGetComputerSetting ### : " + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        //To create a public link
        public string ScriptPostForPublicLink(string userId, string password, string strFilePath, string strType)
        {
            // Posts the credentials, a path and a type to the PublicLink host and returns the
            // reply unchanged. "" is returned for any failure.
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                // The scheme is prepended directly instead of through UriBuilder, so the resource
                // value is used exactly as host plus path, with nothing added at the end.
                string url = "https://" + Properties.Resources.PublicLink;

                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;

                // The type value is passed through UrlEncode like the others; an empty strType
                // still sends "&type=" with no value.
                string strParams = "username=";
                strParams += HttpUtility.UrlEncode(userId);
                strParams += "&password=";
                strParams += HttpUtility.UrlEncode(password);
                strParams += "&path=";
                strParams += HttpUtility.UrlEncode(strFilePath);
                strParams += "&type=";
                strParams += HttpUtility.UrlEncode(strType);

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostAccInfo ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }

        #region ScriptPostForSetVersionPNS
        // to postdata to the web server
        public string ScriptPostForSetVersionPNS(string strInput)
        {
            // Posts a fixed action=push plus the caller's payload to the PnsBroadcastUrl resource
            // and returns the reply, which is also traced.
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                // The resource is used as the full URL with no scheme added, so it must be an
                // absolute URI. Otherwise WebRequest.Create throws and the method returns "".
                string url = Properties.Resources.PnsBroadcastUrl;

                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;

                string strParams = "action=push";
                
                // The key is sent exactly as "payLoad", with that casing, and the payload is
                // URL-encoded, so JSON or other text with "&" or "=" arrives intact.
                strParams += "&payLoad=";
                strParams += HttpUtility.UrlEncode(strInput);

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();
                TraceWriter.WriteInformativeTrace("ScriptPostForSetVersionPNS: " + strResponse);

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostAccInfo ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }

        #endregion

        #region ScriptPostGetQuotaDetails
        // to postdata to the web server
        public string ScriptPostGetQuotaDetails(string userId, string password)
        {
            // Builds the URL from the per-user server name in the configuration and posts uid, pwd
            // and from_file=yes. The reply is returned unchanged.
            try
            {
                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                // GetDNS is read per userId, so each account can point at its own server.
                string dnssuffix = ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetDNS(userId);

                // Replace swaps every occurrence, case-sensitively. For example, "evs4" becomes
                // "evsweb4", while a name in capitals ("EVS4") is left as it is.
                dnssuffix = dnssuffix.Replace("evs", "evsweb");

                UriBuilder urlBuilder = new UriBuilder("https", dnssuffix);
                string url = urlBuilder.ToString();
                // UriBuilder output already ends with "/", so the path is added without a leading
                // slash, as browseFolder below does.
                url += "evs/getAccountQuota";
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;
                // These endpoints take uid and pwd, not the username and password keys used by the
                // account and workspace calls.
                string strParams = "uid=";
                strParams += HttpUtility.UrlEncode(userId);
                strParams += "&pwd=";
                strParams += HttpUtility.UrlEncode(password);

                // A fixed flag with no encoding needed; it is always sent, with no way for the
                // caller to change it.
                strParams += "&from_file=yes";

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostAccInfo ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }

        #endregion

        #region ScriptPostGetFolderContent
        // to postdata to the web server
        public string ScriptPostGetFolderContent(string userId, string password, string strPath)
        {
            // Lists the contents of one remote folder: it posts uid, pwd and the path as p to the
            // per-user server and returns the reply unchanged.
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                string dnssuffix = ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetDNS(userId);

                // The same rewrite as in ScriptPostGetQuotaDetails, so both calls reach the same
                // rewritten host for a given user.
                dnssuffix = dnssuffix.Replace("evs", "evsweb");

                UriBuilder urlBuilder = new UriBuilder("https", dnssuffix);
                string url = urlBuilder.ToString();
                url += "evs/browseFolder";
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;
                string strParams = "uid=";
                strParams += HttpUtility.UrlEncode(userId);
                strParams += "&pwd=";
                strParams += HttpUtility.UrlEncode(password);
                // The path is URL-encoded with no slash conversion: "/" is sent as "%2f" and
                // decoded back by the server.
                strParams += "&p=" + HttpUtility.UrlEncode(strPath);

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostAccInfo ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }

        #endregion

        #region ScriptPostForNewAccount
        // to postdata to the web server
        public string ScriptPostForNewAccount(string userId, string password, string EncPassword)
        {
            // Posts a sign-up request to a fixed path, with the caller's user id, password and
            // encryption key plus fixed values for the other fields, and returns the reply
            // unchanged.
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                UriBuilder urlBuilder = new UriBuilder("https", "www.cloudapp.example/signupTest");
                string url = urlBuilder.ToString();
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;
                string strParams = "username=";
                strParams += HttpUtility.UrlEncode(userId);
                // The password is sent twice, as cpassword here and as orgpassword below, so both
                // carry the same value.
                strParams += "&cpassword=";
                strParams += HttpUtility.UrlEncode(password);

                // The encryption type is always PRVT, and the key goes into both pvtkey and
                // pvtkeyconfirm, so the two always match.
                strParams += "&encryptiontype=";
                strParams += HttpUtility.UrlEncode("PRVT");
                strParams += "&pvtkey=";
                strParams += HttpUtility.UrlEncode(EncPassword);
                strParams += "&pvtkeyconfirm=";
                strParams += HttpUtility.UrlEncode(EncPassword);

                // First name, last name, account type and subscribe are constants, not caller
                // input, so every account created through this call gets the same values.
                strParams += "&first_name=";
                strParams += HttpUtility.UrlEncode("test");
                strParams += "&last_name=";
                strParams += HttpUtility.UrlEncode("test1");
                strParams += "&orgpassword=";
                strParams += HttpUtility.UrlEncode(password);
                strParams += "&accountType=";
                strParams += HttpUtility.UrlEncode("FR");
                strParams += "&subscribe=";
                strParams += HttpUtility.UrlEncode("N");

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostAccInfo ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }

        #endregion

        #region ScriptPostValidatePrivateKey
        // to postdata to the web server
        public string ScriptPostValidatePrivateKey(string userId, string password, string pvtkey, string webApiServer)
        {
            // Posts uid, pwd and pvtkey to a validation path on a server chosen by the caller and
            // returns the reply unchanged.
            try
            {

                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.Manual.ToString() || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings() == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
                {
                    if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                    {
                        WebProxy webProxy = new WebProxy(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer() + ":" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort());
                        webProxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                }

                // The host comes straight from webApiServer, with no lookup and no "evs" rewrite,
                // unlike the quota and folder calls. The caller must already pass the right server
                // name.
                UriBuilder urlBuilder = new UriBuilder("https", webApiServer);
                string url = urlBuilder.ToString();
                // The path is appended after UriBuilder's output, the same way as in the quota and
                // folder calls.
                url += "evs/validatePvtKey";
                WebRequest reqPost = WebRequest.Create(url);
                reqPost.Method = "POST";
                reqPost.PreAuthenticate = true;
                string strParams = "uid=";
                strParams += HttpUtility.UrlEncode(userId);
                strParams += "&pwd=";
                strParams += HttpUtility.UrlEncode(password);
                // The key is URL-encoded, so characters such as "+", "&" or spaces in it reach the
                // server unchanged.
                strParams += "&pvtkey=";
                strParams += HttpUtility.UrlEncode(pvtkey);

                byte[] byteParams = Encoding.UTF8.GetBytes(strParams);
                reqPost.ContentType = "application/x-www-form-urlencoded";
                reqPost.ContentLength = byteParams.Length;

                Stream stPost = reqPost.GetRequestStream();
                stPost.Write(byteParams, 0, byteParams.Length);
                stPost.Close();

                WebResponse rspPost = reqPost.GetResponse();

                stPost = rspPost.GetResponseStream();
                StreamReader stIn = new StreamReader(stPost);
                String strResponse = stIn.ReadToEnd();

                stIn.Close();
                stPost.Close();
                rspPost.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                // Shares the ScriptPostAccInfo trace label, so a failure here reads the same in
                // the trace as failures in several other methods.
                TraceWriter.WriteFailureTrace("### Exception in ScriptPostAccInfo ### : " + e.Message + Environment.NewLine + e.StackTrace);
                return "";
            }
        }
        #endregion
    }
}
