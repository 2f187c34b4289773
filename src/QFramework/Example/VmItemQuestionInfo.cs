/*
 * Sets a question row's text from the option field of the ItemQuestionInfo passed to SetItem.
 */
namespace QFramework.Example
{
	using System;
	using UnityEngine;
	using UnityEngine.UI;
	using Loxodon.Framework.Binding;

	[Serializable]
	public class VmItemQuestionInfo: VmBase
	{
		public VmString TxtQuestion = new VmString();
        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var item = val as ItemQuestionInfo;
            TxtQuestion.Value = item.option;
        }
    }

}
