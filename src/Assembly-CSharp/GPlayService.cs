using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GPlayService : MonoBehaviour {
	public static GPlayService C;

	//初期化
	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
	}

	void Start()
	{
		#if UNITY_ANDROID
		PlayGamesPlatform.Activate();
		#endif
	}

	public void Login()
	{
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			return;
		}
		#if UNITY_ANDROID
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate((bool success) => {
				return;
			});
		}
		#endif
	}

	public void LoginBoard()
	{
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			return;
		}
		#if UNITY_ANDROID
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate((bool success) => {
				SetConsecutiveSend();
				return;
			});
		}
		#endif
	}

	void OnApplicationFocus()
	{
		#if UNITY_ANDROID
		if (!Social.localUser.authenticated) {
			Login();
		}
		#endif
	}

	void OnApplicationQuit()
	{
		#if UNITY_ANDROID
		((GooglePlayGames.PlayGamesPlatform) Social.Active).SignOut();
		#endif
	}

	public void SetConsecutiveSend()
	{
		#if UNITY_ANDROID
		Social.ReportScore(Save.C.GetComboMax(), "LEADERBOARD_ID_COMBO_MAX", (bool success) =>
		                   {
			Social.ShowLeaderboardUI();
			return;
		});
		#endif
	}

	public void ShowLBord()
	{
		#if UNITY_ANDROID
		if (Social.localUser.authenticated) {
			SetConsecutiveSend();
			return;
		}
		LoginBoard();
		#endif
	}
}
