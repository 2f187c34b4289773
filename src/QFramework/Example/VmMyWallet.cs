/*
 * Drives the wallet panel: it holds the withdrawal option list, the two payout toggles, the texts
 * and the withdraw button state. UpdateVm fills these from a wallet response and selects the first
 * option. The withdraw button then finds the selected option through CurMoneyIndex, which also
 * stores it in CurItem. With TogWechat on, WithdrawCheck validates the option, balance, remaining
 * count and authentication before withdrawing; with TogJewels on, a confirmation dialog leads to
 * ReqJewels. CurItem and MoneyIndex are shared between these steps, so the index lookup must run
 * first.
 */
using System;
using QFramework;
using QFramework.Example;
using UniRx;
using UnityEngine;
using TMPro;
using UnityEngine.Assertions;

namespace QFramework.Example
{
    public class VmMyWallet : VmBase
    {
        public VmList mList = new VmList();
        public VmBtn BtnDetails = new VmBtn();
        public VmTog TogJewels = new VmTog();
        public VmTog TogWechat = new VmTog(true);
        public VmBtn BtnWithdraw = new VmBtn();
        public VmString TxtMyMoney = new VmString();
        public VmString TxtTips = new VmString();
        public VmString TxtBtn = new VmString();
        public VmString TxtNumJewel = new VmString();

        private float UserMoney;
        private string AuthQr = "";
        private int WxAuth;
        /// <summary>
        /// WithdrawCount starts at -1, so the count check refuses withdrawals until UpdateVm
        /// supplies the real count.
        /// </summary>
        private int MoneyIndex = -1;
        private int WithdrawCount = -1;
        private VmItemWallet CurItem;
        public VmMyWallet()
        {
            BtnDetails.DelOnBtn = () =>
            {
                Debug.Log("余额详情");
                UiCenter.Instance.ShowLog(BtnDetails,3);
            };
            BtnWithdraw.DelOnBtn = () =>
            {
                MoneyIndex = CurMoneyIndex();
                Debug.Log($"立即提现 MoneyIndex:{MoneyIndex}, MoneyId:{CurItem?.MoneyId.Value}");
                if (TogWechat.IsOn.Value)
                {
                    WithdrawCheck();
                }
                else if (TogJewels.IsOn.Value)
                {
                    // The diamond figure is the option's money times diamonds_proportion,
                    // truncated to an int: money 2 with proportion 50 shows 100.
                    ItemOption itemOption = DataMng.mInfoGetMoney.data.withdraw_option[CurMoneyIndex()];
                    VmCenter.GetVm<VmNotice>().NoticeInit(
                        $"确认兑换{(int) (itemOption.money * DataMng.mInfoGetMoney.data.diamonds_proportion)}钻石",
                        "提示", true, () =>
                        {
                            ReqJewels(BtnWithdraw);
                        }, BtnWithdraw);
                }
            };
            // Switching off does nothing; the texts change only when a toggle is switched on.
            TogJewels.DelOnTog = IsOn =>
            {
                Debug.Log("TogJewels" + TogJewels.IsOn.Value);
                if (IsOn)
                {
                    ItemOption itemOption = DataMng.mInfoGetMoney.data.withdraw_option[CurMoneyIndex()];
                    TxtNumJewel.Value =
                        $"{(int) (itemOption.money * DataMng.mInfoGetMoney.data.diamonds_proportion)}钻石";

                    TxtBtn.Value = "兑换";
                }
            };
            TogWechat.DelOnTog = IsOn =>
            {
                Debug.Log("TogWechat" + TogWechat.IsOn.Value);
                if (IsOn)
                {
                    TxtNumJewel.Value = "钻石";

                    TxtBtn.Value = "提现";
                }
            };
        }

        private async void ReqJewels(IBtn Btn)
        {
            // Sends the selected option's id and the stored real name as query-style arguments,
            // which GetJsonArgs converts before posting.
            string str = $"id={CurItem.MoneyId.Value}&real_name={ModelUser.Instance.UserRealname}";
            InfoTiny info = await WebUtil.PostSlience<InfoTiny>("pay/pay_exchange", ExternMethod.GetJsonArgs(str));
            // Re-enables the button and shows the server message whether or not the exchange
            // succeeded; only success updates the diamond count and the balance text.
            Btn.SetEnable(true);
            UiCenter.Instance.ShowToast(info.msg);

            if (info.success)
            {
                DataMng.Instance.FJewel = info.data.diamond;
                TxtMyMoney.Value = $"<size=80>{info.data.user_money}<size=60>元</size></size>";
            }
        }

