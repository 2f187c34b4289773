/*
 * Connects the cancel-confirmation panel's two buttons, its input field and its tip text to the
 * shared VmMyCancel view model, so the panel shows whatever state that view model holds. OnInit
 * stores the panel data and then declares and builds a single binding set. The other lifecycle
 * hooks are empty, and ClearUIComponents drops the widget references and the data.
 */
using QFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
public class UiMyCancel : UIPanel
{
    BindingSet<UiMyCancel, VmMyCancel> bsMyCancel;
    public const string Name = "UiMyCancel";

    [SerializeField]
    public TextMeshProUGUI TxtTitle;
    [SerializeField]
    public Button BtnClose;
    [SerializeField]
    public Button BtnOK;
    [SerializeField]
    public Text TxtTip;
    [SerializeField]
    public InputField InputNameField;
    [SerializeField]
    public Text TxtTips;

    protected override void OnInit(IUIData uiData = null)
    {
        // A null or differently typed uiData falls back to a fresh data object, so mData never
        // starts out null.
        mData = uiData as UiMyCancelData ?? new UiMyCancelData();

        // The view model comes from VmCenter rather than being created here, so other code can
        // drive the state this panel displays.
        bsMyCancel = this.CreateBindingSet<UiMyCancel, VmMyCancel>(VmCenter.GetVm<VmMyCancel>());

        bsMyCancel.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
        // Reflection turns VmBtn.OnBtn into an Action bound to the vm.BtnClose instance, so a
        // click runs OnBtn on that button model. If OnBtn is renamed, GetMethod returns null and
        // this line throws.
        bsMyCancel.Bind(BtnClose).For(v => v.onClick).To(vm => (System.Action)typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(System.Action), vm.BtnClose));
        bsMyCancel.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnApply.Interactable.Value);
        bsMyCancel.Bind(BtnOK).For(v => v.onClick).To(vm => (System.Action)typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(System.Action), vm.BtnApply));
        // The second selector names onEndEdit as the update trigger, so TxtInput receives the
        // typed text when editing ends, not on every keystroke.
        bsMyCancel.Bind(InputNameField).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtInput.Value);
        bsMyCancel.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
        // None of the bindings declared above take effect until Build runs.
        bsMyCancel.Build();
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
        BtnClose = null;
        BtnOK = null;
        TxtTip = null;
        InputNameField = null;
        TxtTips = null;
        
        mData = null;
    }

    private UiMyCancelData mPrivateData = null;

    public UiMyCancelData Data
    {
        get
        {
            return mData;
        }
    }

    UiMyCancelData mData
    {
        get
        {
            // Creates an empty data object on first read, so Data never returns null, even after
            // ClearUIComponents has set it to null.
            return mPrivateData ?? (mPrivateData = new UiMyCancelData());
        }
        set
        {
            // Keeps the inherited mUIData and the local backing field pointing at the same object.
            mUIData = value;
            mPrivateData = value;
        }
    }
}
}
