/// <summary>
/// Logo sequence steps numbered 0 to 15 in declared order; Total is 16.
/// </summary>
public enum E_LogoSequence
{
	GoogleLogo = 0,
	DraterelLogo,
	Gong,
	MainPoster,
	HiveInit,
	PatchCheck,
	PatchDownLoading,
	EndDownloadPatch,
	LoadLocalData,
	HiveLogin,
	HiveButton,
	ConnectServer,
	Login,
	UserInfo,
	UserInfoLoading,
	End,
	Total
}
