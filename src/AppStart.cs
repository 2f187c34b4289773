/*
 * Bootstraps the app from the first scene: Awake restores the saved login and local files, creates
 * the persistent UI and game objects, registers the procedures and starts PdMustUpdate, while
 * Update pumps the framework modules each frame.
 */
using GameFramework;
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// 启动场景 AppStart: 恢复保存的登录, 打开 UiOnOpen, 创建 GameMng, 以 PdMustUpdate 为入口启动流程
/// </summary>
public class AppStart : MonoBehaviour
{
    private void Awake()
    {
        // Read first, because the web token on the next line is taken from the restored user info.
        CL.DataBase.Read(ref DataMng.Instance.mUserInfo);
        WebUtil.user_token = DataMng.Instance.mUserInfo.user_token;
        UserDataMgr.ReadAllFile();

        // UiOnOpen 是启动场景 PopUI 下的物体, 不经 UIKit 打开, 退出登录关闭全部界面后仍在
        new GameObject(nameof(UiOnOpen)).AddComponent<UiOnOpen>().transform.SetParent(UIRoot.Instance.PopUI, false);
        new GameObject(nameof(GameMng)).AddComponent<GameMng>();

        var procedureManager = GameFrameworkEntry.GetModule<IProcedureManager>();
        // Only procedures listed here can be switched to later, and Initialize has to run before
        // StartProcedure.
        procedureManager.Initialize(GameFrameworkEntry.GetModule<IFsmManager>(),
            new PdMustUpdate(), new PdLogin(), new PdLoading(), new PdMain(),
            new PdRiskSelOne(), new PdRiskSelAfter(), new PdRiskIdle(),
            new PdPreload(), new PdPreMain(), new PdAdsOnStart(), new PdAppStart(), new PdGame(), new TestVm());
        procedureManager.StartProcedure<PdMustUpdate>();
    }

    private void Update()
    {
        GameFrameworkEntry.Update(Time.deltaTime, Time.unscaledDeltaTime);
    }
}
