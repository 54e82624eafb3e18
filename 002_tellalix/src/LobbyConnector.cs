/*
 * Manages the lobby connection. A caller asks to connect or unregister, and the code first gets
 * the lobby address and tokens through AuthConnector, then opens the socket, sets a crypto key and
 * sends a login or unregister request. Each request coroutine registers an answer handler on the
 * connector, marks pendingReq, sends, and polls WaitForComplete until the handler clears the flag
 * or the time runs out. The handler writes serverResult, which the coroutine passes to the caller
 * with Send's return value. Overlapping requests would share pendingReq and serverResult.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using PelteRa.NET.Wave;
using System.Security.Cryptography;
using tellalix.protocol;
using revolt.common.net;

public class LobbyConnector : MonoBehaviour {
    public static LobbyConnector m_instance;
    /// <summary>
    /// Static, so it stays across scene loads and instances: it starts at 1, and the first
    /// certification sends it and then drops it to 0.
    /// </summary>
    public static int m_isFirstLogin = 1;
    private bool pendingReq;			// pending process request
    private uint lsSessionID;			// ls session id
    private short serverResult = -1;	// disconnected or timeout
    public Connector connector = new Connector();

    /// <summary>
    /// Keeps one instance that survives scene loads; any later copy destroys its own GameObject, so
    /// m_instance keeps pointing at the first.
    /// </summary>
    private void Awake() {
        if( m_instance == null ) {
            m_instance = this;
            DontDestroyOnLoad( gameObject );
        } else {
            Destroy( gameObject );
        }
    }

    static public LobbyConnector instance { get { return m_instance; } }

    // 연결 상태 확인
    public bool IsConnected() {
        if( connector.Connected && connector.Link != null ) {
            return true;
        } else {
            Disconnect();
            return false;
        }
    }


    // 로비 접속
    public void Connect( Action<bool, short> OnComplete ) {

        if( IsConnected() ) { 
			OnComplete( true, Common.Def.ERR_CODE_OK ); 
		} else {
			// Resets the auth session before reconnecting; the auth callback is what fills lobbyIp
			// and lobbyPort, so they are read only inside it.
			AuthConnector.instance.Disconnect();
			AuthConnector.instance.Connect( (authRet, authCode) => {
				string ip = AuthConnector.instance.lobbyIp;
				int port = AuthConnector.instance.lobbyPort;
				if( authRet && authCode == Common.Def.ERR_CODE_OK) {
					ConnectLobby(ip, port, OnComplete);
				} else {
					OnComplete( authRet, authCode );
				}
			});
        }
    }


	// 로비 접속
	private void ConnectLobby(string ip, int port, Action<bool, short> OnComplete) {

		// When the socket is already up, the key is not set again and the code goes straight to
		// certification.
		if( !connector.Connected ) {
			try {
				if( connector.Connect( ip, port, Common.Def.TIME_OUT )) {

					// 동적 로비 암복호화 키 할당
				ulong revol_lobby_crypto_seed = Common.Def.REVOL_LOBBY_CRYPTO_SEED();
				// The key is the seed's eight bytes in big-endian order, most significant first;
				// it is set on the link before Certify so that it is in place before the login
				// request is sent.
				byte[] byte_key = new byte[8];
				byte_key[0] = ( byte )((revol_lobby_crypto_seed >> 56) & 0xFF );
				byte_key[1] = ( byte )((revol_lobby_crypto_seed >> 48) & 0xFF );
				byte_key[2] = ( byte )((revol_lobby_crypto_seed >> 40) & 0xFF );
				byte_key[3] = ( byte )((revol_lobby_crypto_seed >> 32) & 0xFF );
				byte_key[4] = ( byte )((revol_lobby_crypto_seed >> 24) & 0xFF );
				byte_key[5] = ( byte )((revol_lobby_crypto_seed >> 16) & 0xFF );
				byte_key[6] = ( byte )((revol_lobby_crypto_seed >>  8) & 0xFF );
				byte_key[7] = ( byte )((revol_lobby_crypto_seed >>  0) & 0xFF );
				connector.Link.SetCryptoKey(byte_key);

					Certify( OnComplete );
				} else {
					OnComplete( false, Common.Def.ERR_CODE_LB_CONNECT_FAIL );
				}
			} catch( Exception ) {
				OnComplete( false, Common.Def.ERR_CODE_LB_NONE );
			}
		} else {
			Certify( OnComplete );
		}
	}


    // 로비 인증
    public void Certify( Action<bool, short> OnComplete ) {
        StartCoroutine( CertificationLobby( OnComplete ));
    }

    IEnumerator CertificationLobby( Action<bool, short> OnComplete ) {


        if( !connector.Connected ) {
            OnComplete( false, Common.Def.ERR_CODE_LB_NONE );
            yield break;
        }

        if( connector.Link == null ) {
            OnComplete( false, Common.Def.ERR_CODE_LB_NONE );
            yield break;
        }

        gc_ls_player_login_req lobbyLoginReq = new gc_ls_player_login_req();
        lobbyLoginReq.GetRequestInfo().SetPropTable( (short)RequestPropKey.kRequestPropKeyAccessToken, (int)AuthConnector.instance.accessToken);
        lobbyLoginReq.GetRequestInfo().SetPropTable( (short)RequestPropKey.kRequestPropKeySessionId, (int)AuthConnector.instance.asSessionID);
        // Only the first login since start sends the first-login flag; every later login sends the
        // saved constant table version instead, or 0 when PlayerPrefs has none.
        if(m_isFirstLogin==1)
        {
            lobbyLoginReq.GetRequestInfo().SetPropTable( (short)RequestPropKey.kRequestPropKeyFirstLogin, m_isFirstLogin);
            m_isFirstLogin = 0;
        }
        else
        {
            lobbyLoginReq.GetRequestInfo().SetPropTable( (short)RequestPropKey.kRequestPropKeyCliConstTableVer, PlayerPrefs.GetInt("game_const_table_ver", 0));
        }

        connector.AddDispatcher( gc_ls_player_login_ans.StaticTypeInfo().Id, OnCompleteCertification );
        pendingReq = true;	// before Send: the answer may come back on the link's thread before the next line
        bool ret = connector.Link.Send( lobbyLoginReq );
        float TIMEOUT = Common.Def.TIME_OUT;
        yield return StartCoroutine( "WaitForComplete", TIMEOUT );

        // The callback always runs after the wait, with ret from Send and whatever serverResult
        // the answer handler or the timeout left.
        OnComplete( ret, serverResult );
    }


    // 퇴장
    public void Unregister( Action<bool, short> OnComplete ) {

        if( IsConnected() ) {
            StartCoroutine( UnregisterLobby( OnComplete ));
        } else {

            // Unlike Connect, this path does not disconnect AuthConnector before reconnecting.
            AuthConnector.instance.Connect( (authRet, authCode) => {
                string ip = AuthConnector.instance.lobbyIp;
                int port = AuthConnector.instance.lobbyPort;
                if( authRet && authCode == Common.Def.ERR_CODE_OK ) {

                    ConnectLobby( ip, port, (lobbyRet, lobbyCode) => {
        	            if( lobbyRet && lobbyCode == Common.Def.ERR_CODE_OK ) {
                            StartCoroutine( UnregisterLobby( OnComplete ));
                        } else {
                            OnComplete( lobbyRet, lobbyCode );
                        }
                    });

                } else {
                    OnComplete( authRet, authCode );
                }
            });
        }
    }

    IEnumerator UnregisterLobby( Action<bool, short> OnComplete ) {

        if( !connector.Connected ) {
            OnComplete( false, Common.Def.ERR_CODE_LB_NONE );
            yield break;
        }

        if( connector.Link == null ) {
            OnComplete( false, Common.Def.ERR_CODE_LB_NONE );
            yield break;
        }

        gc_ls_player_unregister_req unregisterReq = new gc_ls_player_unregister_req();
        unregisterReq.GetRequestInfo().SetPropTable( (short)RequestPropKey.kRequestPropKeyAccessToken, (int)AuthConnector.instance.accessToken);
        // lsSessionID is the value stored by the last successful login answer.
        unregisterReq.GetRequestInfo().SetPropTable( (short)RequestPropKey.kRequestPropKeyLsSessionId, (int)lsSessionID );

        unregisterReq.SetTextTable( (short)1, AuthConnector.cylarixAccessToken );


        connector.AddDispatcher( gc_ls_player_unregister_ans.StaticTypeInfo().Id, OnCompleteUnregister );
        pendingReq = true;	// before Send: the answer may come back on the link's thread before the next line
        bool ret = connector.Link.Send( unregisterReq );
        float TIMEOUT = Common.Def.TIME_OUT;
        yield return StartCoroutine( "WaitForComplete", TIMEOUT );

        OnComplete( ret, serverResult );
    }


    /// <summary>
    /// Each step subtracts 100, waits 0.1 s and recurses while pendingReq is set; for example 300
    /// gives 200, then 100, then 0 after three waits, and at 0 both connections are closed and
    /// serverResult becomes ERR_CODE_LB_SERVER_NO_RESPONSE.
    /// </summary>
    IEnumerator WaitForComplete( float remainTime ) {

        remainTime -= 100;

        yield return new UnityEngine.WaitForSeconds( 0.1f );

        if( pendingReq ) {
            if( remainTime > 0 ) {
                yield return StartCoroutine( "WaitForComplete", remainTime );
            } else {
                AuthConnector.instance.Disconnect();
                Disconnect();
                serverResult = Common.Def.ERR_CODE_LB_SERVER_NO_RESPONSE;
                yield break;
            }
        } else {
            yield break;
        }
    }


    /// <summary>
    /// Called through the dispatcher registered in CertificationLobby; the handler removes itself
    /// so it fires once per request.
    /// </summary>
    public void OnCompleteCertification( Link link, Stream stream ){

        gc_ls_player_login_ans ans = new gc_ls_player_login_ans();
        if( !ans.Deserialize( stream )) {
            serverResult = Common.Def.ERR_CODE_LB_LOGIN_ANS_FAIL;
        } else {
            serverResult = ans.GetResult();
            lsSessionID = (uint)ans.GetAnswerInfo().GetPropTable( (short)AnswerPropKey.kAnswerPropKeyLsSessionId );
        }
        connector.RemoveDispatcher( gc_ls_player_login_ans.StaticTypeInfo().Id );

        // Cleared last, so when WaitForComplete sees false, serverResult and lsSessionID are
        // already written.
        pendingReq = false;
    }


		/// <summary>
		/// A failed deserialize gives a fixed result code; in both cases the lobby and auth
		/// connections are closed once the answer arrives.
		/// </summary>
		public void OnCompleteUnregister( Link link, Stream stream ) {

        gc_ls_player_unregister_ans ans = new gc_ls_player_unregister_ans();
			if( !ans.Deserialize( stream )) {
				serverResult = 10025;
			} else {
				serverResult = ans.GetResult();
			}
        connector.RemoveDispatcher( gc_ls_player_unregister_ans.StaticTypeInfo().Id );

        Disconnect();
        AuthConnector.instance.Disconnect();

        pendingReq = false;
    }


    /// <summary>
    /// Replaces the Connector instead of reusing it, so after this call connector is a new,
    /// unconnected object.
    /// </summary>
    public void Disconnect() {
        connector.Close();
        connector = null;
        connector = new Connector();
    } 
    
    private void OnDestroy() {
        // Only the registered instance releases the statics; a duplicate destroyed in Awake leaves
        // m_instance untouched.
        if( m_instance == this ) {
            ReleaseSelf();
        }
    }
    
    /// <summary>
    /// Leaves connector null and clears m_instance.
    /// </summary>
    public void ReleaseSelf() {
        connector.Close();
        connector = null;
        m_instance = null;
        
        GC.Collect();
    }
}
