using UnityEngine;


/// <summary>
/// API SDK의 브릿지 인터페이스.
/// 
/// 안드로이드 플러그인은 마샬링 역할만 하고 , 최종 플러그인의 구현은 유니티가 한다.
/// 
/// </summary>
public interface CylarixAPIInterface
{
	//초기화 완료.
	void onInitialize( string msg );
	
	//초기화 실패.
	void onFailedToInitialize( string msg );
	
	//SessionKey 유효.
	void onValidSession( string msg );
	
	//SessionKey 무효.
	void onInvalidSession( string msg );
	
	//로그인 성공
	void onLogin( string msg );
	
	//로그인 실패.
	void onFailedToLogin( string msg );
	
	//로그아웃 성공
	void onLogout( string msg );
	
	//로그아웃 실패.
	void onFailedToLogout( string msg );
	
	//유저 탈퇴 성공.
	void onUnRegister( string msg );
	
	//유저 탈퇴 실패.
	void onFailedToUnRegister( string msg );
	
	//내 유저 Key 정보.
	void onLocalUser( string msg );
	
	//유저 Key 얻기 실패.
	void onFailedToLocalUser( string msg );

    //쪽지 보내기 성공
    void onSendMessage(string msg);
    
    //쪽지 보내기 실패.
    void onFailedToSendMessage( string msg );
	
	//친구목록 조회 성공.
	void onFriends( string msg);
	
	//친구목록 조회 실패.
    void onFailedToFriends(string msg);
    
    //sms 초대 성공.
	void onInviteBySms( string msg );
	
	//sms 초대 실패.
	void onFailedToInviteBySms( string msg );

	/// <summary>
	/// Page display results have no failure counterpart in this interface.
	/// </summary>
	void onShowProfilePage( string msg );
	void onShowArticlePage( string msg );
	void onShowArticleContentPage( string msg );
	void onShowLoginGuidePage( string msg );
	void onShowAccountSettingPage( string msg );

    /// <summary>
    /// Callbacks come in success and failure pairs, each taking the raw message string; the Android
    /// plugin only marshals, so every method here must be implemented even if unused.
    /// </summary>
    void onRequestGameFriend(string msg);               // 게임 친구 신청하기 성공
	void onFailedToRequestGameFriend( string msg );     // 게임 친구 신청하기 실패
	
	void onAcceptFriend( string msg );                  // 게임 친구 추가 성공
	void onFailedToAcceptFriend( string msg );          // 게임 친구 추가 실패

    void onRefuseFriend(string msg);                    // 게임 친구 거절 성공
	void onFailedToRefuseFriend( string msg );          // 게임 친구 거절 실패
	
	void onGetFriendRequestList( string msg );              // 게임 친구 신청자 목록 가져오기 성공
    void onFailedToGetFriendRequestList(string msg);        // 게임 친구 신청자 목록 가져오기 실패

	void onRandomGameUserList( string msg );            // 랜덤유저 불러오기 성공
	void onFailedToRandomGameUserList( string msg );    // 랜덤유저 불러오기 실패
	
	void onStoreLinkUrl( string msg );                  // 추천하기 주소 
	void onFailedToStoreLinkUrl( string msg );          // 추천하기 주소 실패

	void onSendSms( string msg );                       // SMS 발송 성공
	void onFailedToSendSms( string msg );               // SMS 발송 실패

	void onModifyNickName( string msg );                // 닉네임 수정 성공
	void onFailedToModifyNickName( string msg );        // 닉네임 수정 실패

	void onGetSmsAuthCode( string msg );                // 인증 코드 가져오기 성공
	void onFailedToGetSmsAuthCode( string msg );        // 인증 코드 가져오기 실패

	void onVerifySmsCode( string msg );                 // 인증 코드 확인 성공
	void onFailedToVerifySmsCode( string msg );         // 인증 코드 확인 실패

	void onQueryUserForReward( string msg );            // 유저 리워드 정보 가져오기 성공
	void onFailedToQueryUserForReward( string msg );    // 유저 리워드 정보 가져오기 실패

    void onOldUser(string msg);                         // 전번 로그인시 플레이 기록 있음
    void onFailedToOldUser(string msg);                 // 전번 로그인시 플레이 기록 없음

    /// <summary>
    /// The failure counterpart fires when the server gives no answer.
    /// </summary>
    void onGetRejoinTimestamp(string msg);               // 서버에서 내려준 타임스탬프.
	void onFailedToGetRejoinTimestamp( string msg );     // 미응답

	void onShowClanArticlePage( string msg );           // 클랜 게시 팝업 보기 성공.

	void onHasNewArticle( string msg );                 // 새 게시글이 있는지 확인
	void onHasNewClanArticle( string msg );             // 새 클랜 게시글이 있는지 확인
	
	void onRegistPhoneNumber(string msg);               // 등록된 번호에 2000원 결제 성공
	void onFailedToRegistPhoneNumber(string msg);       // 등록된 번호에 2000원 결제 실패
	
	void onQueryRegistedPhoneInfo(string msg);          // 등록된 번호 조회 성공
	void onFailedToQueryRegistedPhoneInfo(string msg);  // 등록된 번호 조회 실패
	
	void onGetFriendsEx(string msg);                    // 2차 친구 목록 조회 성공
	void onFailedToGetFriendsEx(string msg);            // 2차 친구 목록 조회 실패

	/// <summary>
	/// Same events as ITimeline but with lowercase names, so one class can implement both without a
	/// name clash.
	/// </summary>
	void onInitTimeline(string msg);                    // 타임라인 초기화
	void onNewTimeline(string msg);                     // 새로운 타입라인 도착
	void onRefreshTimeline(string msg);                 // 타임라인 갱신
	void onGetTimelineList(string msg);                 // 타임라인 목록 가져오기
	void onSendTimelineMessage(string msg);             // 타임라인에 메시지 보내기
	void onFailedToSendTimelineMessage(string msg);     // 타임라인에 메시지 보내기 실패

	void onSystemPopup(string msg);                     // 시스템 팝업

	void onAndroidPushMessage(string msg);              // Push 메세지를 받게됩니다.

	void onGetRecommendCodeFromSMSMMS(string msg);       // SMS/MMS에서 추천코드 입력됨
	/// <summary>
	/// Reported as no answer; the implementation is expected to handle it as an exception case.
	/// </summary>
	void onFailedToGetRecommendCodeFromSMSMMS(string msg);                // 미응답(Exception 처리 필요)

	//For Notifications in IOS
	void onIOSPushMessage( string msg ); // Push 메세지를 받게됩니다.

}
