using System;

namespace nsPrefPanel
{
    /// <summary>
    /// Status codes fall into numeric bands: 0–4 and 16–22 are general results, 0x20–0x31 are
    /// plugin states, 0x40 sets a state, 0x70–0x77 are VPN events, and 0x80–0x94 are network and
    /// VPN sub-statuses. Some small values (0–7) are reused as sub-states inside different bands,
    /// so a value only means something alongside the code that came with it.
    /// </summary>
    public class Status_const
    {
    	/// <summary>
    	/// Success
    	/// </summary>
    	public const uint AR_STATUS_SUCCESS = 0;
    	/// <summary>
    	/// Success, with extra parameter
    	/// </summary>
    	public const uint AR_STATUS_SUCCESS_WITH_PARAMETER = 1;
    	/// <summary>
    	/// Failure, with extra parameter
    	/// </summary>
    	public const uint AR_STATUS_FAILURE_WITH_PARAMETER = 2;
    	/// <summary>
    	/// Failure for unknown reasons
    	/// </summary>
    	public const uint AR_STATUS_UNKNOWN_FAILURE = 3;
    	/// <summary>
    	/// Failure - bad parameter
    	/// </summary>
    	public const uint AR_STATUS_BAD_PARAMETER = 4;
    	/// <summary>
    	/// Failure - the service isn't running
    	/// </summary>
    	public const uint AR_STATUS_NOT_RUNNING = 16;
    	/// <summary>
    	/// Failure - the client is already registered
    	/// </summary>
    	public const uint AR_STATUS_ALREADY_REGISTERED = 17;
    	/// <summary>
    	/// Failure - the client isn't registered yet
    	/// </summary>
    	public const uint AR_STATUS_CLIENT_NOT_REGISTERED = 18;
    	/// <summary>
    	/// Failure - the action isn't implemented in the service
    	/// </summary>
    	public const uint AR_STATUS_NOT_IMPLEMENTED = 19;
    	/// <summary>
    	/// Failure - the AR service is exiting
    	/// </summary>
    	public const uint AR_STATUS_AR_EXITING = 20;
    	/// <summary>
    	/// Failure - the supplied error log is bad
    	/// </summary>
    	public const uint AR_STATUS_BAD_ERRORLOG = 21;
    	/// <summary>
    	/// Failure - the action was carried out successfully, but has been cancelled (possibly by the user)
    	/// </summary>
    	public const uint AR_STATUS_CANCELLED = 22;
    	/// <summary>
    	/// The service is running
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_RUNNING = 0x20;
    	/// <summary>
    	/// The service is running but no sessions are active
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_RUNNING_NO_SESSIONS_ACTIVE = 1;
    	/// <summary>
    	/// The service is running and sessions are active
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_RUNNING_SESSIONS_ACTIVE = 2;
    	/// <summary>
    	/// The service is running with secure connection
    	/// to server
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_SECURE_CONNECTION_ESTABLISHED = 3;
    	/// <summary>
    	/// The connection with client has been closed
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_CONNECTION_INTERRUPTED = 4;
    	/// <summary>
    	/// Access Gateway is disabled
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_DISABLED = 5;
       	/// <summary>
    	/// The service is running with unsecure connection
    	/// to server
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_SECURE_CONNECTION_UNESTABLISHED = 6;
       	/// <summary>
    	/// The service is running but is still initializing required
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_RUNNING_INITIALIZING  = 7;
    	/// <summary>
    	/// The service is stopped
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_STOPPED = 0x01 + AR_STATUS_PLUGIN_RUNNING;
    	/// <summary>
    	/// The service is busy
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_BUSY = 0x02 + AR_STATUS_PLUGIN_RUNNING;
    	/// <summary>
    	/// The service is in an error state
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_ERROR = 0x03 + AR_STATUS_PLUGIN_RUNNING;
    	/// <summary>
    	/// Service status is currently not available
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_STATUS_NOT_AVAILABLE = 0x04 + AR_STATUS_PLUGIN_RUNNING;
    	/// <summary>
    	/// The service is offline
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_OFFLINE = 0x05 + AR_STATUS_PLUGIN_RUNNING;
    	/// <summary>
    	/// The service is currently contacting the server
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_CONNECTING = 0x06 + AR_STATUS_PLUGIN_RUNNING;
    	/// <summary>
    	/// The service is paused
    	/// </summary>
    	public const uint AR_STATUS_PLUGIN_PAUSED = 0x07 + AR_STATUS_PLUGIN_RUNNING;
        /// <summary>
        /// The access gateway client is not connected from within the internal network
        /// </summary>
        public const uint AR_STATUS_PLUGIN_REMOTE_FROM_SERVER = 0x08 + AR_STATUS_PLUGIN_RUNNING;
        /// <summary>
        /// //This additional status to generate the 401 error
        /// </summary>
        public const uint AR_STATUS_PLUGIN_ACCESS_DENIED = 0x09 + AR_STATUS_PLUGIN_RUNNING;
        /// <summary>
        /// Upgrade is in Progress
        /// </summary>
        public const uint AR_STATUS_PLUGIN_UPGRADED = 0x0A + AR_STATUS_PLUGIN_RUNNING;

        /// <summary>
        /// The service is in an unknown error state
        /// </summary>
        public const uint AR_STATUS_PLUGIN_ERROR_UNKNOWN =  0;
        /// <summary>
        /// Server is not contactable - this generally means DNS is down, but it
        /// may also mean that the user has exceeded the max number of
        /// concurrent users for that license, or some such
        /// </summary>
        public const uint AR_STATUS_PLUGIN_ERROR_SERVER_UNCONTACTABLE = 1;
        
