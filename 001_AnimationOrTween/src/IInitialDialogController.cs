/// <summary>
/// 초기세팅화면 다이얼로그 컨트롤러 최상위 클래스
/// </summary>
public interface IInitialDialogController
{
    /// <summary>
    /// Answers the initial settings dialog's two buttons.
    /// </summary>
    void OnTouchNo();
    void OnTouchYes();
}
