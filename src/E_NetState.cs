/// <summary>
/// The values run 0 to 3 with no count member.
/// </summary>
public enum E_NETSTATE
{
	E_NONE = 0,			// 평범
	E_CREATE_ACCOUNT,	// 계정생성 메세지를 보낸 상태
	E_LOGIN,			// 로그인 메세지를 보낸 상태
	E_SUCCESS,			// 계정생성 성공 상태
}