        /// <summary>
        /// Try again as there is retry count not exceeded.
        /// </summary>
        public const uint AR_STATUS_PLUGIN_REPLY_TRY_AGAIN = 0x10 + AR_STATUS_PLUGIN_RUNNING; // makes it easier to count.(0x30)

        /// <summary>
        /// Could not resolve the error.
        /// </summary>
        public const uint AR_STATUS_PLUGIN_REPLY_COULD_NOT_RESOLVE = 0x11 + AR_STATUS_PLUGIN_RUNNING; // makes it easier to count.(0x31)

        /// <summary>
        /// This sits above the whole plugin band (0x20 to 0x31). The constants after it are wparam
        /// values sent with this code, not top-level statuses, so their small numbers can repeat
        /// values in other bands.
        /// </summary>
        public const uint AR_STATUS_PLUGIN_SET_STATE             = 0x40;
        /// <summary>
        /// wparam = 2, no params
        /// </summary>
        public const uint AR_STATUS_PLUGIN_STATE_CRIT_TASK_SUCCESS = 2;
        /// <summary>
        /// VPN Tunnel Start.
        /// Wparam: 0 - Cancelled, 1 - Started
        /// </summary>
        public const uint AR_STATUS_VPN_STARTED = 0x70;
        /// <summary>
        /// VPN has already been established.
        /// </summary>
        public const uint AR_STATUS_VPN_CONNECTED = 0x71;
        /// <summary>
        /// VPN disconnected.
        /// </summary>
        public const uint AR_STATUS_VPN_DISCONNECTED = 0x72;
        /// <summary>
        /// VPN Error.
        /// </summary>
        public const uint AR_STATUS_VPN_ERROR = 0x73;
        /// <summary>
        /// VPN configuration error.
        /// </summary>
        public const uint AR_STATUS_VPN_NOT_CONFIGURED = 0x74;
        /// <summary>
        /// VPN the required certificate may not be installed.
        /// </summary>
        public const uint AR_STATUS_VPN_NO_CREDENTIALS = 0x75;
        /// <summary>
        /// VPN has been launched for the first time.
        /// </summary>
        public const uint AR_STATUS_VPN_LAUNCHED = 0x76;
        /// <summary>
        /// VPN has exited, maybe the user cancelled a login.
        /// This msg is sent once for every AR_STATUS_VPN_LAUNCHED sent.
        /// </summary>
        public const uint AR_STATUS_VPN_EXITED = 0x77;

        /// <summary>
        /// This will be sent every 2 sec during VPN to tell the PN that the
        /// gateway is alive and kicking
        /// </summary>        
        public const uint AR_STATUS_NETWORK_ALIVE = 0x80;
        /// <summary>
        /// This will be sent during VPN to tell the PN that the
        /// gateway is no longer reachable
        /// </summary>        
        public const uint AR_STATUS_NETWORK_DEAD    = 0x81;

        // The following are sub status.
        /// <summary>
        /// The VPN Tunnel is already established.
        /// </summary>        
        public const uint AR_STATUS_VPN_ALREADY_CONNECTED = 0x82;
        /// <summary>
        /// Invalid user credentials.
        /// </summary>        
        public const uint AR_STATUS_VPN_ERROR_INVALID_INPUT = 0x83;
        /// <summary>
        /// The VpnUI was not installed.
        /// </summary>        
        public const uint AR_STATUS_VPN_ERROR_NOT_INSTALLED = 0x84;
        /// <summary>
        /// The VpnUI exits.
        /// </summary>        
        public const uint AR_STATUS_VPN_ERROR_NOT_LAUNCHED  = 0x85;
        /// <summary>
        /// The VpnUI did not report a locally used port.
        /// </summary>        
        public const uint AR_STATUS_VPN_ERROR_PORT_NOT_DETECTED = 0x86;
        /// <summary>
        /// VPN Login failed.
        /// </summary>        
        public const uint AR_STATUS_VPN_ERROR_LOGIN_FAILED = 0x87;
        /// <summary>
        /// The login_reply xml file received from gateway was invalid.
        /// </summary>        
        public const uint AR_STATUS_VPN_ERROR_LOGIN_REPLY_INVALID = 0x88;
        /// <summary>
        /// VPN Encountered a internal memory error.
        /// </summary>        
        public const uint AR_STATUS_VPN_ERROR_MEMORY_ERROR    = 0x89;
       
        /// <summary>
        /// The proxy server asked for password and the login failed.
        /// </summary>        
        public const uint AR_STATUS_VPN_ERROR_PROXY_AUTH_FAILED = 0x90;
        /// <summary>
        /// The credentials received from the user were invalid.
        /// </summary>        
        public const uint AR_STATUS_VPN_ERROR_CREDENTIALS_INVALID = 0x91;
        /// <summary>
        /// VPN Encountered an unknown error.
        /// </summary>        
        public const uint AR_STATUS_VPN_ERROR_UNKNOWN = 0x92;                                              
        /// <summary>
        /// VPN clientless mode succeeded.
        /// </summary>        
        public const uint AR_STATUS_VPN_CLIENTLESS_SUCCESS = 0x93;
        /// <summary>
        /// VPN couldn't connect to any VPNs and ctxVPN remains in native mode
        /// </summary>        
        public const uint AR_STATUS_VPN_CLIENTLESS_ERROR = 0x94;

        /// <summary>
        /// Codes at or above 0x1000 are kept apart from every shared code listed here, the highest
        /// of which is 0x94. New shared codes should stay below this base.
        /// </summary>
        public const uint AR_STATUS_PRIVATE_BASE = 0x1000;        
	}; 
}
