/*
 * Connects the friend-search panel's list, input field, placeholder text and search button to the
 * shared VmFriendSearch taken from VmCenter. OnInit builds the bindings once. The list control
 * receives the VM's list value, and a search click runs the VM's search handler, which reads the
 * bound input text.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public partial  class UiFriendSearch
    {
        public const string Name = "UiFriendSearch";
        [SerializeField]public UnityEngine.UI.Button BtnClose;
		[SerializeField]public UnityEngine.UI.Button BtnSearch;
		[SerializeField]public UnityEngine.UI.InputField InputNameField;
		[SerializeField]public UnityEngine.UI.Text TxtName;
		[SerializeField]public UiItemUiFriendMyInvite ItemFriend;
		public CUiList mList;
		public Text InputPlaceholder;
		public Transform RootTran;
		public GameObject ContentBg;
		public GameObject ScrollPrefab;
		[HideInInspector] public GameObject TempPrefab;
        private BindingSet<UiFriendSearch, VmFriendSearch> bsSearch;
        private UiFriendSearchData mPrivateData = null;
        protected override void ProcessMsg(int eventId,QMsg msg)
        {
        }
        protected override void OnInit(IUIData uiData = null)
		{
			
            mData = uiData as UiFriendSearchData ?? new UiFriendSearchData();
            
            bsSearch = this.CreateBindingSet<UiFriendSearch, VmFriendSearch>(VmCenter.GetVm<VmFriendSearch>());
            bsSearch.Bind(this.mList).For(v=>v.ListVm).To(vm=>vm.mList.Value);
            // The input text is written back to TxtSearch when editing ends (onEndEdit), not on
            // every keystroke.
            bsSearch.Bind(this.InputNameField).For(v=>v.text,v=>v.onEndEdit).To(vm=>vm.TxtSearch.Value);
            bsSearch.Bind(this.InputPlaceholder).For(v=>v.text).To(vm=>vm.InputPlaceholder.Value);
            // A click runs VmFriendSearch's search handler.
            bsSearch.Bind(this.BtnSearch).For(v => v.onClick).To(vm => vm.BtnSearch.OnBtn);
            bsSearch.Build();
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
			
			// Only the serialized controls are cleared here; the unserialized references stay
			// assigned.
			BtnClose = null;
			BtnSearch = null;
			InputNameField = null;
			TxtName = null;
			ItemFriend = null;
			
			// Setting mData to null also clears mUIData, and a later read of Data builds a new
			// empty object.
			mData = null;
		}
		
		public UiFriendSearchData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiFriendSearchData mData
		{
			get
			{
				// Lazy creation keeps Data non-null.
				return mPrivateData ?? (mPrivateData = new UiFriendSearchData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
