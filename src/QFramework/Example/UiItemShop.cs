/*
 * A UI element whose component name is "UiItemShop"; its Awake, OnBeforeDestroy and Clear hooks
 * are empty, so it holds no state of its own.
 */
using CL;
using Lean.Gui;
using Loxodon.Framework.Binding;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiItemShop : UIElement
    {
        private void Awake()
        {
        }

        protected override void OnBeforeDestroy()
        {
        }

        public void Clear()
        {
        }

        public override string ComponentName
        {
            get { return "UiItemShop"; }
        }
    }
}
