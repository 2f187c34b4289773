/*
 * Fills a staple-level tab from an ItemStapleLevel. When a new level is switched on, it stores the
 * level in DataMng and requests staple data for the current type and that level.
 */
using UnityEngine;
using QFramework;

namespace QFramework.Example
{
    public class VmItemStapleLevel : VmBase
    {
        public VmString TxtLevel = new VmString();
        public VmTog TogLevel = new VmTog();
        public VmBool IsSelect = new VmBool();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var item = val as ItemStapleLevel;

            // For example, level 3 is shown as 3级.
            TxtLevel.Value = $"{item.level}级";
            TogLevel.DelOnTog = (isOn) =>
            {
                if (isOn && DataMng.StapleStrLevel != item.level)
                {
                    DataMng.StapleStrLevel = item.level;
                    UiCenter.Instance.GetStapleData(DataMng.StapleStrType, DataMng.StapleStrLevel);
                }
            };
        }

        public void UpdataVm()
        {

        }
    }
}
