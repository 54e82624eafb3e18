using UnityEngine;
using System;
using System.IO;

using PelteRa.NET.Wave;
using tellalix.protocol;



/// <summary>
/// One-shot sender: after the callback, req is cleared and req and ans are nulled, so an instance
/// cannot send twice. The answer is not cleared: what the callback kept of it (a copy of the answer
/// shares its tables) stays as it came. ansT must expose a public static StaticTypeInfo,
/// SetResult(short) and GetResult.
/// </summary>
public class NetSender<reqT, ansT> where reqT : class, PelteRa.NET.Wave.IObjectBase, new() where ansT : class, PelteRa.NET.Wave.IObjectBase, new() {

    private Action<ansT> callBack;


    reqT req = new reqT();
    ansT ans = new ansT();

		public reqT GetReq() { return req; }

    // 로비로 패킷을 보낸다
    public void Send( Action<ansT> OnComplete ) {

        callBack = OnComplete;

        LobbySender.instance.Send( req, GetAnsTypeId(), OnReceive, ( ret, code ) => {
           
            // The code from LobbySender overwrites whatever result the answer was deserialized
            // with.
            SetAnsResult( ans, code );
            
            callBack( ans );
            ReleaseSelf();
        } );
    }


    public void OnReceive( Link link, Stream stream ) {

        // On a bad payload, the caller still gets an empty answer carrying the fixed failure code.
        if( !ans.Deserialize( stream ) ) {
            ans = null;
            ans = new ansT();
            SetAnsResult( ans, 10025 );
        }

        LobbySender.instance.OnReceived( GetAnsTypeId(), GetAnsResult( ans ));
    }



    private uint GetAnsTypeId() {
        // Reflection is used because the generic constraint cannot reach the static
        // StaticTypeInfo.
        var method = typeof( ansT ).GetMethod( "StaticTypeInfo", ( System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public ));
        TypeInfo info = ( TypeInfo )method.Invoke( null, null );
        return info.Id;
    }


    private void SetAnsResult( ansT ans, short code ) {
        var method = typeof( ansT ).GetMethod( "SetResult", new Type[]{ typeof( short ) } );
        method.Invoke( ans, new object[]{ code } );
    }


    private short GetAnsResult( ansT ans ) {
        var method = typeof( ansT ).GetMethod( "GetResult" );
        short result = ( short )method.Invoke( ans, null );
        return result;
    }


    private void ReleaseSelf() {
        req.Clear();
        req = null;

        ans = null;

        callBack = null;
        GC.Collect();
    }
}
