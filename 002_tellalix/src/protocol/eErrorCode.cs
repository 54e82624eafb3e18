using tellalix.error_code;

namespace tellalix.protocol
{
    /// <summary>
    /// Result codes the connectors give their callers, besides the server's own results. Each is
    /// the tellalix.error_code value that the game's screens test as a raw number (for example
    /// GameOptionsUIManager: 10002 network, 10011/10012/10021/10022 timeout, 10013/10023
    /// deserialize, 21001 maintenance; NetSender: 10025).
    /// </summary>
    public enum eErrorCode : short
    {
        OK = common.success,

        AS_SERVER_RECEIVE_TIMEOUT = client.auth_conn_timeout,
        AS_SERVER_WAIT_FOR_COMPLETE_TIMEOUT = client.auth_login_timeout,
        AS_SERVER_DESERIALIZE_FAIL = client.auth_login_deserialize_fail,
        AS_SERVER_UNDER_MAINTENANCE = auth.under_maintenance,
        AS_SERVER_APP_VERSION_MISMATCH = auth.client_version_is_mismatch,
        AS_SERVER_BLOCKED_USER = auth.player_state_blocked,
        AS_SERVER_SESSION_NOT_FOUND = auth.lost_session,

        LM_SERVER_CONNECTION_FAILED = client.network_disabled,
        LM_SERVER_CONNECTION_TIEMOUT = client.lobby_conn_timeout,
        LM_SERVER_WAIT_FOR_COMPLETE_TIMEOUT = client.lobby_login_timeout,
        LM_SERVER_DESERIALIZE_FAIL = client.lobby_login_deserialize_fail,
        LM_CLIENT_WAIT_FOR_COMPLETE_TIMEOUT = client.lobby_req_timeout,
        LM_CLIENT_DESERIALIZE_FAIL = client.lobby_req_deserialize_fail,
        LM_SERVER_INTERNAL_ERROR = common.system_error,
        LM_SERVER_VERSION_MISMATCH = common.mismatch_server_data,
    }
}
