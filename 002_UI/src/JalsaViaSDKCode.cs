/// <summary>
/// 명령 코드
/// </summary>
public enum JalsaViaSDKCode
{
    CODE_EXIT = -1,//! 초기화 종료
    CODE_WX_AUTH_SUCCESS = 1000,//! 위쳇 인증이 성공하면 돌아가서 인증리드를 이용해 로그인 한다.
    CODE_INIT_SUCCESS = 100001,//! 초기화 성공
    CODE_INIT_FAIL = 100002,//! 초기화 실패
    CODE_LOGIN_SUCCESS = 100003,//! 로그인 성공
    CODE_LOGIN_FAIL = 100004,//! 로그인 실패
    CODE_PAY_SUCCESS = 100009,//! 결제 성공
    /// <summary>
    /// Digit counts differ: PAY_SUCCESS is 100009 but PAY_FAIL is 1000010. Match codes by exact
    /// value, not by range.
    /// </summary>
    CODE_PAY_FAIL = 1000010,//! 결제 실패
    CODE_PAY_WAIT = 1000011,//! 결제 결과를 대기中(미결)
    CODE_PAY_CANCEL = 1000012,//! 결제 취소
    CODE_QUERY_ANTIADDICTION_SUCCESS = 1000014,//! 실명인증 조회 성공
    CODE_QUERY_ANTIADDICTION_FAIL = 1000015,//! 실명인증 조회 실패
    /// <summary>
    /// The value 1000116 sits outside the 10000xx run around it, so compare it exactly.
    /// </summary>
    CODE_LOGINOUT = 1000116, //! 스위칭 계정 이외 계정으로 로그인
    CODE_ANTIADDICTION_UNKNOWN = 1000019,//! 실명인증 조회결과 - 실명인증 상태 모름
    CODE_ANTIADDICTION_JUVENILES = 1000020,//! 실명인증 조회결과 - 미성년
    CODE_ANTIADDICTION_ADULT = 1000021,//! 실명인증 조회결과 - 성인
    LIANYUNSDKCode_PAY_VERIFY_FAIL = 1000117,
    LIANYUNSDKCode_FCM_USER_STATUS_UPATE_SUCCESS = 1000118,
    LIANYUNSDKCode_FCM_USER_STATUS_UPATE_FAIL = 1000119,
    JalsaViaSDKCode_GIRLINFO_TYPE_QUIT = 1000120,
}
