/// <summary>
/// 타임라인 인터페이스
/// </summary>
public interface ITimeline
{
    /// <summary>
    /// Each callback receives the raw message string from the platform SDK; parsing is left to the
    /// implementer.
    /// </summary>
    void OnSendTimelineMessage(string msg);                      // 타임라인 내용 보내기
    void OnFailedToSendTimelineMessage(string msg);              // 타임라인 내용 보내기 실패
    void OnGetTimelineList(string msg);                          // 타임라인 리스트 가져오기
    void OnNewTimeline(string msg);                              // 최신 타임라인이 있는지 체크
    void OnRefreshTimeline(string msg);                          // 타임라인 새로고침
    void OnInitTimeline(string msg);                             // 타임라인 초기화
}


/// <summary>
/// 레이스 모드 enum
/// </summary>
public enum RaceMode
{
    /// <summary>
    /// Order defines the numeric values; insert new modes before Max, not in the middle.
    /// </summary>
    None = 0,
    Normal,
    Elimination,
    TimeExtend,
    Boss,
    Reverse,
    TestDriving,
    StatTest,
    League,
    Cup,
    ClanMission,
    ClanRecord,
    ClanAttack,
    ClanDefence,
    Max
}
