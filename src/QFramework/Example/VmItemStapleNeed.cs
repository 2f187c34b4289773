/*
 * Holds the state of one required-item slot. SetItem loads the icon and level and resets the slot
 * to plus shown and default material. SetGrey later picks the icon material from whether the item
 * exists. Every method sets the two material flags as opposites, so exactly one of the view's
 * material setters receives true.
 */
namespace QFramework.Example
{
    public class VmItemStapleNeed : VmBase
    {
        /// <summary>
        /// Kept so SetGrey can read is_exist, which means SetGrey must not run before SetItem.
        /// </summary>
        ItemStapleNeed mItem;
        public VmString Icon = new VmString();
        public VmString TxtLevel = new VmString();
        public VmBool ShowGrey = new VmBool(false);
        public VmBool ShowPlus = new VmBool(true);
        public VmBool OnSetMaterial = new VmBool(false);
        public VmBool OnSetMaterialNo = new VmBool(false);
        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var item = val as ItemStapleNeed;
            mItem = item;
            Icon.Value = item.thumb;
            TxtLevel.Value = $"{item.level}级";
            
            ShowPlus.Value = true;
            OnSetMaterial.Value = false;
            OnSetMaterialNo.Value = true;
        }

        public void SetPlus(bool CanShow)
        {
            ShowPlus.Value = CanShow;
        }
        /// <summary>
        /// With ShowGray true and is_exist false, OnSetMaterial becomes true and the icon gets
        /// IconMaterial. With is_exist true, or ShowGray false, the default material is used.
        /// </summary>
        public void SetGrey(bool ShowGray = false)
        {
            ShowGrey.Value = ShowGray;
            if (ShowGrey.Value)
            {
                OnSetMaterial.Value = !mItem.is_exist;
                OnSetMaterialNo.Value = mItem.is_exist;
            }
            else
            {
                OnSetMaterial.Value = false;
                OnSetMaterialNo.Value = true;
            }
        }
    }
}
