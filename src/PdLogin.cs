/*
 * Login procedure that goes straight to PdLoading when the server reports the stored token as
 * valid. Otherwise it shows the login and user agreement UI, and a successful WeChat login later
 * moves on through GameMng's EventProcedure. IsReLogin skips the token check and reloads the saved
 * user info. IsShowSpalsh tells PdMain whether to show the splash ad.
 */
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework.Example;
using UnityEngine.UI;
using QFramework;

public class PdLogin : MyProcedure
{
	public static bool IsShowSpalsh = false;
	public static bool IsReLogin = false;
	protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
	{
		base.OnEnter(procedureOwner);
		IsShowSpalsh = false;
		MonoSingleton<BridgeAndroid>.Instance.InitAliCheck();
		if (IsReLogin)
		{
			CL.DataBase.Read(ref DataMng.Instance.mUserInfo);
			SpawnTourist.IsShopOpen = false;
			VmCenter.GetVm<VmLogin>().ShowLogin();
		}
		else
		{
			CheckToken();
		}
      
	}

	protected override void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds,
		float realElapseSeconds)
	{
		base.OnUpdate(procedureOwner, elapseSeconds, realElapseSeconds);
	}

	protected override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
	{
		base.OnLeave(procedureOwner, isShutdown);
		UIKit.ClosePanel<UiLogin>();
	}

	private void CheckToken()
	{
		if (DataMng.mGlobalParams.data.token_is_valid > 0)
		{
			DataMng.UserID = DataMng.mGlobalParams.data.user_id;
			PdLogin.IsShowSpalsh = true;
            ChangeState(mProcedureOwner, typeof(PdLoading));
		}
		else
		{
			//显示登陆
			UIRoot.Instance.PopUI.transform.Find("UiOnOpen").Hide();
			VmCenter.GetVm<VmLogin>().ShowLogin();
			VmCenter.GetVm<VmUserAgree>().ShowUi();
		}
	}
}
