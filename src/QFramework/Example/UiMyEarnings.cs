/*
 * Connects the earnings panel's title, head icon, inviter name and five buttons to the shared
 * VmMyEarnings view model. It also shows or hides the upgrade button's parent object according to
 * the channel flag. OnInit declares every binding on one set and builds it once. The lifecycle
 * hooks after that are empty, so any later updates arrive through the view model, for example from
 * UpdateVm. ClearUIComponents releases the serialized widget references and the panel data.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace QFramework.Example
{
    /// <summary>
    /// This panel-data type adds no fields, so the panel gets all its content from the view model.
    /// </summary>
    public class UiMyEarningsData : UIPanelData
    {
    }

    public class UiMyEarnings : UIPanel
    {
        /// <summary>
        /// A sprite loader driven by name: its SpriteName is bound to vm.HeadIcon.
        /// </summary>
        public AsyncSpriteLoader HeadIcon;
        BindingSet<UiMyEarnings, VmMyEarnings> bsMyEarnings;
        public const string Name = "UiMyEarnings";

        [SerializeField]
        public TextMeshProUGUI TxtTitle;
        [SerializeField]
        public Button BtnBack;
        [SerializeField]
        public Button BtnMyFriend;
        [SerializeField]
        public Text TxtMyFriendNum;
        [SerializeField]
        public Button BtnInvateFriend;
        [SerializeField]
        public Button BtnMyScore;
        [SerializeField]
        public Text TxtMyScoreNum;
        [SerializeField]
        public Button BtnUpgrade;
        [SerializeField]
        public Text TxtEarnings;
        [SerializeField]
        public Text Text;
        [SerializeField]
        public Text InviterName;
        [SerializeField]
        public Button BtnMyinviter;
        [SerializeField]
        public Button BtnCall;



        protected override void OnInit(IUIData uiData = null)
        {
            // A null or differently typed uiData is replaced with a fresh data object.
            mData = uiData as UiMyEarningsData ?? new UiMyEarningsData();
            // The view model instance is shared through VmCenter, so anything that calls its
            // UpdateVm changes what this panel shows.
            bsMyEarnings = this.CreateBindingSet<UiMyEarnings, VmMyEarnings>(VmCenter.GetVm<VmMyEarnings>());
            bsMyEarnings.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
            bsMyEarnings.Bind(BtnMyFriend).For(v => v.interactable).To(vm => vm.BtnMyFriend.Interactable.Value);
            // Reflection builds an Action that calls VmBtn.OnBtn on vm.BtnMyFriend itself, so each
            // button below reaches its own VmBtn instance. If OnBtn is renamed, GetMethod returns
            // null and this throws.
            bsMyEarnings.Bind(BtnMyFriend).For(v => v.onClick).To(vm => (System.Action)typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(System.Action), vm.BtnMyFriend));
            bsMyEarnings.Bind(BtnInvateFriend).For(v => v.interactable).To(vm => vm.BtnInviteFriend.Interactable.Value);
            bsMyEarnings.Bind(BtnInvateFriend).For(v => v.onClick).To(vm => (System.Action)typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(System.Action), vm.BtnInviteFriend));
            // The target is the activeSelf of the upgrade button's parent GameObject, so the whole
            // parent, not just the button, follows Is_Show_Channel. For example, with
            // is_show_channel 0 it goes inactive.
            bsMyEarnings.Bind(BtnUpgrade.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.Is_Show_Channel.Value); ;
            bsMyEarnings.Bind(BtnMyScore).For(v => v.interactable).To(vm => vm.BtnMyScore.Interactable.Value);
            bsMyEarnings.Bind(BtnMyScore).For(v => v.onClick).To(vm => (System.Action)typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(System.Action), vm.BtnMyScore));
            bsMyEarnings.Bind(BtnUpgrade).For(v => v.interactable).To(vm => vm.BtnUpgrade.Interactable.Value);
            bsMyEarnings.Bind(BtnUpgrade).For(v => v.onClick).To(vm => (System.Action)typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(System.Action), vm.BtnUpgrade));
            // The sprite shown follows the string in vm.HeadIcon, which is only bound here and not
            // set anywhere in VmMyEarnings.
            bsMyEarnings.Bind(HeadIcon).For(v => v.SpriteName).To(vm => vm.HeadIcon.Value);
            bsMyEarnings.Bind(InviterName).For(v => v.text).To(vm => vm.InviterName.Value);
            // BtnCall and BtnMyinviter are bound to separate VmBtn instances, but both of their
            // handlers open the same inviter view.
            bsMyEarnings.Bind(BtnCall).For(v => v.interactable).To(vm => vm.BtnCall.Interactable.Value);
            bsMyEarnings.Bind(BtnCall).For(v => v.onClick).To(vm => (System.Action)typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(System.Action), vm.BtnCall));
            bsMyEarnings.Bind(BtnMyinviter).For(v => v.interactable).To(vm => vm.BtnMyInviter.Interactable.Value);
            bsMyEarnings.Bind(BtnMyinviter).For(v => v.onClick).To(vm => (System.Action)typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(System.Action), vm.BtnMyInviter));
            // BtnBack, TxtMyFriendNum, TxtMyScoreNum, TxtEarnings and Text get no bindings. They
            // are only cleared in ClearUIComponents.
            bsMyEarnings.Build();
        }

        protected override void OnOpen(IUIData uiData = null)
        {
        }

        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {

        }

        protected override void OnClose()
        {
        }

        protected override void ClearUIComponents()
        {
            TxtTitle = null;
            BtnBack = null;
            BtnMyFriend = null;
            TxtMyFriendNum = null;
            BtnInvateFriend = null;
            BtnMyScore = null;
            TxtMyScoreNum = null;
            BtnUpgrade = null;
            TxtEarnings = null;
            Text = null;
            InviterName = null;
            BtnMyinviter = null;
            BtnCall = null;

            mData = null;
        }

        private UiMyEarningsData mPrivateData = null;

        public UiMyEarningsData Data
        {
            get
            {
                return mData;
            }
        }

        UiMyEarningsData mData
        {
            get
            {
                // The getter lazily recreates an empty data object, so Data stays non-null after
                // the field is cleared.
                return mPrivateData ?? (mPrivateData = new UiMyEarningsData());
            }
            set
            {
                // Keeps the inherited mUIData in step with the local backing field.
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