        /// <summary>
        /// VM初始化时，更新数据接口
        /// </summary>
        /// <param name="info">提现信息</param>
        public void UpdateVm(InfoGetMyMoney  info)
        {
            // 提现提示
            TxtTips.Value = string.IsNullOrEmpty(info.data.explain.title)
                ? "每日可提现一次，提现申请后次日17点之前到账，具体到账\r\n金额扣除3 % 手续费。"
                : info.data.explain.title;
            // Rebuilding the list replaces the options, and the first one is selected below so
            // CurMoneyIndex has a default.
            mList.SetListItem<ItemOption, VmItemWallet>(info.data.withdraw_option);
            TxtMyMoney.Value = $"<size=80>{info.data.user_money}<size=60>元</size></size>";
            UserMoney = info.data.user_money;
            ModelUser.Instance.UserMoney = info.data.user_money.ToString();

            WxAuth = info.data.is_official_accept;
            WithdrawCount = info.data.withdraw_count;
            // The oauth_qr value is kept only when is_official_accept is 0; otherwise any earlier
            // AuthQr stays.
            if (WxAuth == 0)
            {
                AuthQr = info.data.oauth_qr;
            }

            if (mList.Value.Count >= 1)
            {
                ((VmItemWallet) mList.Value[0]).IsSelect.Value = true;
            }
        }

        /// <summary>
        /// 查找提现档次的索引
        /// </summary>
        private int CurMoneyIndex()
        {
            // Scans from the last item down and returns the first selected item it finds, which is
            // the highest selected index. CurItem is overwritten at each step, so it ends on the
            // selected item. When nothing is selected, it ends on item 0 and -1 is returned; an
            // empty list leaves CurItem unchanged.
            for (int i = mList.Value.Count - 1; i >= 0; i--)
            {
                VmItemWallet vm = (VmItemWallet) mList.Value[i];
                CurItem = vm;
                if (vm.IsSelect.Value)
                {
                    return i;
                }
            }

            return -1;
        }
        /// <summary>
        /// 指定提现档次检查（余额、提现次数、实名认证）
        /// </summary>
        private void WithdrawCheck()
        {
            // Checks run in order: a found option, enough balance, a remaining count, then
            // authentication. Each refusal re-enables the button and stops.
            if (MoneyIndex == -1)
            {
                UiCenter.Instance.ShowToast("请稍后再试");
                BtnWithdraw.Interactable.Value = true;
                return;
            }
            else if (UserMoney < CurItem.Money.Value)
            {
                UiCenter.Instance.ShowToast("当前余额不足");
                BtnWithdraw.Interactable.Value = true;
                return;
            }
            else if (WithdrawCount <= 0)
            {
                UiCenter.Instance.ShowToast(DataMng.mInfoGetMoney.data.withdraw_notice);
                BtnWithdraw.Interactable.Value = true;
                return;
            }
            Debug.Log($"今日剩余提现次数：{WithdrawCount}");
            // When authentication is 0, the verification panel is pushed and refreshed instead of
            // withdrawing.
            if (DataMng.mInfoGetMoney.data.authentication == 0)
            {
                Debug.Log("进行实名认证");
                Navigation.Push<UiMyAuthen>(UILevel.PopUI,null);
                VmCenter.GetVm<VmMyAuthen>().UpdateVm();
                BtnWithdraw.Interactable.Value = true;
                return;
            }

            // 0.3提现不需要弹框
            if (CurItem.Money.Value == 0.3f)
            {
                WebCenter.Instance.AsyncWithdraw(BtnWithdraw, CurItem.MoneyId.Value, ModelUser.Instance.UserRealname);
                return;
            }

            VmCenter.GetVm<VmNotice>().NoticeInit($"确认提现{CurItem.Money.Value}元", "提示", true, () =>
            {
                // 金额提现web转换
                Widthdraw(BtnWithdraw);
            }, BtnWithdraw);
        }
        /// <summary>
        /// 指定档次提现
        /// </summary>
        public void Widthdraw(VmBtn btn)
        {
            // A MoneyAudit of 0 withdraws directly; any other value files an application through
            // AsyncApplyWithdraw.
            if(CurItem.MoneyAudit.Value == 0)
            {
                Debug.Log("提现不需要审核");
                WebCenter.Instance.AsyncWithdraw(btn, CurItem.MoneyId.Value, ModelUser.Instance.UserRealname);
            }else
            {
                Debug.Log("提现需要审核");
                WebCenter.Instance.AsyncApplyWithdraw(btn, CurItem.MoneyId.Value, ModelUser.Instance.UserRealname);
            }
            
        }
    }
}
